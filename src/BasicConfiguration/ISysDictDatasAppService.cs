/*
 * The application service of dictionary data entries, listed with their dictionary type.
 */
using RenraTia.Shared;
using Volo.Abp.Application.Dtos;

namespace RenraTia.BasicConfiguration;

public interface ISysDictDatasAppService
    : ICrudAppService<SysDictDataDto, SysDictDataWithNavigationPropertiesDto, GetSysDictDatasInput, SysDictDataCreateDto, SysDictDataUpdateDto, SysDictDataExcelDownloadDto>
{
    Task<SysDictDataWithNavigationPropertiesDto> GetWithNavigationPropertiesAsync(int id);

    Task<PagedResultDto<LookupDto<int>>> GetSysDictTypeLookupAsync(LookupRequestDto input);
}
