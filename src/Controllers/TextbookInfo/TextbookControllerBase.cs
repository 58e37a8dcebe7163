/*
 * Exposes textbook operations over HTTP under api/app/textbooks, forwarding each request unchanged
 * to the injected textbook application service. Besides basic record handling, it fronts lookups,
 * export, bulk deletion, file transfer and cover images. Only the cover-image action adds
 * behaviour of its own, turning a missing cover into a not-found error; every other action returns
 * the service task as is. The class is abstract, so it is routed only through its concrete
 * subclass.
 */
using Asp.Versioning;
using RenraTia.Shared;
using RenraTia.TextbookInfo;
using Volo.Abp;
using Volo.Abp.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Content;
using Volo.Abp.Domain.Entities;

namespace RenraTia.Controllers.TextbookInfo;

[RemoteService(IsEnabled = true)]
[Area("app")]
[ControllerName("Textbook")]
[Route("api/app/textbooks")]
public abstract class TextbookControllerBase : AbpController
{
    protected ITextbooksAppService _textbooksAppService;

    public TextbookControllerBase(ITextbooksAppService textbooksAppService)
    {
        _textbooksAppService = textbooksAppService;
    }

    /// <summary>
    /// The list returns rows together with their navigation properties, unlike GetAsync, which
    /// returns the plain TextbookDto.
    /// </summary>
    [HttpGet]
    public virtual Task<PagedResultDto<TextbookWithNavigationPropertiesDto>> GetListAsync(GetTextbooksInput input)
    {
        return _textbooksAppService.GetListAsync(input);
    }

    [HttpGet]
    [Route("with-navigation-properties/{id}")]
    public virtual Task<TextbookWithNavigationPropertiesDto> GetWithNavigationPropertiesAsync(int id)
    {
        return _textbooksAppService.GetWithNavigationPropertiesAsync(id);
    }

    /// <summary>
    /// Literal segments such as file, subject-lookup or download-token outrank this {id} parameter.
    /// So GET .../textbooks/file reaches GetFileAsync, while GET .../textbooks/42 reaches this
    /// action.
    /// </summary>
    [HttpGet]
    [Route("{id}")]
    public virtual Task<TextbookDto> GetAsync(int id)
    {
        return _textbooksAppService.GetAsync(id);
    }

    [HttpGet]
    [Route("subject-lookup")]
    public virtual Task<PagedResultDto<LookupDto<int>>> GetSubjectLookupAsync(LookupRequestDto input)
    {
        return _textbooksAppService.GetSubjectLookupAsync(input);
    }

    [HttpGet]
    [Route("publishing-house-lookup")]
    public virtual Task<PagedResultDto<LookupDto<int>>> GetPublishingHouseLookupAsync(LookupRequestDto input)
    {
        return _textbooksAppService.GetPublishingHouseLookupAsync(input);
    }

    [HttpPost]
    public virtual Task<TextbookDto> CreateAsync(TextbookCreateDto input)
    {
        return _textbooksAppService.CreateAsync(input);
    }

    [HttpPut]
    [Route("{id}")]
    public virtual Task<TextbookDto> UpdateAsync(int id, TextbookUpdateDto input)
    {
        return _textbooksAppService.UpdateAsync(id, input);
    }

    [HttpDelete]
    [Route("{id}")]
    public virtual Task DeleteAsync(int id)
    {
        return _textbooksAppService.DeleteAsync(id);
    }

    [HttpGet]
    [Route("as-excel-file")]
    public virtual Task<IRemoteStreamContent> GetListAsExcelFileAsync(TextbookExcelDownloadDto input)
    {
        return _textbooksAppService.GetListAsExcelFileAsync(input);
    }

    [HttpGet]
    [Route("download-token")]
    public virtual Task<DownloadTokenResultDto> GetDownloadTokenAsync()
    {
        return _textbooksAppService.GetDownloadTokenAsync();
    }

    [HttpDelete]
    [Route("")]
    public virtual Task DeleteByIdsAsync(List<int> textbookIds)
    {
        return _textbooksAppService.DeleteByIdsAsync(textbookIds);
    }

    [HttpDelete]
    [Route("all")]
    public virtual Task DeleteAllAsync(GetTextbooksInput input)
    {
        return _textbooksAppService.DeleteAllAsync(input);
    }

    [HttpGet]
    [Route("file")]
    public virtual Task<IRemoteStreamContent> GetFileAsync(GetFileInput input)
    {
        return _textbooksAppService.GetFileAsync(input);
    }

    /// <summary>
    /// The upload arrives as an IRemoteStreamContent, and the descriptor returned by the service is
    /// passed back to the caller.
    /// </summary>
    [HttpPost]
    [Route("upload-file")]
    public virtual Task<AppFileDescriptorDto> UploadFileAsync(IRemoteStreamContent input)
    {
        return _textbooksAppService.UploadFileAsync(input);
    }

    [HttpGet]
    [Route("cover-image/{id}")]
    public virtual async Task<IRemoteStreamContent> GetCoverImageAsync(int id)
    {
        // Unlike the other actions, this one is awaited because the result must be checked. A null
        // from the service becomes an EntityNotFoundException, which ABP turns into a 404 response
        // with a message naming the textbook id.
        var content = await _textbooksAppService.GetCoverImageAsync(id);
        return content ?? throw new EntityNotFoundException($"教材 {id} 没有封面");
    }
}
