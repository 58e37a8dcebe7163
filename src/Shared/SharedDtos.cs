/*
 * Data transfer objects shared by the application services: lookups, download tokens and files.
 */
using Volo.Abp.Application.Dtos;

namespace RenraTia.Shared;

/// <summary>
/// LookupAsync fills Id and DisplayName from an entity's Id and Name.
/// </summary>
public class LookupDto<TKey>
{
    public TKey Id { get; set; }

    public string DisplayName { get; set; }
}

/// <summary>
/// Filter matches Name by substring and null keeps all. LookupAsync uses the paging values but not
/// Sorting.
/// </summary>
public class LookupRequestDto : PagedAndSortedResultRequestDto
{
    public string? Filter { get; set; }
}

public class DownloadTokenResultDto
{
    public string Token { get; set; }
}

/// <summary>
/// CrudAppService requires export inputs to implement this so that CheckDownloadToken can read the
/// token.
/// </summary>
public interface IHasDownloadToken
{
    string? DownloadToken { get; }
}

public class GetFileInput : IHasDownloadToken
{
    public string? DownloadToken { get; set; }

    public Guid FileId { get; set; }
}

/// <summary>
/// Returned after an upload. Mapster fills it by name from AppFile and leaves the content bytes
/// out.
/// </summary>
public class AppFileDescriptorDto
{
    public Guid Id { get; set; }

    public string Name { get; set; }

    public string MimeType { get; set; }
}
