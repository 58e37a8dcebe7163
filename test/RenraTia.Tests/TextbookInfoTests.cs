/*
 * Publishing houses, subjects, textbooks, volumes and units over HTTP, with files and cover images.
 */
using System.Net.Http.Headers;

namespace RenraTia.Tests;

public class TextbookInfoTests(AppFactory factory) : IClassFixture<AppFactory>
{
    /// <summary>
    /// Relative prefix for every route; the factory-created client supplies the base address.
    /// </summary>
    private const string Api = "api/app/";
    /// <summary>
    /// The AppFactory fixture is shared by all tests in this class, so data one test creates stays
    /// visible to the others; each test therefore checks only rows it created itself, or uses
    /// Contains rather than exact counts.
    /// </summary>
    private readonly HttpClient _client = factory.CreateClient();

    [Fact]
    public async Task Publishing_houses_are_looked_up_by_name()
    {
        var id = (await _client.PostJsonAsync(Api + "publishing-houses", new { name = "北京师范大学出版社" })).Id();
        // This second name lacks the filter text. Houses made by CreateTextbookAsync are a subject
        // name plus a fixed suffix, and none of the subjects used here contains that text either,
        // so the lookup should match only the first house.
        await _client.PostJsonAsync(Api + "publishing-houses", new { name = "江苏凤凰出版社" });

        // EscapeDataString percent-encodes the non-ASCII filter as UTF-8 so it survives the query
        // string.
        var lookup = await _client.GetJsonAsync(Api + $"publishing-houses/lookup?filter={Uri.EscapeDataString("师范")}");

        var item = Assert.Single(lookup.GetProperty("items").EnumerateArray());
        // Comparing a tuple checks the id and the display name in one assertion.
        Assert.Equal((id, "北京师范大学出版社"), (item.Id(), item.GetProperty("displayName").GetString()));
    }

    [Fact]
    public async Task Subjects_are_created_updated_deleted_and_need_a_name()
    {
        var id = (await _client.PostJsonAsync(Api + "subjects", new { name = "数学" })).Id();
        await _client.PutAsJsonAsync(Api + $"subjects/{id}", new { name = "高等数学" }).ReadJsonAsync();
        Assert.Equal("高等数学", (await _client.GetJsonAsync(Api + $"subjects/{id}")).GetProperty("name").GetString());

        // The raw PostAsJsonAsync is used here so the status code can be inspected; an empty name
        // must be rejected with 400.
        Assert.Equal(HttpStatusCode.BadRequest, (await _client.PostAsJsonAsync(Api + "subjects", new { name = "" })).StatusCode);
        await _client.DeleteAsync(Api + $"subjects/{id}");
        // The delete response is not checked; this GET returning 404 is what proves the subject is
        // gone.
        Assert.Equal(HttpStatusCode.NotFound, (await _client.GetAsync(Api + $"subjects/{id}")).StatusCode);
    }

    [Fact]
    public async Task Textbooks_come_with_their_subject_and_publishing_house_and_look_both_up()
    {
        // A null coverImageId creates the textbook without a cover.
        var (subjectId, houseId, textbookId) = await CreateTextbookAsync("语文", null);

        var textbook = await _client.GetJsonAsync(Api + $"textbooks/with-navigation-properties/{textbookId}");
        Assert.Equal("语文", textbook.GetProperty("subject").GetProperty("name").GetString());
        Assert.Equal(houseId, textbook.GetProperty("publishingHouse").Id());
        Assert.Equal(textbookId, textbook.GetProperty("textbook").Id());
        // The lookups ask for up to 100 items and use Contains because the shared app also holds
        // subjects and houses from other tests.
        Assert.Contains((await _client.GetJsonAsync(Api + "textbooks/subject-lookup?maxResultCount=100")).GetProperty("items").EnumerateArray(), s => s.Id() == subjectId);
        Assert.Contains((await _client.GetJsonAsync(Api + "textbooks/publishing-house-lookup?maxResultCount=100")).GetProperty("items").EnumerateArray(), h => h.Id() == houseId);
    }

