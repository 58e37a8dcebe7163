/*
 * Public endpoint that passes the host query value to ITenantDomainResolver and returns its
 * resolution result unchanged.
 */
using RenraTia.MultiTenancy;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace RenraTia.Controllers.MultiTenancy
{
    [ApiController]
    [Route("api/tenant-domain")]
    [AllowAnonymous]
    public class TenantDomainResolveController : RenraTiaController
    {
        private readonly ITenantDomainResolver _tenantDomainResolver;

        public TenantDomainResolveController(ITenantDomainResolver tenantDomainResolver)
        {
            _tenantDomainResolver = tenantDomainResolver;
        }

        /// <summary>
        /// 公开域名解析接口：根据当前访问域名返回租户可访问性与站点名称。
        /// </summary>
        [HttpGet("resolve")]
        public virtual async Task<TenantDomainResolveResultDto> ResolveAsync(
            [FromQuery] string? host,
            CancellationToken cancellationToken = default)
        {
            // A missing host becomes an empty string, so the resolver never gets null. ASP.NET
            // Core binds the cancellation token to request abort.
            return await _tenantDomainResolver.ResolveAsync(host ?? string.Empty, cancellationToken);
        }
    }
}
