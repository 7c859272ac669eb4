/*
 * Paging and sorting input for the client list, with optional component id, name and code filters.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.SteamCuring.Clients.Dtos
{
    [Serializable]
    public class SteamCuringClientGetListInput : PagedAndSortedResultRequestDto
    {
        public Guid? ComponentId { get; set; }

        public string? Name { get; set; }

        public string? Code { get; set; }
    }
}
