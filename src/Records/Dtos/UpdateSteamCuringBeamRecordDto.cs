/*
 * Input for updating a beam record. Unlike the create DTO, it has no ClientId, BeamId or
 * ProjectId, so those links cannot be changed through it. Phase times stay nullable.
 */
using Zalvotia.Ics.SteamCuring.Enums;
using System;

namespace Zalvotia.Ics.SteamCuring.Records.Dtos
{
    [Serializable]
    public class UpdateSteamCuringBeamRecordDto
    {
        public string? ProjectName { get; set; }
        public string? BeamCode { get; set; }
        public string? BeamType { get; set; }

        /// <summary>
        /// 进车时间 - 记录开始时间
        /// </summary>
        public DateTime StartTime { get; set; }

        public DateTime? WarmUpStartTime { get; set; }

        public DateTime? HoldingStartTime { get; set; }

        public DateTime? CoolDownStartTime { get; set; }

        public DateTime? EndTime { get; set; }

        public SteamCuringRecordStatus Status { get; set; }
    }
}
