/*
 * The application contracts module: it adds the app's localization resource, whose default
 * culture is zh-Hans.
 */
using RenraTia.Localization;
using Volo.Abp.Localization;
using Volo.Abp.Modularity;

namespace RenraTia;

[DependsOn(typeof(AbpLocalizationModule))]
public class RenraTiaApplicationContractsModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        Configure<AbpLocalizationOptions>(options =>
        {
            options.Resources.Add<RenraTiaResource>(DefaultLanguageSettingDefinitionProvider.DefaultUiCulture);
        });
    }
}
