/*
 * The application service of volumes, listed with their textbook and subject.
 */
using RenraTia.Shared;
using Volo.Abp.Application.Dtos;

namespace RenraTia.TextbookInfo;

/// <summary>
/// Volumes get the file members too, and their list items include the related entities.
/// </summary>
public interface IVolumesAppService
    : ICrudAppService<VolumeDto, VolumeWithNavigationPropertiesDto, GetVolumesInput, VolumeCreateDto, VolumeUpdateDto, VolumeExcelDownloadDto>, IFileAppService
{
    Task<VolumeWithNavigationPropertiesDto> GetWithNavigationPropertiesAsync(int id);

    /// <summary>
    /// Lookups for the textbook and subject pickers, filtered by name.
    /// </summary>
    Task<PagedResultDto<LookupDto<int>>> GetTextbookLookupAsync(LookupRequestDto input);

    Task<PagedResultDto<LookupDto<int>>> GetSubjectLookupAsync(LookupRequestDto input);
}
