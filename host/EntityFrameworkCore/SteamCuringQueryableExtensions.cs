/*
 * Query helpers for paged and plain DTO lists, and for a lookup that throws KeyNotFoundException
 * when no row matches.
 */
using System.Linq.Dynamic.Core;
using Mapster;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.SteamCuring.EntityFrameworkCore
{
    public static class SteamCuringQueryableExtensions
    {
        public static async Task<PagedResultDto<TDto>> ToPagedResultAsync<TEntity, TDto>(this IQueryable<TEntity> query, PagedAndSortedResultRequestDto input, string defaultSorting)
        {
            // The count runs on the unsorted, unpaged query, so TotalCount covers every match;
            // items are then sorted by the Dynamic LINQ string, the input's first, and paged, e.g.
            // two matches with skip 1 and max 1 give TotalCount 2 and one item.
            return new PagedResultDto<TDto>
            {
                TotalCount = await query.LongCountAsync(),
                Items = await query.OrderBy(input.Sorting ?? defaultSorting).PageBy(input.SkipCount, input.MaxResultCount).ProjectToType<TDto>().ToListAsync()
            };
        }

        public static async Task<ListResultDto<TDto>> ToListResultAsync<TDto>(this IQueryable query)
        {
            return new ListResultDto<TDto> { Items = await query.ProjectToType<TDto>().ToListAsync() };
        }

        public static async Task<T> FirstOrNotFoundAsync<T>(this IQueryable<T> query)
        {
            return await query.FirstOrDefaultAsync() ?? throw new KeyNotFoundException();
        }
    }
}
