/*
 * The application service of publishing houses.
 */
using RenraTia.Shared;
using Volo.Abp.Application.Dtos;

namespace RenraTia.TextbookInfo;

/// <summary>
/// Publishing houses have no navigations, so the plain DTO serves for both items and lists.
/// </summary>
public interface IPublishingHousesAppService
    : ICrudAppService<PublishingHouseDto, PublishingHouseDto, GetPublishingHousesInput, PublishingHouseCreateDto, PublishingHouseUpdateDto, PublishingHouseExcelDownloadDto>
{
    /// <summary>
    /// Pages publishing houses by name for pickers, ordered by Id.
    /// </summary>
    Task<PagedResultDto<LookupDto<int>>> GetPublishingHouseLookupAsync(LookupRequestDto input);
}
