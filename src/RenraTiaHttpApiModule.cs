/*
 * Registers the HTTP API module after the ABP modules it depends on, including SignalR. While
 * services are configured, it makes the app's own localization resource inherit the ABP UI
 * resource, so any key the app resource does not define is looked up among the shared UI texts.
 */
using RenraTia.Localization;
using Microsoft.Extensions.Localization;
using Volo.Abp.Account;
using Volo.Abp.AspNetCore.SignalR;
using Volo.Abp.FeatureManagement;
using Volo.Abp.Identity;
using Volo.Abp.Modularity;
using Volo.Abp.PermissionManagement.HttpApi;
using Volo.Abp.SettingManagement;
using Volo.Abp.TenantManagement;
using Volo.Abp.Localization;

namespace RenraTia;
[DependsOn(
    typeof(RenraTiaApplicationContractsModule), 
    typeof(AbpPermissionManagementHttpApiModule),
    typeof(AbpSettingManagementHttpApiModule),
    typeof(AbpAccountHttpApiModule),
    typeof(AbpIdentityHttpApiModule),
    typeof(AbpTenantManagementHttpApiModule),
    typeof(AbpFeatureManagementHttpApiModule),
    typeof(AbpAspNetCoreSignalRModule)
    )]
public class RenraTiaHttpApiModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        ConfigureLocalization();
    }

    private void ConfigureLocalization()
    {
        Configure<AbpLocalizationOptions>(options =>
        {
            // The global:: prefix is needed because inside namespace RenraTia a bare Localization
            // would resolve to RenraTia.Localization rather than the ABP UI namespace.
            options.Resources
                .Get<RenraTiaResource>()
                .AddBaseTypes(
                    typeof(global::Localization.Resources.AbpUi.AbpUiResource)
                );
        });
    }
}
