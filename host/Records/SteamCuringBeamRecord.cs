/*
 * One curing run of a beam at a station: a start time, the start of each later phase, an end time
 * and the current status; phases not yet reached stay null.
 */
using Zalvotia.Ics.SteamCuring.Clients;
using Zalvotia.Ics.SteamCuring.Enums;

namespace Zalvotia.Ics.SteamCuring.Records
{
    public class SteamCuringBeamRecord
    {
        public Guid Id { get; set; }
        /// <summary>
        /// Non-nullable, so EF treats the link to the station as required.
        /// </summary>
        public Guid ClientId { get; set; }
        public SteamCuringClient? Client { get; set; }
        public DateTime CreationTime { get; set; }
        public Guid BeamId { get; set; }
        public Guid ProjectId { get; set; }
        public string? ProjectName { get; set; }
        public string? BeamCode { get; set; }
        public string? BeamType { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime? WarmUpStartTime { get; set; }
        public DateTime? HoldingStartTime { get; set; }
        public DateTime? CoolDownStartTime { get; set; }
        public DateTime? EndTime { get; set; }
        public SteamCuringRecordStatus Status { get; set; }
    }
}
