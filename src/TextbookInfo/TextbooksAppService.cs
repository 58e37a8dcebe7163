/*
 * Textbooks, filtered by name, subject and publishing house.
 */
using Microsoft.Extensions.Caching.Memory;
using RenraTia.EntityFrameworkCore;
using RenraTia.Shared;
using Volo.Abp.Application.Dtos;

namespace RenraTia.TextbookInfo;

/// <summary>
/// The navigation DTO goes in the second DTO slot, where SubjectsAppService passes SubjectDto
/// again.
/// </summary>
public class TextbooksAppService(RenraTiaDbContext db, IMemoryCache cache)
    : FileCrudAppService<Textbook, TextbookDto, TextbookWithNavigationPropertiesDto, GetTextbooksInput, TextbookCreateDto, TextbookUpdateDto, TextbookExcelDownloadDto>(db, cache),
        ITextbooksAppService
{
    /// <summary>
    /// A filter is skipped when its input is null, and the filters that are set must all match:
    /// SubjectId 3 with PublishingHouseId null keeps every textbook of subject 3, whatever its
    /// publishing house.
    /// </summary>
    protected override IQueryable<Textbook> ApplyFilter(IQueryable<Textbook> query, GetTextbooksInput input) => query
        .Where(e => input.FilterText == null || e.Name.Contains(input.FilterText))
        .Where(e => input.SubjectId == null || e.SubjectId == input.SubjectId)
        .Where(e => input.PublishingHouseId == null || e.PublishingHouseId == input.PublishingHouseId);

    /// <summary>
    /// Both lookups go through LookupAsync and differ only in the entity type listed, which gives
    /// the ids for SubjectId and PublishingHouseId.
    /// </summary>
    public Task<PagedResultDto<LookupDto<int>>> GetSubjectLookupAsync(LookupRequestDto input) => LookupAsync<Subject>(input);

    public Task<PagedResultDto<LookupDto<int>>> GetPublishingHouseLookupAsync(LookupRequestDto input) => LookupAsync<PublishingHouse>(input);
}
