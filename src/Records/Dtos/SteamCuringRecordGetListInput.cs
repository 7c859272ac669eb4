/*
 * Filter input for paged reading lists. Every filter is nullable, so each one can be left unset.
 * There are two separate pairs of time bounds: StartTime and EndTime, and StartDate and EndDate.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.SteamCuring.Records.Dtos
{
    [Serializable]
    public class SteamCuringRecordGetListInput : PagedAndSortedResultRequestDto
    {
        public Guid? ComponentId { get; set; }

        public Guid? ClientId { get; set; }

        public string? Code { get; set; }

        public DateTime? StartTime { get; set; }

        public DateTime? EndTime { get; set; }

        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
    }
}
