/*
 * Read-only beam-record queries that project to DTOs in the database; single lookups end in a 404
 * through FirstOrNotFoundAsync.
 */
using Zalvotia.Ics.SteamCuring.EntityFrameworkCore;
using Zalvotia.Ics.SteamCuring.Records.Dtos;
using Mapster;
using Volo.Abp.Application.Dtos;
using Volo.Abp.DependencyInjection;

namespace Zalvotia.Ics.SteamCuring.Records
{
    public class SteamCuringBeamRecordAppService(SteamCuringDbContext dbContext) : ISteamCuringBeamRecordAppService, ITransientDependency
    {
        public Task<SteamCuringBeamRecordDto> GetAsync(Guid id)
        {
            return dbContext.BeamRecords.Where(b => b.Id == id).ProjectToType<SteamCuringBeamRecordDto>().FirstOrNotFoundAsync();
        }

        public Task<PagedResultDto<SteamCuringBeamRecordDto>> GetListAsync(SteamCuringBeamRecordGetListInput input)
        {
            // No filters here; only paging and sorting from the input apply, latest start first by
            // default.
            return dbContext.BeamRecords.ToPagedResultAsync<SteamCuringBeamRecord, SteamCuringBeamRecordDto>(input, "StartTime desc");
        }

        public Task<SteamCuringBeamRecordDto> GetByBeamIdAsync(Guid beamId)
        {
            // A beam may have several runs; the one with the latest StartTime is returned.
            return dbContext.BeamRecords
                .Where(b => b.BeamId == beamId)
                .OrderByDescending(b => b.StartTime)
                .ProjectToType<SteamCuringBeamRecordDto>().FirstOrNotFoundAsync();
        }
    }
}