    [Fact]
    public async Task Volumes_and_batches_of_units_are_listed_with_their_navigation()
    {
        var (subjectId, _, textbookId) = await CreateTextbookAsync("英语", null);
        var volumeId = (await _client.PostJsonAsync(Api + "volumes", new { name = "上册", textbookId, subjectId })).Id();
        // The indexed Select overload gives the units sort values 0 and 1.
        var items = new[] { "第1单元", "第2单元" }.Select((name, sort) => new { name, sort, volumeId, textbookId, subjectId });

        var created = await _client.PostJsonAsync(Api + "units/batch", new { items });

        // The batch endpoint answers with a bare JSON number, the count of units created, here 2.
        Assert.Equal(2, created.GetInt32());
        // Single holds because the textbook was created in this test, so only the one volume
        // belongs to it.
        var volume = Assert.Single((await _client.GetJsonAsync(Api + $"volumes?textbookId={textbookId}")).GetProperty("items").EnumerateArray());
        Assert.Equal("英语", volume.GetProperty("subject").GetProperty("name").GetString());
        var units = (await _client.GetJsonAsync(Api + $"units?volumeId={volumeId}&sorting=name")).GetProperty("items").EnumerateArray().ToList();
        // Both names differ only in their digit, so sorting by name yields them in creation order.
        Assert.Equal(["第1单元", "第2单元"], units.Select(u => u.GetProperty("unit").GetProperty("name").GetString()));
        Assert.All(units, u => Assert.Equal("上册", u.GetProperty("volume").GetProperty("name").GetString()));
    }

    [Fact]
    public async Task An_uploaded_cover_is_served_back_and_its_file_needs_a_download_token()
    {
        var bytes = new byte[] { 0x89, 0x50, 0x4E, 0x47, 1, 2, 3 };
        // The part is sent as field "input" with a file name and an image/png content type, which
        // the cover endpoint later returns.
        var upload = new MultipartFormDataContent { { new ByteArrayContent(bytes) { Headers = { ContentType = new MediaTypeHeaderValue("image/png") } }, "input", "cover.png" } };
        var file = await _client.PostAsync(Api + "textbooks/upload-file", upload).ReadJsonAsync();
        // File ids come back as strings, unlike the integer ids read by Id().
        var fileId = file.GetProperty("id").GetString();
        var (_, _, textbookId) = await CreateTextbookAsync("美术", fileId);
        // The textbook without a cover provides the 404 case below.
        var (_, _, withoutCover) = await CreateTextbookAsync("音乐", null);

        var cover = await _client.GetAsync(Api + $"textbooks/cover-image/{textbookId}");
        Assert.Equal("image/png", cover.Content.Headers.ContentType?.MediaType);
        Assert.Equal(bytes, await cover.Content.ReadAsByteArrayAsync());
        var token = (await _client.GetJsonAsync(Api + "textbooks/download-token")).GetProperty("token").GetString();
        Assert.Equal(bytes, await _client.GetByteArrayAsync(Api + $"textbooks/file?downloadToken={token}&fileId={fileId}"));
        // A wrong token is refused with 403 even though the fileId is valid.
        Assert.Equal(HttpStatusCode.Forbidden, (await _client.GetAsync(Api + $"textbooks/file?downloadToken=wrong&fileId={fileId}")).StatusCode);
        Assert.Equal(HttpStatusCode.NotFound, (await _client.GetAsync(Api + $"textbooks/cover-image/{withoutCover}")).StatusCode);
    }

    /// <summary>
    /// Each call creates a fresh subject, a house named after the subject plus a fixed suffix, and
    /// a textbook linked to both, returning all three ids.
    /// </summary>
    private async Task<(int SubjectId, int HouseId, int TextbookId)> CreateTextbookAsync(string subject, string? coverImageId)
    {
        var subjectId = (await _client.PostJsonAsync(Api + "subjects", new { name = subject })).Id();
        var houseId = (await _client.PostJsonAsync(Api + "publishing-houses", new { name = subject + "出版社" })).Id();
        var textbook = new { name = subject + "教材", subjectId, publishingHouseId = houseId, coverImageId };
        return (subjectId, houseId, (await _client.PostJsonAsync(Api + "textbooks", textbook)).Id());
    }
}
