/*
 * One timestamped reading from a station: three humidity and three temperature values, a status
 * and an optional component, with RecordTime driving the ordering, range filters and
 * latest-reading lookups.
 */
using Zalvotia.Ics.SteamCuring.Clients;
using Zalvotia.Ics.SteamCuring.Enums;

namespace Zalvotia.Ics.SteamCuring.Records
{
    public class SteamCuringRecord
    {
        public Guid Id { get; set; }
        public Guid? ComponentId { get; set; }
        /// <summary>
        /// Required link to the station that produced the reading.
        /// </summary>
        public Guid ClientId { get; set; }
        public SteamCuringClient? Client { get; set; }
        public string? Code { get; set; }
        public float? WorkTime { get; set; }
        public SteamCuringRecordStatus Status { get; set; }
        public float Humidity { get; set; }
        public float Humidity2 { get; set; }
        public float Humidity3 { get; set; }
        public float Temperature1 { get; set; }
        public float Temperature2 { get; set; }
        public float Temperature3 { get; set; }
        public DateTime RecordTime { get; set; }
    }
}
