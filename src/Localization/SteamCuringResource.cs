/*
 * An empty class; nothing here beyond its type.
 */
namespace Zalvotia.Ics.SteamCuring.Localization
{
    public class SteamCuringResource
    {

    }
}
