/*
 * Data transfer objects of units.
 */
using System.ComponentModel.DataAnnotations;
using RenraTia.Shared;
using Volo.Abp.Application.Dtos;

namespace RenraTia.TextbookInfo;

/// <summary>
/// The caller sends VolumeId, TextbookId and SubjectId as three independent values, each matched by
/// its own filter in UnitsAppService.
/// </summary>
public class UnitCreateDto
{
    [Required]
    public string Name { get; set; }

    /// <summary>
    /// A plain int with no range check; it is 0 when the JSON omits it.
    /// </summary>
    public int Sort { get; set; }

    public int VolumeId { get; set; }

    public int TextbookId { get; set; }

    public int SubjectId { get; set; }

    public Guid? CoverImageId { get; set; }
}

public class UnitUpdateDto : UnitCreateDto
{
}

public class UnitDto : UnitCreateDto
{
    public int Id { get; set; }
}

/// <summary>
/// Only the filters that are set narrow the list: VolumeId 5 alone keeps the units of volume 5,
/// whatever their textbook or subject.
/// </summary>
public class GetUnitsInput : PagedAndSortedResultRequestDto
{
    public string? FilterText { get; set; }

    public int? VolumeId { get; set; }

    public int? TextbookId { get; set; }

    public int? SubjectId { get; set; }
}

public class UnitExcelDownloadDto : GetUnitsInput, IHasDownloadToken
{
    public string? DownloadToken { get; set; }
}

/// <summary>
/// Carries the unit with its volume, textbook and subject, each as its own object.
/// </summary>
public class UnitWithNavigationPropertiesDto
{
    public UnitDto Unit { get; set; }

    public VolumeDto Volume { get; set; }

    public TextbookDto Textbook { get; set; }

    public SubjectDto Subject { get; set; }
}

/// <summary>
/// Each item is a full create DTO, so MVC validation also checks the Name of every item in the
/// list.
/// </summary>
public class CreateUnitsBatchInput
{
    public List<UnitCreateDto> Items { get; set; }
}
