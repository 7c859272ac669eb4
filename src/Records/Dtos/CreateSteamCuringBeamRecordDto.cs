/*
 * Input for creating a beam curing record that ties a client to a beam and its project. StartTime
 * is required. The warm-up, holding, cool-down and end times are nullable, so phases that have not
 * yet happened can be left empty.
 */
using Zalvotia.Ics.SteamCuring.Enums;
using System;

namespace Zalvotia.Ics.SteamCuring.Records.Dtos
{
    [Serializable]
    public class CreateSteamCuringBeamRecordDto
    {
        public Guid ClientId { get; set; }

        /// <summary>
        /// 预制件ID
        /// </summary>
        public Guid BeamId { get; set; }

        public Guid ProjectId { get; set; }
        public string? ProjectName { get; set; }
        public string? BeamCode { get; set; }
        public string? BeamType { get; set; }

        /// <summary>
        /// 进车时间 - 作为记录开始时间
        /// </summary>
        public DateTime StartTime { get; set; }

        public DateTime? WarmUpStartTime { get; set; }

        public DateTime? HoldingStartTime { get; set; }

        public DateTime? CoolDownStartTime { get; set; }

        public DateTime? EndTime { get; set; }

        public SteamCuringRecordStatus Status { get; set; }
    }
}
