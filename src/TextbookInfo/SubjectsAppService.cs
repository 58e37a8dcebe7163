/*
 * Subjects, filtered by name.
 */
using Microsoft.Extensions.Caching.Memory;
using RenraTia.EntityFrameworkCore;
using RenraTia.Shared;

namespace RenraTia.TextbookInfo;

/// <summary>
/// Passes SubjectDto twice, where the other services pass a wrapper with related entities as the
/// second DTO.
/// </summary>
public class SubjectsAppService(RenraTiaDbContext db, IMemoryCache cache)
    : CrudAppService<Subject, SubjectDto, SubjectDto, GetSubjectsInput, SubjectCreateDto, SubjectUpdateDto, SubjectExcelDownloadDto>(db, cache),
        ISubjectsAppService
{
    /// <summary>
    /// A null FilterText keeps every subject; otherwise only names containing it stay, so "bio"
    /// keeps "Microbiology".
    /// </summary>
    protected override IQueryable<Subject> ApplyFilter(IQueryable<Subject> query, GetSubjectsInput input) => query
        .Where(e => input.FilterText == null || e.Name.Contains(input.FilterText));
}
