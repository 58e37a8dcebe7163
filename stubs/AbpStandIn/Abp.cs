/*
 * Stand-in for the ABP types of Volo.Abp.Ddd.Application.Contracts, Volo.Abp.Ddd.Domain,
 * Volo.Abp.Authorization and Volo.Abp.Security that the RenraTia code uses.
 */
using System.Security.Claims;
using Volo.Abp.ExceptionHandling;

namespace Volo.Abp.Application.Dtos
{
    public class PagedResultDto<T>
    {
        public long TotalCount { get; set; }

        public IReadOnlyList<T> Items { get; set; } = [];
    }

    public class PagedAndSortedResultRequestDto
    {
        public int SkipCount { get; set; }

        public int MaxResultCount { get; set; } = 10;

        public string? Sorting { get; set; }
    }
}

namespace Volo.Abp.Domain.Entities
{
    public class EntityNotFoundException(string message) : AbpException(message), IHasHttpStatusCode
    {
        public int HttpStatusCode => 404;
    }
}

namespace Volo.Abp.Authorization
{
    public class AbpAuthorizationException(string message) : AbpException(message), IHasHttpStatusCode
    {
        /// <summary>
        /// This stub always gives 403; ABP's exception handling gives 401 instead when the user is
        /// not signed in.
        /// </summary>
        public int HttpStatusCode => 403;
    }
}

namespace Volo.Abp.Security.Claims
{
    public static class AbpClaimTypes
    {
        public const string UserId = ClaimTypes.NameIdentifier;
    }
}
