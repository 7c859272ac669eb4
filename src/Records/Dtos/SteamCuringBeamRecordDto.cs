using Zalvotia.Ics.SteamCuring.Clients.Dtos;
using Zalvotia.Ics.SteamCuring.Enums;
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.SteamCuring.Records.Dtos
{
    [Serializable]
    public class SteamCuringBeamRecordDto : EntityDto<Guid>
    {
        public Guid ClientId { get; set; }
        public SteamCuringClientDto? Client { get; set; }

        /// <summary>
        /// 记录开始时间/设置进车时间
        /// </summary>
        public DateTime CreationTime { get; set; }

        /// <summary>
        /// 预制件ID
        /// </summary>
        public Guid BeamId { get; set; }

        public Guid ProjectId { get; set; }
        public string? ProjectName { get; set; }
        public string? BeamCode { get; set; }
        public string? BeamType { get; set; }

        /// <summary>
        /// 进车时间 - 记录开始时间
        /// </summary>
        public DateTime StartTime { get; set; }

        public DateTime? WarmUpStartTime { get; set; }

        /// <summary>
        /// Computed on read and not stored, so it changes whenever the phase timestamps change.
        /// </summary>
        public uint WarmUpSecond
        {
            get
            {
                // Either timestamp missing means the phase is unfinished or never began, so the
                // duration reads as 0 rather than null; so does a holding start before warm-up.
                if (HoldingStartTime == null || WarmUpStartTime == null || HoldingStartTime < WarmUpStartTime)
                {
                    return 0;
                }

                // Rounds the seconds between warm-up start and holding start to a whole number,
                // e.g. 08:00:00 to 09:30:00 gives 5400.
                return Convert.ToUInt32((HoldingStartTime.Value - WarmUpStartTime.Value).TotalSeconds);
            }
        }

        public DateTime? HoldingStartTime { get; set; }

        public uint HoldingSecond
        {
            get
            {
                if (CoolDownStartTime == null || HoldingStartTime == null || CoolDownStartTime < HoldingStartTime)
                {
                    return 0;
                }

                // Holding duration runs from holding start to cool-down start, e.g. 09:30 to 13:30
                // gives 14400. Out-of-order times read 0.
                return Convert.ToUInt32((CoolDownStartTime.Value - HoldingStartTime.Value).TotalSeconds);
            }
        }

        public DateTime? CoolDownStartTime { get; set; }

        public uint CoolDownSecond
        {
            get
            {
                if (EndTime == null || CoolDownStartTime == null || EndTime < CoolDownStartTime)
                {
                    return 0;
                }

                // Cool-down duration runs from cool-down start to the end time. A negative span
                // reads 0.
                return Convert.ToUInt32((EndTime.Value - CoolDownStartTime.Value).TotalSeconds);
            }
        }

        public DateTime? EndTime { get; set; }

        public SteamCuringRecordStatus Status { get; set; }
    }
}
