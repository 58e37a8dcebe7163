/*
 * Exposes subject operations over HTTP under api/app/subjects. Every action hands its input
 * straight to the injected subjects application service and returns that task unawaited, so any
 * checks or errors happen in the service or the ABP pipeline, not here. Because the class is
 * abstract, ASP.NET Core does not register it as a controller on its own.
 */
using Asp.Versioning;
using RenraTia.Shared;
using RenraTia.TextbookInfo;
using Volo.Abp;
using Volo.Abp.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Content;

namespace RenraTia.Controllers.TextbookInfo;

[RemoteService(IsEnabled = true)]
[Area("app")]
[ControllerName("Subject")]
[Route("api/app/subjects")]
public abstract class SubjectControllerBase : AbpController
{
    /// <summary>
    /// Protected so subclasses reach the same service instance.
    /// </summary>
    protected ISubjectsAppService _subjectsAppService;

    public SubjectControllerBase(ISubjectsAppService subjectsAppService)
    {
        _subjectsAppService = subjectsAppService;
    }

    [HttpGet]
    public virtual Task<PagedResultDto<SubjectDto>> GetListAsync(GetSubjectsInput input)
    {
        return _subjectsAppService.GetListAsync(input);
    }

    /// <summary>
    /// A GET on as-excel-file or download-token reaches its own action, because literal route
    /// segments outrank this {id} parameter.
    /// </summary>
    [HttpGet]
    [Route("{id}")]
    public virtual Task<SubjectDto> GetAsync(int id)
    {
        return _subjectsAppService.GetAsync(id);
    }

    [HttpPost]
    public virtual Task<SubjectDto> CreateAsync(SubjectCreateDto input)
    {
        return _subjectsAppService.CreateAsync(input);
    }

    [HttpPut]
    [Route("{id}")]
    public virtual Task<SubjectDto> UpdateAsync(int id, SubjectUpdateDto input)
    {
        return _subjectsAppService.UpdateAsync(id, input);
    }

    [HttpDelete]
    [Route("{id}")]
    public virtual Task DeleteAsync(int id)
    {
        return _subjectsAppService.DeleteAsync(id);
    }

    [HttpGet]
    [Route("as-excel-file")]
    public virtual Task<IRemoteStreamContent> GetListAsExcelFileAsync(SubjectExcelDownloadDto input)
    {
        return _subjectsAppService.GetListAsExcelFileAsync(input);
    }

    [HttpGet]
    [Route("download-token")]
    public virtual Task<DownloadTokenResultDto> GetDownloadTokenAsync()
    {
        return _subjectsAppService.GetDownloadTokenAsync();
    }

    /// <summary>
    /// DELETE on the bare collection path deletes by an id list, while DELETE all deletes by the
    /// list filter instead.
    /// </summary>
    [HttpDelete]
    [Route("")]
    public virtual Task DeleteByIdsAsync(List<int> subjectIds)
    {
        return _subjectsAppService.DeleteByIdsAsync(subjectIds);
    }

    [HttpDelete]
    [Route("all")]
    public virtual Task DeleteAllAsync(GetSubjectsInput input)
    {
        return _subjectsAppService.DeleteAllAsync(input);
    }
}
