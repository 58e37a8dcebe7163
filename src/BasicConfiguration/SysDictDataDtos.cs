/*
 * Data transfer objects of dictionary data entries.
 */
using System.ComponentModel.DataAnnotations;
using RenraTia.Shared;
using Volo.Abp.Application.Dtos;

namespace RenraTia.BasicConfiguration;

/// <summary>
/// Create, update and output DTOs share these fields, because the update and output DTOs inherit
/// from this class, so a field added here appears in all three. SysDictTypeId and Sort are plain
/// ints and default to 0 when left out.
/// </summary>
public class SysDictDataCreateDto
{
    public int SysDictTypeId { get; set; }

    [Required]
    public string Label { get; set; }

    [Required]
    public string Value { get; set; }

    public int Sort { get; set; }
}

public class SysDictDataUpdateDto : SysDictDataCreateDto
{
}

public class SysDictDataDto : SysDictDataCreateDto
{
    public int Id { get; set; }
}

/// <summary>
/// Each filter is off when it is null. FilterText keeps entries whose Label or Value contains it,
/// and SysDictTypeId keeps entries of that type only.
/// </summary>
public class GetSysDictDatasInput : PagedAndSortedResultRequestDto
{
    public string? FilterText { get; set; }

    public int? SysDictTypeId { get; set; }
}

/// <summary>
/// Export takes the same filters as the list. It also needs a token from GetDownloadTokenAsync,
/// which CheckDownloadToken verifies before any rows are read.
/// </summary>
public class SysDictDataExcelDownloadDto : GetSysDictDatasInput, IHasDownloadToken
{
    public string? DownloadToken { get; set; }
}

/// <summary>
/// Mapster fills this in CrudAppService. SysDictData is mapped from the whole entity by the static
/// mapping there, and SysDictType is mapped by name from the included navigation property.
/// </summary>
public class SysDictDataWithNavigationPropertiesDto
{
    public SysDictDataDto SysDictData { get; set; }

    public SysDictTypeDto SysDictType { get; set; }
}
