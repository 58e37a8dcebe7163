/*
 * Tenant domain resolution, the default UI language and the message hub.
 */
using System.Text;
using Microsoft.AspNetCore.Http.Connections;
using Microsoft.AspNetCore.SignalR;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.IdentityModel.JsonWebTokens;
using Microsoft.IdentityModel.Tokens;
using RenraTia.HttpApi.Hubs;

namespace RenraTia.Tests;

public class HostTests(AppFactory factory) : IClassFixture<AppFactory>
{
    /// <summary>
    /// The first case shows that the host is trimmed, compared without case and stripped of its
    /// port; the inactive, unknown and empty hosts are all not accessible and have no site name.
    /// </summary>
    [Theory]
    [InlineData(" School.EXAMPLE.com:8080 ", true, "实验学校")]
    [InlineData("closed.example.com", false, null)]
    [InlineData("unknown.example.com", false, null)]
    [InlineData(null, false, null)]
    public async Task Resolves_a_host_from_the_tenant_domain_settings(string? host, bool accessible, string? siteName)
    {
        // A null host is sent as an empty value.
        var result = await factory.CreateClient().GetJsonAsync($"api/tenant-domain/resolve?host={Uri.EscapeDataString(host ?? "")}");

        Assert.Equal(accessible, result.GetProperty("isAccessible").GetBoolean());
        Assert.Equal(siteName, result.GetProperty("siteName").GetString());
    }

    [Theory]
    [InlineData(null, "zh-Hans")]
    [InlineData("en", "en")]
    public async Task Runs_in_zh_Hans_unless_the_request_asks_for_en(string? acceptLanguage, string expected)
    {
        // Each case uses a new client, so the header set here stays out of the other tests.
        var client = factory.CreateClient();
        client.DefaultRequestHeaders.AcceptLanguage.ParseAdd(acceptLanguage ?? "");

        // Any API response carries Content-Language, so a cheap endpoint serves here.
        var response = await client.GetAsync("api/tenant-domain/resolve?host=x");

        Assert.Equal(expected, Assert.Single(response.Content.Headers.ContentLanguage));
    }

    /// <summary>
    /// The token's only claim is sub with the value 42, so the message reaches the connection only
    /// if the server takes the user id from that claim.
    /// </summary>
    [Fact]
    public async Task A_message_sent_to_a_user_id_reaches_that_users_connection()
    {
        var received = new TaskCompletionSource<string>();
        await using var connection = Connect(SignedToken("42"));
        // TrySetResult lets a second message arrive without throwing.
        connection.On<string>(RenraTiaMessageHub.ReceiveMessageEvent, message => received.TrySetResult(message));
        await connection.StartAsync();

        await factory.Services.GetRequiredService<IHubContext<RenraTiaMessageHub>>()
            .Clients.User("42").SendAsync(RenraTiaMessageHub.ReceiveMessageEvent, "你好");

        // The ten-second limit makes the test fail rather than hang if the message never comes.
        Assert.Equal("你好", await received.Task.WaitAsync(TimeSpan.FromSeconds(10)));
    }

    [Fact]
    public async Task A_connection_without_a_token_is_refused()
    {
        await using var connection = Connect(null);

        // Without a token the negotiate request gets 401, which surfaces as an
        // HttpRequestException with that status code.
        var error = await Assert.ThrowsAsync<HttpRequestException>(() => connection.StartAsync());
        Assert.Equal(HttpStatusCode.Unauthorized, error.StatusCode);
    }

    /// <summary>
    /// Connects through the in-memory test server's handler, with long polling, which works over
    /// plain HTTP requests through that handler.
    /// </summary>
    private HubConnection Connect(string? token) => new HubConnectionBuilder()
        .WithUrl(new Uri(factory.Server.BaseAddress, "signalr-hubs/renra-tia-message"), options =>
        {
            options.HttpMessageHandlerFactory = _ => factory.Server.CreateHandler();
            options.Transports = HttpTransportType.LongPolling;
            options.AccessTokenProvider = () => Task.FromResult(token);
        })
        .Build();

    /// <summary>
    /// Signs with the same configured key and HMAC-SHA256, so the server accepts the token for one
    /// hour.
    /// </summary>
    private string SignedToken(string userId)
    {
        var key = factory.Services.GetRequiredService<IConfiguration>()["AuthServer:SigningKey"]!;
        return new JsonWebTokenHandler().CreateToken(new SecurityTokenDescriptor
        {
            Claims = new Dictionary<string, object> { ["sub"] = userId },
            Expires = DateTime.UtcNow.AddHours(1),
            SigningCredentials = new SigningCredentials(new SymmetricSecurityKey(Encoding.UTF8.GetBytes(key)), SecurityAlgorithms.HmacSha256)
        });
    }
}
