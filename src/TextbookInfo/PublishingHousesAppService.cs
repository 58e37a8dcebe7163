/*
 * Publishing houses, filtered by name.
 */
using Microsoft.Extensions.Caching.Memory;
using RenraTia.EntityFrameworkCore;
using RenraTia.Shared;
using Volo.Abp.Application.Dtos;

namespace RenraTia.TextbookInfo;

/// <summary>
/// Uses the plain DTO for both items and lists, so no navigation mapping is set up.
/// </summary>
public class PublishingHousesAppService(RenraTiaDbContext db, IMemoryCache cache)
    : CrudAppService<PublishingHouse, PublishingHouseDto, PublishingHouseDto, GetPublishingHousesInput, PublishingHouseCreateDto, PublishingHouseUpdateDto, PublishingHouseExcelDownloadDto>(db, cache),
        IPublishingHousesAppService
{
    /// <summary>
    /// With FilterText "edu", only houses whose Name contains "edu" are kept. The same filter picks
    /// the rows for export and for DeleteAllAsync, so a null FilterText there means all houses.
    /// </summary>
    protected override IQueryable<PublishingHouse> ApplyFilter(IQueryable<PublishingHouse> query, GetPublishingHousesInput input) => query
        .Where(e => input.FilterText == null || e.Name.Contains(input.FilterText));

    /// <summary>
    /// The lookup filters on the same Name property, through LookupAsync, with its own Filter
    /// value.
    /// </summary>
    public Task<PagedResultDto<LookupDto<int>>> GetPublishingHouseLookupAsync(LookupRequestDto input) => LookupAsync<PublishingHouse>(input);
}
