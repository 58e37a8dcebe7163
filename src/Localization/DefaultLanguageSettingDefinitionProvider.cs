/*
 * Makes zh-Hans the fallback UI language by editing the language setting definition that already
 * exists. Because only DefaultValue changes, any value stored for a tenant or user still takes
 * precedence over it.
 */
using Volo.Abp.Localization;
using Volo.Abp.Settings;

namespace RenraTia.Localization;

/// <summary>
/// 声明 Abp.Localization.DefaultLanguage 设置的默认值（zh-Hans）。
/// 该设置已定义时直接改 DefaultValue。
/// </summary>
public class DefaultLanguageSettingDefinitionProvider : SettingDefinitionProvider
{
    public const string DefaultUiCulture = "zh-Hans";

    public override void Define(ISettingDefinitionContext context)
    {
        var languageSetting = context.GetOrNull(LocalizationSettingNames.DefaultLanguage);

        if (languageSetting != null)
        {
            languageSetting.DefaultValue = DefaultUiCulture;
        }
    }
}
