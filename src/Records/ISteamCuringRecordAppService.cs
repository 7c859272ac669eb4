/*
 * Read-only service for readings. It adds GetCacheListAsync, GetCacheAsync for one client id, and
 * a component-scoped list that returns the slim reading DTO.
 */
using Zalvotia.Ics.SteamCuring.Records.Dtos;
using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.SteamCuring.Records
{
    public interface ISteamCuringRecordAppService : IReadOnlyAppService<SteamCuringRecordDto, Guid, SteamCuringRecordGetListInput>
    {
        Task<ListResultDto<SteamCuringRecordDto>> GetCacheListAsync();
        Task<SteamCuringRecordDto> GetCacheAsync(Guid clientId);

        Task<ListResultDto<SteamCuringRecordMinDto>> GetListByComponentIdAsync(Guid componentId);
    }
}
