/*
 * Data transfer objects of textbooks.
 */
using System.ComponentModel.DataAnnotations;
using RenraTia.Shared;
using Volo.Abp.Application.Dtos;

namespace RenraTia.TextbookInfo;

/// <summary>
/// The update and read DTOs inherit these fields, so a field added here also appears in both of
/// them.
/// </summary>
public class TextbookCreateDto
{
    /// <summary>
    /// Required also rejects an empty string, not just null, so "" is refused like a missing name.
    /// </summary>
    [Required]
    public string Name { get; set; }

    public int SubjectId { get; set; }

    public int PublishingHouseId { get; set; }

    public Guid? CoverImageId { get; set; }
}

public class TextbookUpdateDto : TextbookCreateDto
{
}

public class TextbookDto : TextbookCreateDto
{
    public int Id { get; set; }
}

/// <summary>
/// Each null filter leaves that field unrestricted; paging and sorting come from the base request.
/// </summary>
public class GetTextbooksInput : PagedAndSortedResultRequestDto
{
    public string? FilterText { get; set; }

    public int? SubjectId { get; set; }

    public int? PublishingHouseId { get; set; }
}

/// <summary>
/// The export input inherits the list filters, so a file holds the same rows the list would show.
/// </summary>
public class TextbookExcelDownloadDto : GetTextbooksInput, IHasDownloadToken
{
    public string? DownloadToken { get; set; }
}

/// <summary>
/// Holds the subject and publishing house as whole objects beside the textbook instead of
/// flattening their fields.
/// </summary>
public class TextbookWithNavigationPropertiesDto
{
    public TextbookDto Textbook { get; set; }

    public SubjectDto Subject { get; set; }

    public PublishingHouseDto PublishingHouse { get; set; }
}
