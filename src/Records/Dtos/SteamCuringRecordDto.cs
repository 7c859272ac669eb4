/*
 * One timed reading from a client: three humidity values, three temperatures and a status, taken
 * at RecordTime. It carries ClientId and may also embed the full client DTO, plus an optional
 * component id.
 */
using Zalvotia.Ics.SteamCuring.Clients.Dtos;
using Zalvotia.Ics.SteamCuring.Enums;
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.SteamCuring.Records.Dtos
{
    [Serializable]
    public class SteamCuringRecordDto : EntityDto<Guid>
    {
        public Guid? ComponentId { get; set; }
        public Guid ClientId { get; set; }

        public SteamCuringClientDto? Client { get; set; }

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
