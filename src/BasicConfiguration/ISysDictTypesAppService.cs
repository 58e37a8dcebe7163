/*
 * The application service of dictionary types.
 */
using RenraTia.Shared;

namespace RenraTia.BasicConfiguration;

public interface ISysDictTypesAppService
    : ICrudAppService<SysDictTypeDto, SysDictTypeDto, GetSysDictTypesInput, SysDictTypeCreateDto, SysDictTypeUpdateDto, SysDictTypeExcelDownloadDto>
{
}
