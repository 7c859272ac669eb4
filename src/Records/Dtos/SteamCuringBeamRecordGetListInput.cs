/*
 * Paging and sorting input for beam record lists, with no filters.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.SteamCuring.Records.Dtos
{
    [Serializable]
    public class SteamCuringBeamRecordGetListInput : PagedAndSortedResultRequestDto
    {
    }
}
