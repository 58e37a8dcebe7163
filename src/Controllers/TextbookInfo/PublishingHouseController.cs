/*
 * The concrete publishing-house controller repeats the base routing attributes and implements
 * IPublishingHousesAppService. If a member is added to that interface, the code will not compile
 * until a matching action exists here or in the base.
 */
using Asp.Versioning;
using RenraTia.Shared;
using RenraTia.TextbookInfo;
using Volo.Abp;
using Volo.Abp.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Content;

namespace RenraTia.Controllers.TextbookInfo;

[RemoteService(IsEnabled = true)]
[Area("app")]
[ControllerName("PublishingHouse")]
[Route("api/app/publishing-houses")]
public class PublishingHouseController : PublishingHouseControllerBase, IPublishingHousesAppService
{
    public PublishingHouseController(IPublishingHousesAppService publishingHousesAppService) : base(publishingHousesAppService)
    {
    }

    /// <summary>
    /// The literal lookup segment outranks {id} in routing.
    /// </summary>
    [HttpGet]
    [Route("lookup")]
    public virtual Task<PagedResultDto<LookupDto<int>>> GetPublishingHouseLookupAsync(LookupRequestDto input)
    {
        return _publishingHousesAppService.GetPublishingHouseLookupAsync(input);
    }
}
