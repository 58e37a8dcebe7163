/*
 * Data transfer objects of volumes.
 */
using System.ComponentModel.DataAnnotations;
using RenraTia.Shared;
using Volo.Abp.Application.Dtos;

namespace RenraTia.TextbookInfo;

/// <summary>
/// VolumeDto and VolumeUpdateDto inherit these fields, so a field added here reaches create, update
/// and read.
/// </summary>
public class VolumeCreateDto
{
    [Required]
    public string Name { get; set; }

    public int TextbookId { get; set; }

    public int SubjectId { get; set; }

    public Guid? CoverImageId { get; set; }
}

public class VolumeUpdateDto : VolumeCreateDto
{
}

public class VolumeDto : VolumeCreateDto
{
    public int Id { get; set; }
}

/// <summary>
/// A null filter is ignored; TextbookId 7 alone keeps every volume of textbook 7.
/// </summary>
public class GetVolumesInput : PagedAndSortedResultRequestDto
{
    public string? FilterText { get; set; }

    public int? TextbookId { get; set; }

    public int? SubjectId { get; set; }
}

/// <summary>
/// Inherits the list filters, so an export is narrowed exactly as the list is.
/// </summary>
public class VolumeExcelDownloadDto : GetVolumesInput, IHasDownloadToken
{
    public string? DownloadToken { get; set; }
}

/// <summary>
/// Keeps the volume, its textbook and its subject as separate objects.
/// </summary>
public class VolumeWithNavigationPropertiesDto
{
    public VolumeDto Volume { get; set; }

    public TextbookDto Textbook { get; set; }

    public SubjectDto Subject { get; set; }
}
