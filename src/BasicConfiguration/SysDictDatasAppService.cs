/*
 * Dictionary data entries, filtered by label or value and by dictionary type.
 */
using Microsoft.Extensions.Caching.Memory;
using RenraTia.EntityFrameworkCore;
using RenraTia.Shared;
using Volo.Abp.Application.Dtos;

namespace RenraTia.BasicConfiguration;

/// <summary>
/// The list item type is the with-navigation DTO, so list rows and GetWithNavigationPropertiesAsync
/// carry the entry's SysDictType as well.
/// </summary>
public class SysDictDatasAppService(RenraTiaDbContext db, IMemoryCache cache)
    : CrudAppService<SysDictData, SysDictDataDto, SysDictDataWithNavigationPropertiesDto, GetSysDictDatasInput, SysDictDataCreateDto, SysDictDataUpdateDto, SysDictDataExcelDownloadDto>(db, cache),
        ISysDictDatasAppService
{
    /// <summary>
    /// ApplyFilter also drives the Excel export and DeleteAllAsync, so an input with both filters
    /// null matches every entry there too. For example, FilterText "a" with SysDictTypeId 3 keeps
    /// entries of type 3 whose Label or Value contains "a".
    /// </summary>
    protected override IQueryable<SysDictData> ApplyFilter(IQueryable<SysDictData> query, GetSysDictDatasInput input) => query
        .Where(e => input.FilterText == null || e.Label.Contains(input.FilterText) || e.Value.Contains(input.FilterText))
        .Where(e => input.SysDictTypeId == null || e.SysDictTypeId == input.SysDictTypeId);

    /// <summary>
    /// Pages dictionary types for a picker, filtered by Name and ordered by Id. LookupAsync reads
    /// Id and Name by property name, and SysDictType has both.
    /// </summary>
    public Task<PagedResultDto<LookupDto<int>>> GetSysDictTypeLookupAsync(LookupRequestDto input) => LookupAsync<SysDictType>(input);
}
