/*
 * Resolves a host against the TenantDomains settings; an unknown or empty host is not accessible.
 */
using Microsoft.Extensions.Options;
using Volo.Abp.DependencyInjection;

namespace RenraTia.MultiTenancy;

/// <summary>
/// One entry of the TenantDomains configuration section, which RenraTiaHttpApiHostModule binds as a
/// list.
/// </summary>
public class TenantDomainSetting
{
    public string Domain { get; set; }

    public string? TenantName { get; set; }

    public string? SiteName { get; set; }

    /// <summary>
    /// Becomes IsAccessible in the result. An inactive domain still returns its tenant and site
    /// names.
    /// </summary>
    public bool IsActive { get; set; }
}

public class TenantDomainResolver(IOptions<List<TenantDomainSetting>> tenantDomains) : ITenantDomainResolver, ITransientDependency
{
    public Task<TenantDomainResolveResultDto> ResolveAsync(string host, CancellationToken cancellationToken = default)
    {
        // Trims spaces and drops any port, so " host:8080 " becomes "host".
        var name = host.Trim().Split(':')[0];
        // Matching ignores case. An empty name matches nothing, and when domains repeat, the first
        // entry wins.
        var domain = tenantDomains.Value.FirstOrDefault(d => name.Length > 0 && string.Equals(d.Domain, name, StringComparison.OrdinalIgnoreCase));
        // With no match the default result is returned: IsAccessible is false and both names are
        // null.
        return Task.FromResult(domain == null
            ? new TenantDomainResolveResultDto()
            : new TenantDomainResolveResultDto { IsAccessible = domain.IsActive, TenantName = domain.TenantName, SiteName = domain.SiteName });
    }
}
