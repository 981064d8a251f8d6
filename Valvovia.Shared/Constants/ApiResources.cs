namespace Valvovia.Shared.Constants
{
    /// <summary>
    /// The API resources (scopes) a client asks a token for.
    /// </summary>
    public static class ApiResources
    {
        public const string SSO = "sso_api";
    }
}
