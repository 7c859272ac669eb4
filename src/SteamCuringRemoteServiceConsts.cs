/*
 * Module name constants: "SteamCuring" as the remote service name and "steamCuring" as the module
 * name.
 */
namespace Zalvotia.Ics.SteamCuring
{
    public class SteamCuringRemoteServiceConsts
    {
        public const string RemoteServiceName = "SteamCuring";
        public const string ModuleName = "steamCuring";
    }
}
