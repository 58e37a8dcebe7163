/*
 * Data transfer objects of dictionary types.
 */
using System.ComponentModel.DataAnnotations;
using RenraTia.Shared;
using Volo.Abp.Application.Dtos;

namespace RenraTia.BasicConfiguration;

/// <summary>
/// Code and Name are required and Remark may be null. The update and output DTOs inherit these
/// fields.
/// </summary>
public class SysDictTypeCreateDto
{
    [Required]
    public string Code { get; set; }

    [Required]
    public string Name { get; set; }

    public string? Remark { get; set; }
}

public class SysDictTypeUpdateDto : SysDictTypeCreateDto
{
}

public class SysDictTypeDto : SysDictTypeCreateDto
{
    public int Id { get; set; }
}

/// <summary>
/// A null FilterText lists every type; otherwise Code or Name must contain it.
/// </summary>
public class GetSysDictTypesInput : PagedAndSortedResultRequestDto
{
    public string? FilterText { get; set; }
}

/// <summary>
/// Export uses the list filter, plus a download token that is checked before the query runs.
/// </summary>
public class SysDictTypeExcelDownloadDto : GetSysDictTypesInput, IHasDownloadToken
{
    public string? DownloadToken { get; set; }
}
