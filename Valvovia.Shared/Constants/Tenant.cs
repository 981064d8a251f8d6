namespace Valvovia.Shared.Constants
{
    /// <summary>
    /// The member names are lowercase so that they match tenant strings such as "valvovia".
    /// </summary>
    public enum Tenant
    {
        valvovia,
        galsavan
    }
}
