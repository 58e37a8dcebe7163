/*
 * Data transfer objects of subjects.
 */
using System.ComponentModel.DataAnnotations;
using RenraTia.Shared;
using Volo.Abp.Application.Dtos;

namespace RenraTia.TextbookInfo;

/// <summary>
/// Name is required, and the update and output DTOs inherit it.
/// </summary>
public class SubjectCreateDto
{
    [Required]
    public string Name { get; set; }
}

public class SubjectUpdateDto : SubjectCreateDto
{
}

public class SubjectDto : SubjectCreateDto
{
    public int Id { get; set; }
}

/// <summary>
/// A null FilterText turns the filter off.
/// </summary>
public class GetSubjectsInput : PagedAndSortedResultRequestDto
{
    public string? FilterText { get; set; }
}

/// <summary>
/// Export takes the list filter plus a download token that is checked before any query.
/// </summary>
public class SubjectExcelDownloadDto : GetSubjectsInput, IHasDownloadToken
{
    public string? DownloadToken { get; set; }
}
