/*
 * Exposes publishing-house operations over HTTP under api/app/publishing-houses. Each action
 * passes its input unchanged to the injected application service and returns that service's task
 * without awaiting it. Because the class is abstract, it is never registered as a controller on
 * its own; the concrete subclass supplies the remaining interface member. Routing relies on
 * literal segments outranking the {id} parameter, so as-excel-file, download-token and all are
 * never read as ids.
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
[ControllerName("PublishingHouse")]
[Route("api/app/publishing-houses")]
public abstract class PublishingHouseControllerBase : AbpController
{
    /// <summary>
    /// Protected so the subclass can forward its extra actions to the same service instance.
    /// </summary>
    protected IPublishingHousesAppService _publishingHousesAppService;

    public PublishingHouseControllerBase(IPublishingHousesAppService publishingHousesAppService)
    {
        _publishingHousesAppService = publishingHousesAppService;
    }

    [HttpGet]
    public virtual Task<PagedResultDto<PublishingHouseDto>> GetListAsync(GetPublishingHousesInput input)
    {
        return _publishingHousesAppService.GetListAsync(input);
    }

    [HttpGet]
    [Route("{id}")]
    public virtual Task<PublishingHouseDto> GetAsync(int id)
    {
        return _publishingHousesAppService.GetAsync(id);
    }

    [HttpPost]
    public virtual Task<PublishingHouseDto> CreateAsync(PublishingHouseCreateDto input)
    {
        return _publishingHousesAppService.CreateAsync(input);
    }

    [HttpPut]
    [Route("{id}")]
    public virtual Task<PublishingHouseDto> UpdateAsync(int id, PublishingHouseUpdateDto input)
    {
        return _publishingHousesAppService.UpdateAsync(id, input);
    }

    [HttpDelete]
    [Route("{id}")]
    public virtual Task DeleteAsync(int id)
    {
        return _publishingHousesAppService.DeleteAsync(id);
    }

    /// <summary>
    /// Example: GET api/app/publishing-houses/as-excel-file reaches this action rather than
    /// GetAsync.
    /// </summary>
    [HttpGet]
    [Route("as-excel-file")]
    public virtual Task<IRemoteStreamContent> GetListAsExcelFileAsync(PublishingHouseExcelDownloadDto input)
    {
        return _publishingHousesAppService.GetListAsExcelFileAsync(input);
    }

    [HttpGet]
    [Route("download-token")]
    public virtual Task<DownloadTokenResultDto> GetDownloadTokenAsync()
    {
        return _publishingHousesAppService.GetDownloadTokenAsync();
    }

    /// <summary>
    /// The empty route maps DELETE on the collection root to bulk deletion by a list of ids, while
    /// DELETE all removes whatever matches the list filter.
    /// </summary>
    [HttpDelete]
    [Route("")]
    public virtual Task DeleteByIdsAsync(List<int> publishinghouseIds)
    {
        return _publishingHousesAppService.DeleteByIdsAsync(publishinghouseIds);
    }

    [HttpDelete]
    [Route("all")]
    public virtual Task DeleteAllAsync(GetPublishingHousesInput input)
    {
        return _publishingHousesAppService.DeleteAllAsync(input);
    }
}
