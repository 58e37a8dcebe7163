/*
 * The common application service of one entity kept in RenraTiaDbContext: paged and sorted list,
 * get, create, update, deletes, download tokens, the Excel export behind them, and lookups.
 */
using System.Linq.Dynamic.Core;
using Mapster;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Caching.Memory;
using MiniExcelLibs;
using RenraTia.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Authorization;
using Volo.Abp.Content;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Entities;

namespace RenraTia.Shared;

/// <summary>
/// Subclasses supply only ApplyFilter, and the rest works on any TEntity with an int property named
/// "Id", read by name through EF.Property or FindAsync. TListItemDto is either TDto or a
/// with-navigation DTO, and TExcelDownloadDto extends the list input so that export filters the
/// same way.
/// </summary>
public abstract class CrudAppService<TEntity, TDto, TListItemDto, TGetListInput, TCreateDto, TUpdateDto, TExcelDownloadDto>(
    RenraTiaDbContext db, IMemoryCache cache)
    : ICrudAppService<TDto, TListItemDto, TGetListInput, TCreateDto, TUpdateDto, TExcelDownloadDto>, ITransientDependency
    where TEntity : class
    where TGetListInput : PagedAndSortedResultRequestDto
    where TExcelDownloadDto : TGetListInput, IHasDownloadToken
{
    /// <summary>
    /// Exposed so subclasses such as FileCrudAppService can reach other sets.
    /// </summary>
    protected RenraTiaDbContext Db { get; } = db;

    /// <summary>
    /// Runs once per closed generic type. For SysDictData, it maps the DTO member named
    /// "SysDictData" from the whole entity, and the other members map by name from the included
    /// navigations.
    /// </summary>
    static CrudAppService()
    {
        // A with-navigation-properties DTO holds the entity itself under the entity's name.
        if (typeof(TListItemDto) != typeof(TDto))
        {
            TypeAdapterConfig<TEntity, TListItemDto>.NewConfig().Map(typeof(TEntity).Name, (TEntity entity) => entity);
        }
    }

    /// <summary>
    /// The list, the Excel export and DeleteAllAsync all use this filter, so a filter that keeps
    /// everything on empty input also deletes everything there.
    /// </summary>
    protected abstract IQueryable<TEntity> ApplyFilter(IQueryable<TEntity> query, TGetListInput input);

    public virtual async Task<PagedResultDto<TListItemDto>> GetListAsync(TGetListInput input)
    {
        // Includes all navigations first so that with-navigation DTOs can map them.
        var query = ApplyFilter(WithNavigationProperties(), input);
        // Sorting is a Dynamic LINQ string such as "Label desc", and a blank value falls back to
        // Id so paging stays stable. With SkipCount 20 and MaxResultCount 10, rows 21 to 30 are
        // returned.
        var items = await query
            .OrderBy(string.IsNullOrWhiteSpace(input.Sorting) ? "Id" : input.Sorting)
            .Skip(input.SkipCount).Take(input.MaxResultCount).ToListAsync();
        // A second query counts the filtered rows without paging.
        return new PagedResultDto<TListItemDto> { TotalCount = await query.CountAsync(), Items = items.Adapt<List<TListItemDto>>() };
    }

    public virtual async Task<TListItemDto> GetWithNavigationPropertiesAsync(int id)
    {
        // Compares the "Id" property by name because TEntity has no known Id member. An unknown id
        // throws EntityNotFoundException.
        var entity = await WithNavigationProperties().FirstOrDefaultAsync(e => EF.Property<int>(e, "Id") == id);
        return (entity ?? throw NotFound(id)).Adapt<TListItemDto>();
    }

    /// <summary>
    /// FindAsync throws EntityNotFoundException for an unknown id.
    /// </summary>
    public virtual async Task<TDto> GetAsync(int id) => (await FindAsync(id)).Adapt<TDto>();

    public virtual async Task<TDto> CreateAsync(TCreateDto input)
    {
        // Mapster builds a new entity from the DTO, and the key stays at its default until it is
        // saved.
        var entity = input.Adapt<TEntity>()!;
        Db.Add(entity);
        await Db.SaveChangesAsync();
        // The DTO is mapped after SaveChangesAsync, so it carries the key the database assigned.
        return entity.Adapt<TDto>();
    }

    public virtual async Task<TDto> UpdateAsync(int id, TUpdateDto input)
    {
        // Adapt copies the DTO's fields onto the tracked entity, and change tracking then saves
        // what changed.
        var entity = input.Adapt(await FindAsync(id));
        await Db.SaveChangesAsync();
        return entity.Adapt<TDto>();
    }

    public virtual async Task DeleteAsync(int id)
    {
        // Loading first makes an unknown id throw not found instead of silently deleting nothing.
        Db.Remove(await FindAsync(id));
        await Db.SaveChangesAsync();
    }

    /// <summary>
    /// Runs as one delete statement without loading or tracking. Ids that don't exist are ignored,
    /// and an empty list deletes nothing.
    /// </summary>
    public virtual Task DeleteByIdsAsync(List<int> ids) =>
        Db.Set<TEntity>().Where(e => ids.Contains(EF.Property<int>(e, "Id"))).ExecuteDeleteAsync();

    /// <summary>
    /// No paging applies, so every row the filter keeps is deleted.
    /// </summary>
    public virtual Task DeleteAllAsync(TGetListInput input) => ApplyFilter(Db.Set<TEntity>(), input).ExecuteDeleteAsync();

    public virtual async Task<IRemoteStreamContent> GetListAsExcelFileAsync(TExcelDownloadDto input)
    {
        // The token is checked before the query, so an invalid token reads nothing.
        CheckDownloadToken(input.DownloadToken);
        // Exports every filtered row, unpaged, as plain DTOs without navigations.
        var rows = (await ApplyFilter(Db.Set<TEntity>(), input).ToListAsync()).Adapt<List<TDto>>();
        var stream = new MemoryStream();
        await stream.SaveAsAsync(rows);
        // Rewinds after writing so the response is read from the start.
        stream.Position = 0;
        // The file name is the entity name plus "s.xlsx"; SysDictData gives "SysDictDatas.xlsx".
        return new RemoteStreamContent(stream, typeof(TEntity).Name + "s.xlsx",
            "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet");
    }

    public virtual Task<DownloadTokenResultDto> GetDownloadTokenAsync()
    {
        // 32 hex digits with no dashes.
        var token = Guid.NewGuid().ToString("N");
        // The token lives for 5 minutes in this process's memory cache. It isn't removed when
        // used, so it serves any export or file download until it expires.
        cache.Set(token, true, TimeSpan.FromMinutes(5));
        return Task.FromResult(new DownloadTokenResultDto { Token = token });
    }

    protected void CheckDownloadToken(string? token)
    {
        // A null, unknown or expired token is refused with an authorization exception.
        if (token == null || !cache.TryGetValue(token, out _))
        {
            throw new AbpAuthorizationException("下载令牌无效或已过期");
        }
    }

    /// <summary>
    /// Pages the ids and names of T, filtered by name.
    /// </summary>
    protected async Task<PagedResultDto<LookupDto<int>>> LookupAsync<T>(LookupRequestDto input) where T : class
    {
        // T needs a string "Name" and an int "Id", both read by name. A null Filter keeps every
        // row, and input.Sorting is ignored because rows are always ordered by Id.
        var query = Db.Set<T>().Where(e => input.Filter == null || EF.Property<string>(e, "Name").Contains(input.Filter));
        var items = await query.OrderBy(e => EF.Property<int>(e, "Id")).Skip(input.SkipCount).Take(input.MaxResultCount)
            .Select(e => new LookupDto<int> { Id = EF.Property<int>(e, "Id"), DisplayName = EF.Property<string>(e, "Name") })
            .ToListAsync();
        return new PagedResultDto<LookupDto<int>> { TotalCount = await query.CountAsync(), Items = items };
    }

    protected async Task<TEntity> FindAsync(int id) => await Db.Set<TEntity>().FindAsync(id) ?? throw NotFound(id);

    /// <summary>
    /// The message is built from the entity type name and the id.
    /// </summary>
    private static EntityNotFoundException NotFound(int id) => new($"{typeof(TEntity).Name} {id} 不存在");

    /// <summary>
    /// Navigations come from the EF model, so every navigation of TEntity is included, one level
    /// deep.
    /// </summary>
    private IQueryable<TEntity> WithNavigationProperties()
    {
        IQueryable<TEntity> query = Db.Set<TEntity>();
        foreach (var navigation in Db.Model.FindEntityType(typeof(TEntity))!.GetNavigations())
        {
            query = query.Include(navigation.Name);
        }

        return query;
    }
}
