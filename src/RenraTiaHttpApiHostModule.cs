/*
 * The host module: the SQLite database (created at start), the memory cache, JWT bearer sign-in
 * (from the access_token query value too on SignalR hub paths), SignalR user ids and the
 * TenantDomains settings.
 */
using System.Text;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.AspNetCore.SignalR;
using Microsoft.EntityFrameworkCore;
using Microsoft.IdentityModel.Tokens;
using RenraTia.EntityFrameworkCore;
using RenraTia.HttpApi.Hubs;
using RenraTia.MultiTenancy;
using Volo.Abp;
using Volo.Abp.Modularity;

namespace RenraTia;

[DependsOn(typeof(RenraTiaHttpApiModule))]
public class RenraTiaHttpApiHostModule : AbpModule
{
    /// <summary>
    /// Program.cs maps the message hub under this prefix, and OnMessageReceived below reads query
    /// tokens only under it, so the two stay in step.
    /// </summary>
    public const string HubPathPrefix = "/signalr-hubs";

    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        var configuration = context.Services.GetConfiguration();
        // The connection string is read from the resolved IConfiguration each time a context is
        // built.
        context.Services.AddDbContext<RenraTiaDbContext>((services, options) =>
            options.UseSqlite(services.GetRequiredService<IConfiguration>().GetConnectionString("Default")));
        context.Services.AddMemoryCache();
        // JWT bearer becomes the default scheme that UseAuthentication in Program.cs runs.
        context.Services.AddAuthentication(JwtBearerDefaults.AuthenticationScheme).AddJwtBearer(options =>
        {
            // Issuer and audience are not checked. The signature is checked against a symmetric
            // key made from the UTF-8 bytes of AuthServer:SigningKey, and the library's default
            // lifetime check still applies.
            options.TokenValidationParameters = new TokenValidationParameters
            {
                ValidateIssuer = false,
                ValidateAudience = false,
                IssuerSigningKey = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(configuration["AuthServer:SigningKey"]!))
            };
            options.Events = new JwtBearerEvents
            {
                OnMessageReceived = messageContext =>
                {
                    // SignalR clients pass the token as the access_token query value on hub
                    // requests, where they can't always set headers. Other paths rely on the
                    // Authorization header alone.
                    if (messageContext.Request.Path.StartsWithSegments(HubPathPrefix))
                    {
                        // ??= keeps a token already taken from the header, and only falls back to
                        // the query value when there is none.
                        messageContext.Token ??= messageContext.Request.Query["access_token"];
                    }

                    return Task.CompletedTask;
                }
            };
        });
        context.Services.AddAuthorization();
        // SignalR takes connection user ids from RenraTiaUserIdProvider, one instance for the app.
        context.Services.AddSingleton<IUserIdProvider, RenraTiaUserIdProvider>();
        // Binds the list that TenantDomainResolver reads through IOptions.
        context.Services.Configure<List<TenantDomainSetting>>(configuration.GetSection("TenantDomains"));
    }

    public override void OnApplicationInitialization(ApplicationInitializationContext context)
    {
        // The DbContext is scoped, so startup needs its own scope; disposing the scope disposes
        // the context.
        using var scope = context.ServiceProvider.CreateScope();
        // EnsureCreated builds the database and tables only when the database is missing. It does
        // not change an existing schema, so new entities or columns won't reach an existing file.
        scope.ServiceProvider.GetRequiredService<RenraTiaDbContext>().Database.EnsureCreated();
    }
}
