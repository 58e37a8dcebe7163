/*
 * Exposes unit operations over HTTP under api/app/units, forwarding each request unchanged to the
 * injected units application service. Alongside record handling, it fronts lookups of volumes,
 * textbooks and subjects, plus Excel export, bulk deletion, file transfer and cover images. Every
 * action except the cover image returns the service task as is, so checks and errors come from the
 * service; only the cover action inspects the result. Because the class is abstract, it is routed
 * only through its concrete subclass.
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
[ControllerName("Unit")]
[Route("api/app/units")]
public abstract class UnitControllerBase : AbpController
{
    protected IUnitsAppService _unitsAppService;

    public UnitControllerBase(IUnitsAppService unitsAppService)
    {
        _unitsAppService = unitsAppService;
    }

    /// <summary>
    /// Rows come back with their navigation properties, while GetAsync returns the plain UnitDto.
    /// </summary>
    [HttpGet]
    public virtual Task<PagedResultDto<UnitWithNavigationPropertiesDto>> GetListAsync(GetUnitsInput input)
    {
        return _unitsAppService.GetListAsync(input);
    }

    [HttpGet]
    [Route("with-navigation-properties/{id}")]
    public virtual Task<UnitWithNavigationPropertiesDto> GetWithNavigationPropertiesAsync(int id)
    {
        return _unitsAppService.GetWithNavigationPropertiesAsync(id);
    }

    /// <summary>
    /// Literal segments outrank {id}, so GET .../units/volume-lookup reaches GetVolumeLookupAsync
    /// while GET .../units/7 lands here.
    /// </summary>
    [HttpGet]
    [Route("{id}")]
    public virtual Task<UnitDto> GetAsync(int id)
    {
        return _unitsAppService.GetAsync(id);
    }

    [HttpGet]
    [Route("volume-lookup")]
    public virtual Task<PagedResultDto<LookupDto<int>>> GetVolumeLookupAsync(LookupRequestDto input)
    {
        return _unitsAppService.GetVolumeLookupAsync(input);
    }

    [HttpGet]
    [Route("textbook-lookup")]
    public virtual Task<PagedResultDto<LookupDto<int>>> GetTextbookLookupAsync(LookupRequestDto input)
    {
        return _unitsAppService.GetTextbookLookupAsync(input);
    }

    [HttpGet]
    [Route("subject-lookup")]
    public virtual Task<PagedResultDto<LookupDto<int>>> GetSubjectLookupAsync(LookupRequestDto input)
    {
        return _unitsAppService.GetSubjectLookupAsync(input);
    }

    [HttpPost]
    public virtual Task<UnitDto> CreateAsync(UnitCreateDto input)
    {
        return _unitsAppService.CreateAsync(input);
    }

    [HttpPut]
    [Route("{id}")]
    public virtual Task<UnitDto> UpdateAsync(int id, UnitUpdateDto input)
    {
        return _unitsAppService.UpdateAsync(id, input);
    }

    [HttpDelete]
    [Route("{id}")]
    public virtual Task DeleteAsync(int id)
    {
        return _unitsAppService.DeleteAsync(id);
    }

    [HttpGet]
    [Route("as-excel-file")]
    public virtual Task<IRemoteStreamContent> GetListAsExcelFileAsync(UnitExcelDownloadDto input)
    {
        return _unitsAppService.GetListAsExcelFileAsync(input);
    }

    [HttpGet]
    [Route("download-token")]
    public virtual Task<DownloadTokenResultDto> GetDownloadTokenAsync()
    {
        return _unitsAppService.GetDownloadTokenAsync();
    }

    /// <summary>
    /// DELETE on the bare path removes the listed ids, while DELETE all removes whatever the list
    /// filter matches.
    /// </summary>
    [HttpDelete]
    [Route("")]
    public virtual Task DeleteByIdsAsync(List<int> unitIds)
    {
        return _unitsAppService.DeleteByIdsAsync(unitIds);
    }

    [HttpDelete]
    [Route("all")]
    public virtual Task DeleteAllAsync(GetUnitsInput input)
    {
        return _unitsAppService.DeleteAllAsync(input);
    }

    [HttpGet]
    [Route("file")]
    public virtual Task<IRemoteStreamContent> GetFileAsync(GetFileInput input)
    {
        return _unitsAppService.GetFileAsync(input);
    }

    [HttpPost]
    [Route("upload-file")]
    public virtual Task<AppFileDescriptorDto> UploadFileAsync(IRemoteStreamContent input)
    {
        return _unitsAppService.UploadFileAsync(input);
    }

    [HttpGet]
    [Route("cover-image/{id}")]
    public virtual async Task<IRemoteStreamContent> GetCoverImageAsync(int id)
    {
        // Awaited so that a null result can be caught. A unit without a cover raises
        // EntityNotFoundException, which ABP reports as a 404 with a message naming the unit id.
        var content = await _unitsAppService.GetCoverImageAsync(id);
        return content ?? throw new EntityNotFoundException($"单元 {id} 没有封面");
    }
}
