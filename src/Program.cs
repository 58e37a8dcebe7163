/*
 * Starts the RenraTia HTTP API: the ABP modules, request localization defaulting to the
 * DefaultLanguage setting, sign-in, the controllers and the message hub.
 */
using RenraTia;
using RenraTia.HttpApi.Hubs;
using Volo.Abp.Localization;
using Volo.Abp.Settings;

var builder = WebApplication.CreateBuilder(args);
var application = builder.Services.AddApplication<RenraTiaHttpApiHostModule>();
var app = builder.Build();
application.Initialize(app.Services);

var defaultLanguage = app.Services.GetRequiredService<SettingDefinitionManager>()
    .GetOrNull(LocalizationSettingNames.DefaultLanguage)!.DefaultValue!;
app.UseRequestLocalization(options =>
{
    options.SetDefaultCulture(defaultLanguage)
        .AddSupportedCultures(defaultLanguage, "en")
        .AddSupportedUICultures(defaultLanguage, "en");
    options.ApplyCurrentCultureToResponseHeaders = true;
});
app.UseAuthentication();
app.UseAuthorization();
app.MapControllers();
app.MapHub<RenraTiaMessageHub>(RenraTiaHttpApiHostModule.HubPathPrefix + "/renra-tia-message");
app.Run();
