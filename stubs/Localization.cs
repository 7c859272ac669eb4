// Stand-in for Volo.Abp.Localization and Volo.Abp.MultiTenancy, which are not served here.

namespace Volo.Abp.Localization
{
    /// <summary>
    /// Holds only the type and name; ABP's version can also localize itself.
    /// </summary>
    public class LocalizableString(Type resourceType, string name)
    {
        public Type ResourceType { get; } = resourceType;
        public string Name { get; } = name;

        public static LocalizableString Create<TResource>(string name)
        {
            return new LocalizableString(typeof(TResource), name);
        }
    }
}

namespace Volo.Abp.MultiTenancy
{
    [Flags]
    public enum MultiTenancySides : byte
    {
        Tenant = 1,
        Host = 2,
        Both = Tenant | Host
    }
}
