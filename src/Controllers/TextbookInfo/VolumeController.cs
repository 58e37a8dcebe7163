/*
 * Exposes textbook volume management under api/app/volumes by forwarding each request unchanged to
 * the injected IVolumesAppService. The operations cover listing, lookups, create, update, single
 * and bulk deletes, Excel export, download tokens, file upload and download, and cover images.
 * VolumeControllerBase holds the routes and forwarding methods, and VolumeController is the
 * concrete class the framework creates. Only the cover-image action adds logic, turning a missing
 * cover into a not-found error.
 */
using RenraTia.Shared;
using RenraTia.TextbookInfo;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using Asp.Versioning;
using Volo.Abp.AspNetCore.Mvc;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Content;

namespace RenraTia.Controllers.TextbookInfo
{
    /// <summary>
    /// Abstract, so ASP.NET Core never registers it as a controller on its own. Every action is
    /// virtual, so a subclass can override one endpoint and inherit the rest.
    /// </summary>
    [RemoteService]
    [Area("app")]
    [ControllerName("Volume")]
    [Route("api/app/volumes")]
    public abstract class VolumeControllerBase : AbpController
    {
        /// <summary>
        /// This is the only dependency. Each action returns the service task directly, so service
        /// exceptions reach the framework's error handling unchanged.
        /// </summary>
        protected IVolumesAppService _volumesAppService;

        public VolumeControllerBase(IVolumesAppService volumesAppService)
        {
            _volumesAppService = volumesAppService;
        }

        [HttpGet]
        public virtual Task<PagedResultDto<VolumeWithNavigationPropertiesDto>> GetListAsync(GetVolumesInput input)
        {
            return _volumesAppService.GetListAsync(input);
        }

        [HttpGet]
        [Route("with-navigation-properties/{id}")]
        public virtual Task<VolumeWithNavigationPropertiesDto> GetWithNavigationPropertiesAsync(int id)
        {
            return _volumesAppService.GetWithNavigationPropertiesAsync(id);
        }

        /// <summary>
        /// Literal routes such as textbook-lookup, download-token, as-excel-file and file take
        /// precedence over this {id} template, so those paths never reach GetAsync.
        /// </summary>
        [HttpGet]
        [Route("{id}")]
        public virtual Task<VolumeDto> GetAsync(int id)
        {
            return _volumesAppService.GetAsync(id);
        }

        [HttpGet]
        [Route("textbook-lookup")]
        public virtual Task<PagedResultDto<LookupDto<int>>> GetTextbookLookupAsync(LookupRequestDto input)
        {
            return _volumesAppService.GetTextbookLookupAsync(input);
        }

        [HttpGet]
        [Route("subject-lookup")]
        public virtual Task<PagedResultDto<LookupDto<int>>> GetSubjectLookupAsync(LookupRequestDto input)
        {
            return _volumesAppService.GetSubjectLookupAsync(input);
        }

        [HttpPost]
        public virtual Task<VolumeDto> CreateAsync(VolumeCreateDto input)
        {
            return _volumesAppService.CreateAsync(input);
        }

        [HttpPut]
        [Route("{id}")]
        public virtual Task<VolumeDto> UpdateAsync(int id, VolumeUpdateDto input)
        {
            return _volumesAppService.UpdateAsync(id, input);
        }

        [HttpDelete]
        [Route("{id}")]
        public virtual Task DeleteAsync(int id)
        {
            return _volumesAppService.DeleteAsync(id);
        }

        [HttpGet]
        [Route("as-excel-file")]
        public virtual Task<IRemoteStreamContent> GetListAsExcelFileAsync(VolumeExcelDownloadDto input)
        {
            return _volumesAppService.GetListAsExcelFileAsync(input);
        }

        [HttpGet]
        [Route("download-token")]
        public virtual Task<DownloadTokenResultDto> GetDownloadTokenAsync()
        {
            return _volumesAppService.GetDownloadTokenAsync();
        }

        /// <summary>
        /// The empty route makes this DELETE target the collection itself, while DeleteAsync
        /// removes one entity under {id}.
        /// </summary>
        [HttpDelete]
        [Route("")]
        public virtual Task DeleteByIdsAsync(List<int> volumeIds)
        {
            return _volumesAppService.DeleteByIdsAsync(volumeIds);
        }

        /// <summary>
        /// Takes the same filter type as GetListAsync, so its scope is set by list filters, not by
        /// explicit ids.
        /// </summary>
        [HttpDelete]
        [Route("all")]
        public virtual Task DeleteAllAsync(GetVolumesInput input)
        {
            return _volumesAppService.DeleteAllAsync(input);
        }

        [HttpGet]
        [Route("file")]
        public virtual Task<IRemoteStreamContent> GetFileAsync(GetFileInput input)
        {
            return _volumesAppService.GetFileAsync(input);
        }

        [HttpPost]
        [Route("upload-file")]
        public virtual Task<AppFileDescriptorDto> UploadFileAsync(IRemoteStreamContent input)
        {
            return _volumesAppService.UploadFileAsync(input);
        }

        [HttpGet]
        [Route("cover-image/{id}")]
        public virtual async Task<IRemoteStreamContent> GetCoverImageAsync(int id)
        {
            // The service can return null. That becomes an EntityNotFoundException, which ABP
            // reports as not found; for id 7 with no cover, the message names volume 7.
            var content = await _volumesAppService.GetCoverImageAsync(id);
            return content ?? throw new EntityNotFoundException($"分册 {id} 没有封面");
        }

    }

    /// <summary>
    /// Repeats the base routing attributes. The inherited public methods satisfy
    /// IVolumesAppService, so adding an interface member without a matching base method breaks the
    /// build.
    /// </summary>
    [RemoteService]
    [Area("app")]
    [ControllerName("Volume")]
    [Route("api/app/volumes")]
    public class VolumeController : VolumeControllerBase, IVolumesAppService
    {
        public VolumeController(IVolumesAppService volumesAppService) : base(volumesAppService)
        {
        }
    }
}
