/*
 * The concrete unit controller keeps the base routes and adds batch creation to complete
 * IUnitsAppService.
 */
using Asp.Versioning;
using RenraTia.Shared;
using RenraTia.TextbookInfo;
using Volo.Abp;
using Volo.Abp.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Content;
using Volo.Abp.Domain.Entities;

namespace RenraTia.Controllers.TextbookInfo;

[RemoteService(IsEnabled = true)]
[Area("app")]
[ControllerName("Unit")]
[Route("api/app/units")]
public class UnitController : UnitControllerBase, IUnitsAppService
{
    public UnitController(IUnitsAppService unitsAppService) : base(unitsAppService)
    {
    }

    [HttpPost]
    [Route("batch")]
    public virtual Task<int> CreateBatchAsync(CreateUnitsBatchInput input)
    {
        return _unitsAppService.CreateBatchAsync(input);
    }
}
