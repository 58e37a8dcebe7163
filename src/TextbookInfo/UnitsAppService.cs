/*
 * Units, filtered by name, volume, textbook and subject; several can be created in one save.
 */
using Mapster;
using Microsoft.Extensions.Caching.Memory;
using RenraTia.EntityFrameworkCore;
using RenraTia.Shared;
using Volo.Abp.Application.Dtos;

namespace RenraTia.TextbookInfo;

/// <summary>
/// Adds a batch insert to the usual filtered list and the three lookups.
/// </summary>
public class UnitsAppService(RenraTiaDbContext db, IMemoryCache cache)
    : FileCrudAppService<Unit, UnitDto, UnitWithNavigationPropertiesDto, GetUnitsInput, UnitCreateDto, UnitUpdateDto, UnitExcelDownloadDto>(db, cache),
        IUnitsAppService
{
    /// <summary>
    /// Every filter that is set must match: TextbookId 2 with SubjectId 4 keeps only the units
    /// stored with both ids.
    /// </summary>
    protected override IQueryable<Unit> ApplyFilter(IQueryable<Unit> query, GetUnitsInput input) => query
        .Where(e => input.FilterText == null || e.Name.Contains(input.FilterText))
        .Where(e => input.VolumeId == null || e.VolumeId == input.VolumeId)
        .Where(e => input.TextbookId == null || e.TextbookId == input.TextbookId)
        .Where(e => input.SubjectId == null || e.SubjectId == input.SubjectId);

    /// <summary>
    /// The three lookups differ only in the entity type passed to LookupAsync.
    /// </summary>
    public Task<PagedResultDto<LookupDto<int>>> GetVolumeLookupAsync(LookupRequestDto input) => LookupAsync<Volume>(input);

    public Task<PagedResultDto<LookupDto<int>>> GetTextbookLookupAsync(LookupRequestDto input) => LookupAsync<Textbook>(input);

    public Task<PagedResultDto<LookupDto<int>>> GetSubjectLookupAsync(LookupRequestDto input) => LookupAsync<Subject>(input);

    /// <summary>
    /// Mapster maps the items to new Unit rows, and one SaveChangesAsync stores them in the same
    /// transaction, so a failure stores none of them; an empty list saves nothing and returns 0.
    /// </summary>
    public async Task<int> CreateBatchAsync(CreateUnitsBatchInput input)
    {
        Db.Units.AddRange(input.Items.Adapt<List<Unit>>());
        await Db.SaveChangesAsync();
        // Returns the number of items sent, for example 3 for three items, and not the new ids.
        return input.Items.Count;
    }
}
