/*
 * CRUD contract for clients that uses one DTO for both create and update. It adds GetAllListAsync,
 * which takes no paging input, and BindComponentAsync, which sets a component on the client with
 * the given id.
 */
using Zalvotia.Ics.SteamCuring.Clients.Dtos;
using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.SteamCuring.Clients
{
    public interface ISteamCuringClientAppService : ICrudAppService<SteamCuringClientDto, Guid, SteamCuringClientGetListInput, CreateUpdateSteamCuringClientDto, CreateUpdateSteamCuringClientDto>
    {
        Task<ListResultDto<SteamCuringClientDto>> GetAllListAsync();

        Task<SteamCuringClientDto> BindComponentAsync(Guid id, BindComponentSteamCuringClientDto input);
    }
}
