/*
 * Stand-in for Volo.Abp.Settings and the localization parts of Volo.Abp.Localization: setting
 * definitions collected from every provider, and the localization resource options.
 */
using Volo.Abp.DependencyInjection;
using Volo.Abp.Localization;
using Volo.Abp.Modularity;

namespace Volo.Abp.Settings
{
    /// <summary>
    /// This stub keeps only a name and a default value; ABP's definition also carries a display
    /// name, client visibility, providers and encryption settings.
    /// </summary>
    public class SettingDefinition(string name, string? defaultValue = null)
    {
        public string Name { get; } = name;

        public string? DefaultValue { get; set; } = defaultValue;
    }

    public interface ISettingDefinitionContext
    {
        SettingDefinition? GetOrNull(string name);

        void Add(params SettingDefinition[] definitions);
    }

    [ExposeServices(typeof(SettingDefinitionProvider))]
    public abstract class SettingDefinitionProvider : ITransientDependency
    {
        public abstract void Define(ISettingDefinitionContext context);
    }

    /// <summary>
    /// Runs every provider once, in registration order, so a later module's provider sees and can
    /// change the definitions of earlier ones.
    /// </summary>
    public class SettingDefinitionManager : ISettingDefinitionContext, ISingletonDependency
    {
        private readonly Dictionary<string, SettingDefinition> _definitions = [];

        public SettingDefinitionManager(IEnumerable<SettingDefinitionProvider> providers)
        {
            foreach (var provider in providers)
            {
                provider.Define(this);
            }
        }

        public SettingDefinition? GetOrNull(string name) => _definitions.GetValueOrDefault(name);

        public void Add(params SettingDefinition[] definitions)
        {
            foreach (var definition in definitions)
            {
                _definitions[definition.Name] = definition;
            }
        }
    }
}

namespace Volo.Abp.Localization
{
    public class AbpLocalizationModule : AbpModule;

    public static class LocalizationSettingNames
    {
        public const string DefaultLanguage = "Abp.Localization.DefaultLanguage";
    }

    public class LocalizationSettingProvider : Settings.SettingDefinitionProvider
    {
        public override void Define(Settings.ISettingDefinitionContext context)
        {
            context.Add(new Settings.SettingDefinition(LocalizationSettingNames.DefaultLanguage, "en"));
        }
    }

    public class LocalizationResource(Type resourceType, string? defaultCultureName)
    {
        public Type ResourceType { get; } = resourceType;

        public string? DefaultCultureName { get; } = defaultCultureName;

        public List<Type> BaseResourceTypes { get; } = [];

        public LocalizationResource AddBaseTypes(params Type[] types)
        {
            BaseResourceTypes.AddRange(types);
            return this;
        }
    }

    public class LocalizationResourceDictionary : Dictionary<Type, LocalizationResource>
    {
        /// <summary>
        /// In this stub, adding the same type again silently replaces its entry, while ABP throws
        /// when a resource type is added twice.
        /// </summary>
        public LocalizationResource Add<TResource>(string? defaultCultureName = null) =>
            this[typeof(TResource)] = new LocalizationResource(typeof(TResource), defaultCultureName);

        public LocalizationResource Get<TResource>() =>
            this.GetValueOrDefault(typeof(TResource)) ?? throw new AbpException($"本地化资源 {typeof(TResource).FullName} 未添加");
    }

    public class AbpLocalizationOptions
    {
        public LocalizationResourceDictionary Resources { get; } = new();
    }
}

namespace Localization.Resources.AbpUi
{
    public class AbpUiResource
    {
    }
}
