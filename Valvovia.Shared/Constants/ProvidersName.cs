namespace Valvovia.Shared.Constants
{
    /// <summary>
    /// The provider keys under which a user's informations are kept.
    /// </summary>
    public static class ProvidersName
    {
        public const string ZONE_CHASSE = "pelledor";
    }
}
