// Stand-in for Volo.Abp.Authorization, which is not served here.
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.Options;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Localization;
using Volo.Abp.Modularity;
using Volo.Abp.MultiTenancy;

namespace Volo.Abp.Authorization
{
    public class AbpAuthorizationModule : AbpModule
    {
    }

    // A defined permission, as a policy, requires a "scope" claim of its name.
    [Dependency(ReplaceServices = true)]
    [ExposeServices(typeof(IAuthorizationPolicyProvider))]
    public class AbpAuthorizationPolicyProvider(IOptions<AuthorizationOptions> options, PermissionDefinitionManager permissionDefinitionManager)
        : DefaultAuthorizationPolicyProvider(options), ITransientDependency
    {
        /// <summary>
        /// Real ABP instead gives a defined permission a PermissionRequirement checked against
        /// permission grants; this stub consults no grant store.
        /// </summary>
        public override Task<AuthorizationPolicy?> GetPolicyAsync(string policyName)
        {
            if (permissionDefinitionManager.GetOrNull(policyName) == null)
            {
                return base.GetPolicyAsync(policyName);
            }

            return Task.FromResult<AuthorizationPolicy?>(new AuthorizationPolicyBuilder().RequireClaim("scope", policyName).Build());
        }
    }
}

namespace Volo.Abp.Authorization.Permissions
{
    [ExposeServices(typeof(PermissionDefinitionProvider))]
    public abstract class PermissionDefinitionProvider : ITransientDependency
    {
        public abstract void Define(IPermissionDefinitionContext context);
    }

    public interface IPermissionDefinitionContext
    {
        PermissionGroupDefinition AddGroup(string name, LocalizableString? displayName = null);
    }

    public class PermissionGroupDefinition(string name, LocalizableString? displayName)
    {
        public string Name { get; } = name;
        public LocalizableString? DisplayName { get; } = displayName;
        public List<PermissionDefinition> Permissions { get; } = new();

        public PermissionDefinition AddPermission(string name, LocalizableString? displayName = null, MultiTenancySides multiTenancySide = MultiTenancySides.Both)
        {
            Permissions.Add(new PermissionDefinition(name, displayName, multiTenancySide, null));
            return Permissions.Last();
        }
    }

    public class PermissionDefinition(string name, LocalizableString? displayName, MultiTenancySides multiTenancySide, PermissionDefinition? parent)
    {
        public string Name { get; } = name;
        public LocalizableString? DisplayName { get; } = displayName;
        public MultiTenancySides MultiTenancySide { get; } = multiTenancySide;
        public PermissionDefinition? Parent { get; } = parent;
        public List<PermissionDefinition> Children { get; } = new();

        public PermissionDefinition AddChild(string name, LocalizableString? displayName = null, MultiTenancySides multiTenancySide = MultiTenancySides.Both)
        {
            Children.Add(new PermissionDefinition(name, displayName, multiTenancySide, this));
            return Children.Last();
        }
    }

    public class PermissionDefinitionManager : IPermissionDefinitionContext, ISingletonDependency
    {
        private readonly List<PermissionGroupDefinition> _groups = new();

        public PermissionDefinitionManager(IEnumerable<PermissionDefinitionProvider> providers)
        {
            foreach (var provider in providers)
            {
                provider.Define(this);
            }
        }

        /// <summary>
        /// Duplicate group names are accepted here, where ABP throws.
        /// </summary>
        public PermissionGroupDefinition AddGroup(string name, LocalizableString? displayName = null)
        {
            _groups.Add(new PermissionGroupDefinition(name, displayName));
            return _groups.Last();
        }

        public PermissionDefinition? GetOrNull(string name)
        {
            return Flatten(_groups.SelectMany(g => g.Permissions)).FirstOrDefault(p => p.Name == name);
        }

        private static IEnumerable<PermissionDefinition> Flatten(IEnumerable<PermissionDefinition> permissions)
        {
            return permissions.SelectMany(p => Flatten(p.Children).Prepend(p));
        }
    }
}
