/*
 * Resolves the tenant and site that a host name belongs to.
 */
namespace RenraTia.MultiTenancy;

public interface ITenantDomainResolver
{
    Task<TenantDomainResolveResultDto> ResolveAsync(string host, CancellationToken cancellationToken = default);
}

public class TenantDomainResolveResultDto
{
    public bool IsAccessible { get; set; }

    public string? TenantName { get; set; }

    public string? SiteName { get; set; }
}
