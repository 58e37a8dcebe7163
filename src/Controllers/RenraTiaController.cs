/*
 * Abstract base for app controllers that makes RenraTiaResource the source of their localized
 * texts.
 */
using RenraTia.Localization;
using Volo.Abp.AspNetCore.Mvc;

namespace RenraTia.Controllers;

/* Inherit your controllers from this class.
 */
public abstract class RenraTiaController : AbpControllerBase
{
    protected RenraTiaController()
    {
        LocalizationResource = typeof(RenraTiaResource);
    }
}
