/*
 * Registers the steam curing permission tree with ABP, using the names from
 * SteamCuringPermissions. The client and record permissions each get create, update and delete
 * children. Beam record and beam management are single permissions with no children. Every
 * permission is registered for MultiTenancySides.Both, so both host and tenants can be granted it.
 */
using Zalvotia.Ics.SteamCuring.Localization;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.Localization;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.SteamCuring.Permissions
{
    public class SteamCuringPermissionDefinitionProvider : PermissionDefinitionProvider
    {
        public override void Define(IPermissionDefinitionContext context)
        {
            var steamCuringGroup = context.AddGroup(SteamCuringPermissions.GroupName, L("Permission:SteamCuring"));

            // A child permission can only be granted together with its parent. For example,
            // SteamCuringClient.Create is effective only alongside SteamCuringClient.Default.
            var steamCuringClient = steamCuringGroup.AddPermission(SteamCuringPermissions.SteamCuringClient.Default, L("Permission:SteamCuringClient"), MultiTenancySides.Both);
            steamCuringClient.AddChild(SteamCuringPermissions.SteamCuringClient.Create, L("Permission:Create"), MultiTenancySides.Both);
            steamCuringClient.AddChild(SteamCuringPermissions.SteamCuringClient.Update, L("Permission:Update"), MultiTenancySides.Both);
            steamCuringClient.AddChild(SteamCuringPermissions.SteamCuringClient.Delete, L("Permission:Delete"), MultiTenancySides.Both);

            // This permission has no children, so this one name covers all access to beam records.
            steamCuringGroup.AddPermission(SteamCuringPermissions.SteamCuringBeamRecord.Default, L("Permission:SteamCuringBeamRecord"), MultiTenancySides.Both);

            var steamCuringRecord = steamCuringGroup.AddPermission(SteamCuringPermissions.SteamCuringRecord.Default, L("Permission:SteamCuringRecord"), MultiTenancySides.Both);
            steamCuringRecord.AddChild(SteamCuringPermissions.SteamCuringRecord.Create, L("Permission:Create"), MultiTenancySides.Both);
            steamCuringRecord.AddChild(SteamCuringPermissions.SteamCuringRecord.Update, L("Permission:Update"), MultiTenancySides.Both);
            steamCuringRecord.AddChild(SteamCuringPermissions.SteamCuringRecord.Delete, L("Permission:Delete"), MultiTenancySides.Both);

            steamCuringGroup.AddPermission(SteamCuringPermissions.SteamCuringBeamManagement.Default, L("Permission:SteamCuringBeamManagement"), MultiTenancySides.Both);
        }

        /// <summary>
        /// Wraps a key as a localizable string against SteamCuringResource. The children of both
        /// client and record reuse the same "Permission:Create", "Permission:Update" and
        /// "Permission:Delete" keys.
        /// </summary>
        private static LocalizableString L(string name)
        {
            return LocalizableString.Create<SteamCuringResource>(name);
        }
    }
}
