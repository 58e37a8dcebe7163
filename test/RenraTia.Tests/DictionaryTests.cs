/*
 * Dictionary types and data over HTTP, and the Excel export behind a download token that every
 * entity shares.
 */
using MiniExcelLibs;

namespace RenraTia.Tests;

public class DictionaryTests(AppFactory factory) : IClassFixture<AppFactory>
{
    private const string Types = "api/app/sys-dict-types";
    private const string Datas = "api/app/sys-dict-datas";
    private readonly HttpClient _client = factory.CreateClient();

    [Fact]
    public async Task Types_are_created_read_updated_and_listed_with_filter_sorting_and_paging()
    {
        // The test keeps the first id so that it can update and read that type again.
        var id = (await _client.PostJsonAsync(Types, new { code = "gender", name = "性别" })).Id();
        await _client.PostJsonAsync(Types, new { code = "grade", name = "年级", remark = "学段" });
        await _client.PutAsJsonAsync($"{Types}/{id}", new { code = "gender", name = "性别类型" }).ReadJsonAsync();

        Assert.Equal("性别类型", (await _client.GetJsonAsync($"{Types}/{id}")).GetProperty("name").GetString());
        // Sorted by code descending, "grade" comes before "gender", so skipping 1 and taking 1
        // leaves "gender"; totalCount counts every match, not just the page.
        var page = await _client.GetJsonAsync($"{Types}?filterText=g&sorting=code%20desc&skipCount=1&maxResultCount=1");
        Assert.Equal(2, page.GetProperty("totalCount").GetInt32());
        Assert.Equal("gender", Assert.Single(page.GetProperty("items").EnumerateArray()).GetProperty("code").GetString());
    }

    [Fact]
    public async Task Types_are_deleted_by_id_by_ids_and_by_filter()
    {
        var ids = new List<int>();
        // All the codes start with "rm", so the final list with filterText "rm" shows what each
        // delete removed.
        foreach (var code in new[] { "rm1", "rm2", "rm3", "rm-all-a", "rm-all-b", "rm-keep" })
        {
            ids.Add((await _client.PostJsonAsync(Types, new { code, name = code })).Id());
        }

        await _client.DeleteAsync($"{Types}/{ids[0]}");
        // The ids travel as a repeated query parameter, one sysdicttypeIds for each id.
        await _client.DeleteAsync($"{Types}?sysdicttypeIds={ids[1]}&sysdicttypeIds={ids[2]}");
        // The "all" route deletes every match of the filter, here "rm-all-a" and "rm-all-b", and
        // leaves "rm-keep".
        await _client.DeleteAsync($"{Types}/all?filterText=rm-all");

        // A maxResultCount of 100 stays above the default page size, so no match is cut off.
        var left = await _client.GetJsonAsync($"{Types}?filterText=rm&maxResultCount=100");
        Assert.Equal(["rm-keep"], left.GetProperty("items").EnumerateArray().Select(t => t.GetProperty("code").GetString()));
        // A deleted id gives 404 both when it is read and when it is deleted again.
        Assert.Equal(HttpStatusCode.NotFound, (await _client.GetAsync($"{Types}/{ids[0]}")).StatusCode);
        Assert.Equal(HttpStatusCode.NotFound, (await _client.DeleteAsync($"{Types}/{ids[0]}")).StatusCode);
    }

    [Fact]
    public async Task A_type_without_a_name_is_refused()
    {
        // Sent with PostAsJsonAsync instead of PostJsonAsync, because PostJsonAsync would fail the
        // test on the 400.
        var response = await _client.PostAsJsonAsync(Types, new { code = "empty", name = "" });

        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        // The error message names the invalid field, so it contains "Name".
        Assert.Contains("Name", (await response.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("error").GetProperty("message").GetString());
    }

    [Fact]
    public async Task Data_are_listed_with_their_type_and_types_are_looked_up_by_name()
    {
        var typeId = (await _client.PostJsonAsync(Types, new { code = "stage", name = "学段" })).Id();
        var dataId = (await _client.PostJsonAsync(Datas, new { sysDictTypeId = typeId, label = "小学", value = "primary", sort = 1 })).Id();

        // Each list row holds two objects, sysDictData and sysDictType, rather than flat fields.
        var row = Assert.Single((await _client.GetJsonAsync($"{Datas}?sysDictTypeId={typeId}")).GetProperty("items").EnumerateArray());
        Assert.Equal("学段", row.GetProperty("sysDictType").GetProperty("name").GetString());
        Assert.Equal(dataId, row.GetProperty("sysDictData").Id());
        // The name is escaped because it holds non-ASCII characters.
        var lookup = await _client.GetJsonAsync($"{Datas}/sys-dict-type-lookup?filter={Uri.EscapeDataString("学段")}");
        Assert.Equal(typeId, Assert.Single(lookup.GetProperty("items").EnumerateArray()).Id());
    }

    [Fact]
    public async Task Export_needs_a_download_token_and_holds_the_matching_rows()
    {
        await _client.PostJsonAsync(Types, new { code = "export-me", name = "导出" });
        // A token must be fetched first and passed as downloadToken, or the export is refused.
        var token = (await _client.GetJsonAsync($"{Types}/download-token")).GetProperty("token").GetString();

        var file = await _client.GetAsync($"{Types}/as-excel-file?downloadToken={token}&filterText=export-me");
        // MiniExcel reads the first row as headers, so each row is a dictionary keyed by column
        // name, such as "Name".
        var rows = (await file.Content.ReadAsStreamAsync()).Query(useHeaderRow: true).Cast<IDictionary<string, object>>();
        Assert.Equal("导出", Assert.Single(rows)["Name"]);
        // A token that was never issued gives 403.
        Assert.Equal(HttpStatusCode.Forbidden, (await _client.GetAsync($"{Types}/as-excel-file?downloadToken=wrong")).StatusCode);
    }
}
