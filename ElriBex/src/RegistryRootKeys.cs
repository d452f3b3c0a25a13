namespace ElriBex
{
    /// <summary>
    /// Contains possible values for registry root keys.
    /// https://learn.microsoft.com/en-us/dotnet/api/microsoft.win32.registryhive?view=net-8.0
    /// </summary>
    public enum RegistryRootKeys
    {
        UNKNONWN,
        HKEY_CLASSES_ROOT,
        HKEY_CURRENT_USER,
        HKEY_LOCAL_MACHINE,
        HKEY_CURRENT_USER_AND_LOCAL_MACHINE,
    }
}
