/*
 * A slim form of a reading that keeps only the status, the humidity and temperature values, and
 * RecordTime. It is the item type returned by GetListByComponentIdAsync.
 */
using Zalvotia.Ics.SteamCuring.Enums;
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.SteamCuring.Records.Dtos
{
    [Serializable]
    public class SteamCuringRecordMinDto : EntityDto<Guid>
    {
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
