/*
 * The common application service of an entity with a cover image: it adds file upload, download
 * behind a download token, and the entity's cover image.
 */
using Mapster;
using Microsoft.Extensions.Caching.Memory;
using RenraTia.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Content;
using Volo.Abp.Domain.Entities;

namespace RenraTia.Shared;

/// <summary>
/// Adds file members that any subclass entity can use. GetCoverImageAsync expects a Guid? property
/// named CoverImageId in the EF model of TEntity.
/// </summary>
public abstract class FileCrudAppService<TEntity, TDto, TListItemDto, TGetListInput, TCreateDto, TUpdateDto, TExcelDownloadDto>(
    RenraTiaDbContext db, IMemoryCache cache)
    : CrudAppService<TEntity, TDto, TListItemDto, TGetListInput, TCreateDto, TUpdateDto, TExcelDownloadDto>(db, cache), IFileAppService
    where TEntity : class
    where TGetListInput : PagedAndSortedResultRequestDto
    where TExcelDownloadDto : TGetListInput, IHasDownloadToken
{
    /// <summary>
    /// Copies the whole upload into memory and stores its bytes in AppFiles under a new Guid, with
    /// a name of "file" and a type of application/octet-stream when the upload gives none. The file
    /// is not linked to any entity here, and callers keep the returned Id, for example as a cover
    /// image id.
    /// </summary>
    public virtual async Task<AppFileDescriptorDto> UploadFileAsync(IRemoteStreamContent input)
    {
        var content = new MemoryStream();
        await input.GetStream().CopyToAsync(content);
        var file = new AppFile
        {
            Id = Guid.NewGuid(),
            Name = input.FileName ?? "file",
            MimeType = input.ContentType ?? "application/octet-stream",
            Content = content.ToArray()
        };
        Db.AppFiles.Add(file);
        await Db.SaveChangesAsync();
        return file.Adapt<AppFileDescriptorDto>();
    }

    /// <summary>
    /// Needs a token from GetDownloadTokenAsync, which is checked before the lookup. A missing file
    /// throws EntityNotFoundException.
    /// </summary>
    public virtual async Task<IRemoteStreamContent> GetFileAsync(GetFileInput input)
    {
        CheckDownloadToken(input.DownloadToken);
        return await GetFileOrNullAsync(input.FileId) ?? throw new EntityNotFoundException($"文件 {input.FileId} 不存在");
    }

    public virtual async Task<IRemoteStreamContent?> GetCoverImageAsync(int id)
    {
        // Reads CoverImageId by name through the change tracker, after FindAsync has thrown for an
        // unknown id.
        var coverImageId = Db.Entry(await FindAsync(id)).Property<Guid?>("CoverImageId").CurrentValue;
        // Unlike GetFileAsync, this needs no download token. A null CoverImageId or a missing file
        // gives null rather than an error.
        return coverImageId == null ? null : await GetFileOrNullAsync(coverImageId.Value);
    }

    private async Task<IRemoteStreamContent?> GetFileOrNullAsync(Guid id)
    {
        var file = await Db.AppFiles.FindAsync(id);
        // The stream wraps the stored bytes and carries the saved name and MIME type.
        return file == null ? null : new RemoteStreamContent(new MemoryStream(file.Content), file.Name, file.MimeType);
    }
}
