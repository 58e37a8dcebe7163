/*
 * Dictionary types, filtered by code or name.
 */
using Microsoft.Extensions.Caching.Memory;
using RenraTia.EntityFrameworkCore;
using RenraTia.Shared;

namespace RenraTia.BasicConfiguration;

/// <summary>
/// SysDictTypeDto is both the item type and the list type, so the static with-navigation mapping in
/// CrudAppService is skipped and lists hold plain types.
/// </summary>
public class SysDictTypesAppService(RenraTiaDbContext db, IMemoryCache cache)
    : CrudAppService<SysDictType, SysDictTypeDto, SysDictTypeDto, GetSysDictTypesInput, SysDictTypeCreateDto, SysDictTypeUpdateDto, SysDictTypeExcelDownloadDto>(db, cache),
        ISysDictTypesAppService
{
    /// <summary>
    /// Remark is not searched. The same filter chooses the rows for export and for DeleteAllAsync,
    /// so a null FilterText there covers every type.
    /// </summary>
    protected override IQueryable<SysDictType> ApplyFilter(IQueryable<SysDictType> query, GetSysDictTypesInput input) => query
        .Where(e => input.FilterText == null || e.Code.Contains(input.FilterText) || e.Name.Contains(input.FilterText));
}
