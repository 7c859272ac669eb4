/*
 * Read model of a client. It inherits the Guid Id and the creation, modification and deletion
 * audit fields from FullAuditedEntityDto. It adds the optional bound component, name and code,
 * work time, status, one humidity and three temperature readings, and a remark.
 */
using Zalvotia.Ics.SteamCuring.Enums;
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.SteamCuring.Clients.Dtos
{
    [Serializable]
    public class SteamCuringClientDto : FullAuditedEntityDto<Guid>
    {
        public Guid? ComponentId { get; set; }
        public string? ComponentName { get; set; }

        public string? Name { get; set; }

        public string? Code { get; set; }

        public float? WorkTime { get; set; }

        public SteamCuringRecordStatus Status { get; set; }

        public float Humidity { get; set; }

        public float Temperature1 { get; set; }
        public float Temperature2 { get; set; }
        public float Temperature3 { get; set; }

        public string? Remark { get; set; }
    }
}
