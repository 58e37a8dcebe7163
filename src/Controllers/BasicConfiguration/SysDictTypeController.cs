/*
 * Exposes dictionary types under api/app/sys-dict-types by forwarding each request to
 * ISysDictTypesAppService. The operations are listing, CRUD, bulk and filtered deletes, Excel
 * export and download tokens. The abstract base holds the virtual routes, and the concrete
 * subclass is the registered controller.
 */
using RenraTia.BasicConfiguration;
using RenraTia.Shared;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using Asp.Versioning;
using Volo.Abp.AspNetCore.Mvc;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Content;

namespace RenraTia.Controllers.BasicConfiguration
{
    /// <summary>
    /// Abstract, so only the subclass is discovered as a controller. Every action is virtual and
    /// can be overridden individually.
    /// </summary>
    [RemoteService]
    [Area("app")]
    [ControllerName("SysDictType")]
    [Route("api/app/sys-dict-types")]
    public abstract class SysDictTypeControllerBase : AbpController
    {
        protected ISysDictTypesAppService _sysDictTypesAppService;

        public SysDictTypeControllerBase(ISysDictTypesAppService sysDictTypesAppService)
        {
            _sysDictTypesAppService = sysDictTypesAppService;
        }

        /// <summary>
        /// Returns SysDictTypeDto directly. Unlike the data controller, it has no
        /// navigation-property route and no lookup.
        /// </summary>
        [HttpGet]
        public virtual Task<PagedResultDto<SysDictTypeDto>> GetListAsync(GetSysDictTypesInput input)
        {
            return _sysDictTypesAppService.GetListAsync(input);
        }

        /// <summary>
        /// Literal routes such as download-token and as-excel-file take precedence over this {id}
        /// template.
        /// </summary>
        [HttpGet]
        [Route("{id}")]
        public virtual Task<SysDictTypeDto> GetAsync(int id)
        {
            return _sysDictTypesAppService.GetAsync(id);
        }

        [HttpPost]
        public virtual Task<SysDictTypeDto> CreateAsync(SysDictTypeCreateDto input)
        {
            return _sysDictTypesAppService.CreateAsync(input);
        }

        [HttpPut]
        [Route("{id}")]
        public virtual Task<SysDictTypeDto> UpdateAsync(int id, SysDictTypeUpdateDto input)
        {
            return _sysDictTypesAppService.UpdateAsync(id, input);
        }

        [HttpDelete]
        [Route("{id}")]
        public virtual Task DeleteAsync(int id)
        {
            return _sysDictTypesAppService.DeleteAsync(id);
        }

        [HttpGet]
        [Route("as-excel-file")]
        public virtual Task<IRemoteStreamContent> GetListAsExcelFileAsync(SysDictTypeExcelDownloadDto input)
        {
            return _sysDictTypesAppService.GetListAsExcelFileAsync(input);
        }

        [HttpGet]
        [Route("download-token")]
        public virtual Task<DownloadTokenResultDto> GetDownloadTokenAsync()
        {
            return _sysDictTypesAppService.GetDownloadTokenAsync();
        }

        /// <summary>
        /// The empty route targets the collection; the ids list names the types to remove.
        /// </summary>
        [HttpDelete]
        [Route("")]
        public virtual Task DeleteByIdsAsync(List<int> sysdicttypeIds)
        {
            return _sysDictTypesAppService.DeleteByIdsAsync(sysdicttypeIds);
        }

        /// <summary>
        /// Takes the same filter type as GetListAsync, so list filters decide what is removed.
        /// </summary>
        [HttpDelete]
        [Route("all")]
        public virtual Task DeleteAllAsync(GetSysDictTypesInput input)
        {
            return _sysDictTypesAppService.DeleteAllAsync(input);
        }
    }

    /// <summary>
    /// The inherited public methods satisfy ISysDictTypesAppService. Adding an interface member
    /// without a base method breaks compilation.
    /// </summary>
    [RemoteService]
    [Area("app")]
    [ControllerName("SysDictType")]
    [Route("api/app/sys-dict-types")]
    public class SysDictTypeController : SysDictTypeControllerBase, ISysDictTypesAppService
    {
        public SysDictTypeController(ISysDictTypesAppService sysDictTypesAppService) : base(sysDictTypesAppService)
        {
        }
    }
}
