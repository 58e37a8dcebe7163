/*
 * The application service of units, listed with their volume, textbook and subject.
 */
using RenraTia.Shared;
using Volo.Abp.Application.Dtos;

namespace RenraTia.TextbookInfo;

/// <summary>
/// Units get the file members too, and their list items include the related entities.
/// </summary>
public interface IUnitsAppService
    : ICrudAppService<UnitDto, UnitWithNavigationPropertiesDto, GetUnitsInput, UnitCreateDto, UnitUpdateDto, UnitExcelDownloadDto>, IFileAppService
{
    Task<UnitWithNavigationPropertiesDto> GetWithNavigationPropertiesAsync(int id);

    /// <summary>
    /// Lookups for the volume, textbook and subject pickers, each filtered by name and paged.
    /// </summary>
    Task<PagedResultDto<LookupDto<int>>> GetVolumeLookupAsync(LookupRequestDto input);

    Task<PagedResultDto<LookupDto<int>>> GetTextbookLookupAsync(LookupRequestDto input);

    Task<PagedResultDto<LookupDto<int>>> GetSubjectLookupAsync(LookupRequestDto input);

    Task<int> CreateBatchAsync(CreateUnitsBatchInput input);
}
