/*
 * Stand-ins for the ABP modules the HTTP API module depends on: SignalR, and the user, role,
 * tenant, permission, setting, feature and account endpoints, which are not rebuilt.
 */
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.AspNetCore.Mvc;
using Volo.Abp.Modularity;

namespace Volo.Abp.AspNetCore.SignalR
{
    public class AbpAspNetCoreSignalRModule : AbpModule
    {
        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            context.Services.AddSignalR();
        }
    }
}

namespace Volo.Abp.PermissionManagement.HttpApi
{
    [DependsOn(typeof(AbpAspNetCoreMvcModule))]
    public class AbpPermissionManagementHttpApiModule : AbpModule;
}

namespace Volo.Abp.SettingManagement
{
    [DependsOn(typeof(AbpAspNetCoreMvcModule))]
    public class AbpSettingManagementHttpApiModule : AbpModule;
}

namespace Volo.Abp.Account
{
    [DependsOn(typeof(AbpAspNetCoreMvcModule))]
    public class AbpAccountHttpApiModule : AbpModule;
}

namespace Volo.Abp.Identity
{
    [DependsOn(typeof(AbpAspNetCoreMvcModule))]
    public class AbpIdentityHttpApiModule : AbpModule;
}

namespace Volo.Abp.TenantManagement
{
    [DependsOn(typeof(AbpAspNetCoreMvcModule))]
    public class AbpTenantManagementHttpApiModule : AbpModule;
}

namespace Volo.Abp.FeatureManagement
{
    [DependsOn(typeof(AbpAspNetCoreMvcModule))]
    public class AbpFeatureManagementHttpApiModule : AbpModule;
}
