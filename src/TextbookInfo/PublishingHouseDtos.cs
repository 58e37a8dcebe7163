/*
 * Data transfer objects of publishing houses.
 */
using System.ComponentModel.DataAnnotations;
using RenraTia.Shared;
using Volo.Abp.Application.Dtos;

namespace RenraTia.TextbookInfo;

/// <summary>
/// Name is required. The update and output DTOs inherit it, so they have the same rule.
/// </summary>
public class PublishingHouseCreateDto
{
    [Required]
    public string Name { get; set; }
}

public class PublishingHouseUpdateDto : PublishingHouseCreateDto
{
}

public class PublishingHouseDto : PublishingHouseCreateDto
{
    public int Id { get; set; }
}

/// <summary>
/// A null FilterText lists all publishing houses; otherwise Name must contain it.
/// </summary>
public class GetPublishingHousesInput : PagedAndSortedResultRequestDto
{
    public string? FilterText { get; set; }
}

/// <summary>
/// Export uses the list filter and a download token from GetDownloadTokenAsync.
/// </summary>
public class PublishingHouseExcelDownloadDto : GetPublishingHousesInput, IHasDownloadToken
{
    public string? DownloadToken { get; set; }
}
