/*
 * Station CRUD over the Clients set, mapping inputs and entities with Mapster. Every lookup goes
 * through FindAsync, whose KeyNotFoundException the host turns into a 404, and deletion only flags
 * the row, which the context's query filter then hides. Update and component binding share
 * ModifyAsync, which copies the input onto the tracked entity, stamps the change time and saves.
 */
using Zalvotia.Ics.SteamCuring.Clients.Dtos;
using Zalvotia.Ics.SteamCuring.EntityFrameworkCore;
using Mapster;
using Volo.Abp.Application.Dtos;
using Volo.Abp.DependencyInjection;

namespace Zalvotia.Ics.SteamCuring.Clients
{
    public class SteamCuringClientAppService(SteamCuringDbContext dbContext) : ISteamCuringClientAppService, ITransientDependency
    {
        public async Task<SteamCuringClientDto> GetAsync(Guid id)
        {
            return (await FindAsync(id)).Adapt<SteamCuringClientDto>();
        }

        public Task<PagedResultDto<SteamCuringClientDto>> GetListAsync(SteamCuringClientGetListInput input)
        {
            // Each filter applies only when its input is non-null; name and code match as
            // substrings, and without a sorting string the newest stations come first.
            return dbContext.Clients
                .WhereIf(input.ComponentId != null, c => c.ComponentId == input.ComponentId)
                .WhereIf(input.Name != null, c => c.Name!.Contains(input.Name!))
                .WhereIf(input.Code != null, c => c.Code!.Contains(input.Code!))
                .ToPagedResultAsync<SteamCuringClient, SteamCuringClientDto>(input, "CreationTime desc");
        }

        public Task<ListResultDto<SteamCuringClientDto>> GetAllListAsync()
        {
            // Every station not flagged as deleted, unsorted and unpaged.
            return dbContext.Clients.ToListResultAsync<SteamCuringClientDto>();
        }

        public async Task<SteamCuringClientDto> CreateAsync(CreateUpdateSteamCuringClientDto input)
        {
            var client = input.Adapt<SteamCuringClient>();
            client.CreationTime = DateTime.Now;
            dbContext.Clients.Add(client);
            await dbContext.SaveChangesAsync();
            return client.Adapt<SteamCuringClientDto>();
        }

        public Task<SteamCuringClientDto> UpdateAsync(Guid id, CreateUpdateSteamCuringClientDto input)
        {
            return ModifyAsync(id, input);
        }

        public Task<SteamCuringClientDto> BindComponentAsync(Guid id, BindComponentSteamCuringClientDto input)
        {
            return ModifyAsync(id, input);
        }

        public async Task DeleteAsync(Guid id)
        {
            var client = await FindAsync(id);
            client.IsDeleted = true;
            client.DeletionTime = DateTime.Now;
            await dbContext.SaveChangesAsync();
        }

        private async Task<SteamCuringClientDto> ModifyAsync<TInput>(Guid id, TInput input)
        {
            var client = await FindAsync(id);
            // Adapt onto the existing instance copies each mapped member, nulls included, so an
            // update carrying only Name clears Code, as the tests check.
            input.Adapt(client);
            client.LastModificationTime = DateTime.Now;
            await dbContext.SaveChangesAsync();
            return client.Adapt<SteamCuringClientDto>();
        }

        private Task<SteamCuringClient> FindAsync(Guid id)
        {
            return dbContext.Clients.Where(c => c.Id == id).FirstOrNotFoundAsync();
        }
    }
}
