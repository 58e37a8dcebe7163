/*
 * The members every entity's application service shares: list, get, create, update, deletes,
 * Excel export and its download token; and the file members of entities that carry a cover image.
 */
using Volo.Abp.Application.Dtos;
using Volo.Abp.Content;

namespace RenraTia.Shared;

public interface ICrudAppService<TDto, TListItemDto, TGetListInput, TCreateDto, TUpdateDto, TExcelDownloadDto>
{
    Task<PagedResultDto<TListItemDto>> GetListAsync(TGetListInput input);

    Task<TDto> GetAsync(int id);

    Task<TDto> CreateAsync(TCreateDto input);

    Task<TDto> UpdateAsync(int id, TUpdateDto input);

    Task DeleteAsync(int id);

    Task DeleteByIdsAsync(List<int> ids);

    Task DeleteAllAsync(TGetListInput input);

    Task<IRemoteStreamContent> GetListAsExcelFileAsync(TExcelDownloadDto input);

    Task<DownloadTokenResultDto> GetDownloadTokenAsync();
}

public interface IFileAppService
{
    Task<AppFileDescriptorDto> UploadFileAsync(IRemoteStreamContent input);

    Task<IRemoteStreamContent> GetFileAsync(GetFileInput input);

    Task<IRemoteStreamContent?> GetCoverImageAsync(int id);
}
