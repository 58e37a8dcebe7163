/*
 * Exposes dictionary data entries under api/app/sys-dict-datas by forwarding each request
 * unchanged to ISysDictDatasAppService. The operations are paged listing with navigation
 * properties, a dictionary-type lookup, CRUD, bulk and filtered deletes, Excel export and download
 * tokens. SysDictDataControllerBase holds the routes and virtual forwarding methods.
 * SysDictDataController is the concrete, discoverable controller, and it must stay in step with
 * the interface it implements.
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
    /// Abstract, so it is never a controller on its own. Override a virtual action in the subclass
    /// to change one endpoint without touching the rest.
    /// </summary>
    [RemoteService]
    [Area("app")]
    [ControllerName("SysDictData")]
    [Route("api/app/sys-dict-datas")]
    public abstract class SysDictDataControllerBase : AbpController
    {
        protected ISysDictDatasAppService _sysDictDatasAppService;

        public SysDictDataControllerBase(ISysDictDatasAppService sysDictDatasAppService)
        {
            _sysDictDatasAppService = sysDictDatasAppService;
        }

        /// <summary>
        /// Returns entries with their navigation properties. GetAsync under {id} returns only the
        /// plain SysDictDataDto.
        /// </summary>
        [HttpGet]
        public virtual Task<PagedResultDto<SysDictDataWithNavigationPropertiesDto>> GetListAsync(GetSysDictDatasInput input)
        {
            return _sysDictDatasAppService.GetListAsync(input);
        }

        [HttpGet]
        [Route("with-navigation-properties/{id}")]
        public virtual Task<SysDictDataWithNavigationPropertiesDto> GetWithNavigationPropertiesAsync(int id)
        {
            return _sysDictDatasAppService.GetWithNavigationPropertiesAsync(id);
        }

        /// <summary>
        /// Literal routes such as sys-dict-type-lookup, download-token and as-excel-file win over
        /// this {id} template, so they never reach GetAsync.
        /// </summary>
        [HttpGet]
        [Route("{id}")]
        public virtual Task<SysDictDataDto> GetAsync(int id)
        {
            return _sysDictDatasAppService.GetAsync(id);
        }

        /// <summary>
        /// Returns int-keyed lookup entries for dictionary types, paged through LookupRequestDto.
        /// </summary>
        [HttpGet]
        [Route("sys-dict-type-lookup")]
        public virtual Task<PagedResultDto<LookupDto<int>>> GetSysDictTypeLookupAsync(LookupRequestDto input)
        {
            return _sysDictDatasAppService.GetSysDictTypeLookupAsync(input);
        }

        [HttpPost]
        public virtual Task<SysDictDataDto> CreateAsync(SysDictDataCreateDto input)
        {
            return _sysDictDatasAppService.CreateAsync(input);
        }

        [HttpPut]
        [Route("{id}")]
        public virtual Task<SysDictDataDto> UpdateAsync(int id, SysDictDataUpdateDto input)
        {
            return _sysDictDatasAppService.UpdateAsync(id, input);
        }

        [HttpDelete]
        [Route("{id}")]
        public virtual Task DeleteAsync(int id)
        {
            return _sysDictDatasAppService.DeleteAsync(id);
        }

        [HttpGet]
        [Route("as-excel-file")]
        public virtual Task<IRemoteStreamContent> GetListAsExcelFileAsync(SysDictDataExcelDownloadDto input)
        {
            return _sysDictDatasAppService.GetListAsExcelFileAsync(input);
        }

        [HttpGet]
        [Route("download-token")]
        public virtual Task<DownloadTokenResultDto> GetDownloadTokenAsync()
        {
            return _sysDictDatasAppService.GetDownloadTokenAsync();
        }

        /// <summary>
        /// The empty route makes this DELETE target the collection, while DeleteAsync removes a
        /// single id.
        /// </summary>
        [HttpDelete]
        [Route("")]
        public virtual Task DeleteByIdsAsync(List<int> sysdictdataIds)
        {
            return _sysDictDatasAppService.DeleteByIdsAsync(sysdictdataIds);
        }

        /// <summary>
        /// Uses the list filter type, so the filter, not an id list, decides what is removed.
        /// </summary>
        [HttpDelete]
        [Route("all")]
        public virtual Task DeleteAllAsync(GetSysDictDatasInput input)
        {
            return _sysDictDatasAppService.DeleteAllAsync(input);
        }
    }

    /// <summary>
    /// The inherited public methods satisfy ISysDictDatasAppService. An interface member with no
    /// matching base method stops this class from compiling.
    /// </summary>
    [RemoteService]
    [Area("app")]
    [ControllerName("SysDictData")]
    [Route("api/app/sys-dict-datas")]
    public class SysDictDataController : SysDictDataControllerBase, ISysDictDatasAppService
    {
        public SysDictDataController(ISysDictDatasAppService sysDictDatasAppService) : base(sysDictDatasAppService)
        {
        }
    }
}
