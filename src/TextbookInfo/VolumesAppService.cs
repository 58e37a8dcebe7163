/*
 * Volumes, filtered by name, textbook and subject.
 */
using Microsoft.Extensions.Caching.Memory;
using RenraTia.EntityFrameworkCore;
using RenraTia.Shared;
using Volo.Abp.Application.Dtos;

namespace RenraTia.TextbookInfo;

/// <summary>
/// The navigation DTO goes in the second DTO slot, so that type sets the shape of the
/// related-entity wrapper.
/// </summary>
public class VolumesAppService(RenraTiaDbContext db, IMemoryCache cache)
    : FileCrudAppService<Volume, VolumeDto, VolumeWithNavigationPropertiesDto, GetVolumesInput, VolumeCreateDto, VolumeUpdateDto, VolumeExcelDownloadDto>(db, cache),
        IVolumesAppService
{
    /// <summary>
    /// Filters that are set must all match: FilterText "上" with SubjectId 1 keeps volumes of
    /// subject 1 whose name contains "上".
    /// </summary>
    protected override IQueryable<Volume> ApplyFilter(IQueryable<Volume> query, GetVolumesInput input) => query
        .Where(e => input.FilterText == null || e.Name.Contains(input.FilterText))
        .Where(e => input.TextbookId == null || e.TextbookId == input.TextbookId)
        .Where(e => input.SubjectId == null || e.SubjectId == input.SubjectId);

    /// <summary>
    /// Both lookups use LookupAsync and differ only in the entity type listed.
    /// </summary>
    public Task<PagedResultDto<LookupDto<int>>> GetTextbookLookupAsync(LookupRequestDto input) => LookupAsync<Textbook>(input);

    public Task<PagedResultDto<LookupDto<int>>> GetSubjectLookupAsync(LookupRequestDto input) => LookupAsync<Subject>(input);
}
