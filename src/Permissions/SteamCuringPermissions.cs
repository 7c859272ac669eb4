/*
 * Permission name constants, each built by appending a suffix to its parent. For example,
 * SteamCuringClient.Update is "SteamCuring.SteamCuringClient.Update".
 */
using Volo.Abp.Reflection;

namespace Zalvotia.Ics.SteamCuring.Permissions
{
    public class SteamCuringPermissions
    {
        public const string GroupName = "SteamCuring";

        /// <summary>
        /// Collects the values of the public constants in this class and in all its nested classes
        /// through reflection. A permission constant added to any nested class is therefore picked
        /// up here without any change to this method.
        /// </summary>
        public static string[] GetAll()
        {
            return ReflectionHelper.GetPublicConstantsRecursively(typeof(SteamCuringPermissions));
        }

        public class SteamCuringClient
        {
            public const string Default = GroupName + ".SteamCuringClient";
            public const string Update = Default + ".Update";
            public const string Create = Default + ".Create";
            public const string Delete = Default + ".Delete";
        }

        public class SteamCuringRecord
        {
            public const string Default = GroupName + ".SteamCuringRecord";
            public const string Update = Default + ".Update";
            public const string Create = Default + ".Create";
            public const string Delete = Default + ".Delete";
        }

        public class SteamCuringBeamManagement
        {
            public const string Default = GroupName + ".SteamCuringBeamManagement";
        }

        public class SteamCuringBeamRecord
        {
            public const string Default = GroupName + ".SteamCuringBeamRecord";
        }
    }
}
