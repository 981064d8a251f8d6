namespace Valvovia.Shared.Constants
{
    /// <summary>
    /// The client ids known to the authority.
    /// </summary>
    public static class Clients
    {
        public const string ZONE_CHASSE = "pelledor_mobile";
    }
}
