/*
 * Reading queries: a filtered page, the latest reading of every station or of one station, and a
 * component's full history in time order, all projected to DTOs, with a missing single result
 * ending in a 404.
 */
using Zalvotia.Ics.SteamCuring.EntityFrameworkCore;
using Zalvotia.Ics.SteamCuring.Records.Dtos;
using Mapster;
using Volo.Abp.Application.Dtos;
using Volo.Abp.DependencyInjection;

namespace Zalvotia.Ics.SteamCuring.Records
{
    public class SteamCuringRecordAppService(SteamCuringDbContext dbContext) : ISteamCuringRecordAppService, ITransientDependency
    {
        public Task<SteamCuringRecordDto> GetAsync(Guid id)
        {
            return dbContext.Records.Where(r => r.Id == id).ProjectToType<SteamCuringRecordDto>().FirstOrNotFoundAsync();
        }

        public Task<PagedResultDto<SteamCuringRecordDto>> GetListAsync(SteamCuringRecordGetListInput input)
        {
            // StartTime and EndTime are exact inclusive bounds, while StartDate and EndDate cover
            // whole days; e.g. a start date at noon and an end date one day later keep readings
            // from that first midnight up to, but not including, the midnight after the end date.
            return dbContext.Records
                .WhereIf(input.ComponentId != null, r => r.ComponentId == input.ComponentId)
                .WhereIf(input.ClientId != null, r => r.ClientId == input.ClientId)
                .WhereIf(input.Code != null, r => r.Code!.Contains(input.Code!))
                .WhereIf(input.StartTime != null, r => r.RecordTime >= input.StartTime)
                .WhereIf(input.EndTime != null, r => r.RecordTime <= input.EndTime)
                .WhereIf(input.StartDate != null, r => r.RecordTime >= input.StartDate!.Value.Date)
                .WhereIf(input.EndDate != null, r => r.RecordTime < input.EndDate!.Value.Date.AddDays(1))
                .ToPagedResultAsync<SteamCuringRecord, SteamCuringRecordDto>(input, "RecordTime desc");
        }

        public Task<ListResultDto<SteamCuringRecordDto>> GetCacheListAsync()
        {
            // Keeps each reading whose time equals its station's maximum, so stations without
            // readings are absent, a tie yields two rows, and the order is unspecified.
            return dbContext.Records
                .Where(r => r.RecordTime == dbContext.Records.Where(x => x.ClientId == r.ClientId).Max(x => x.RecordTime))
                .ToListResultAsync<SteamCuringRecordDto>();
        }

        public Task<SteamCuringRecordDto> GetCacheAsync(Guid clientId)
        {
            return dbContext.Records
                .Where(r => r.ClientId == clientId)
                .OrderByDescending(r => r.RecordTime)
                .ProjectToType<SteamCuringRecordDto>().FirstOrNotFoundAsync();
        }

        public Task<ListResultDto<SteamCuringRecordMinDto>> GetListByComponentIdAsync(Guid componentId)
        {
            return dbContext.Records.Where(r => r.ComponentId == componentId).OrderBy(r => r.RecordTime).ToListResultAsync<SteamCuringRecordMinDto>();
        }
    }
}
