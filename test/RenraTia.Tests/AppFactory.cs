/*
 * Runs the real program on a database file of its own, with two tenant domains, and holds the
 * JSON helpers the tests share.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using RenraTia.EntityFrameworkCore;

namespace RenraTia.Tests;

/// <summary>
/// Every test in a class that takes this as a class fixture shares one factory and so one database,
/// so those tests see each other's rows.
/// </summary>
public class AppFactory : WebApplicationFactory<Program>
{
    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        // A new GUID for each factory names a fresh database file in the temp folder, so separate
        // test classes never share data.
        builder.UseSetting("ConnectionStrings:Default", $"Data Source={Path.GetTempPath()}renratia-{Guid.NewGuid():N}.db");
        // Entry 0 is an active domain with a site name; entry 1 is inactive and has no site name.
        builder.UseSetting("TenantDomains:0:Domain", "school.example.com");
        builder.UseSetting("TenantDomains:0:SiteName", "实验学校");
        builder.UseSetting("TenantDomains:0:IsActive", "true");
        builder.UseSetting("TenantDomains:1:Domain", "closed.example.com");
        builder.UseSetting("TenantDomains:1:IsActive", "false");
    }

    /// <summary>
    /// Runs the action on a context from a new scope, then saves, so rows the action adds are
    /// stored before the tests call the API.
    /// </summary>
    public async Task WithDbAsync(Func<RenraTiaDbContext, Task> action)
    {
        using var scope = Services.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<RenraTiaDbContext>();
        await action(db);
        await db.SaveChangesAsync();
    }
}

public static class HttpJson
{
    /// <summary>
    /// If the status is not a success, the test fails with the response body as its message.
    /// </summary>
    public static async Task<JsonElement> ReadJsonAsync(this Task<HttpResponseMessage> request)
    {
        var response = await request;
        Assert.True(response.IsSuccessStatusCode, await response.Content.ReadAsStringAsync());
        return await response.Content.ReadFromJsonAsync<JsonElement>();
    }

    public static Task<JsonElement> GetJsonAsync(this HttpClient client, string url) => client.GetAsync(url).ReadJsonAsync();

    public static Task<JsonElement> PostJsonAsync(this HttpClient client, string url, object body) =>
        client.PostAsJsonAsync(url, body).ReadJsonAsync();

    public static int Id(this JsonElement element) => element.GetProperty("id").GetInt32();
}
