/*
 * The application service of textbooks, listed with their subject and publishing house.
 */
using RenraTia.Shared;
using Volo.Abp.Application.Dtos;

namespace RenraTia.TextbookInfo;

/// <summary>
/// Adds the IFileAppService members, so textbooks also have upload, token-checked download and a
/// cover image. List items include the textbook's related entities.
/// </summary>
public interface ITextbooksAppService
    : ICrudAppService<TextbookDto, TextbookWithNavigationPropertiesDto, GetTextbooksInput, TextbookCreateDto, TextbookUpdateDto, TextbookExcelDownloadDto>, IFileAppService
{
    Task<TextbookWithNavigationPropertiesDto> GetWithNavigationPropertiesAsync(int id);

    /// <summary>
    /// These lookups feed the subject and publishing house pickers, filtered by name.
    /// </summary>
    Task<PagedResultDto<LookupDto<int>>> GetSubjectLookupAsync(LookupRequestDto input);

    Task<PagedResultDto<LookupDto<int>>> GetPublishingHouseLookupAsync(LookupRequestDto input);
}
