/*
 * The app's own localization resource.
 */
namespace RenraTia.Localization;

public class RenraTiaResource
{
}
