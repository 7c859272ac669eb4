/*
 * Read-only service for beam records that gets by id, lists paged, and adds a single-record lookup
 * by beam id.
 */
using Zalvotia.Ics.SteamCuring.Records.Dtos;
using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.SteamCuring.Records
{
    public interface ISteamCuringBeamRecordAppService : IReadOnlyAppService<SteamCuringBeamRecordDto, Guid, SteamCuringBeamRecordGetListInput>
    {
        Task<SteamCuringBeamRecordDto> GetByBeamIdAsync(Guid beamId);
    }

}
