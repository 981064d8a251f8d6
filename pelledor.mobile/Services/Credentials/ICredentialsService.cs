namespace pelledor.mobile.Services.Credentials
{
    /// <summary>
    /// The signed-in user's tokens, kept by the platform.
    /// </summary>
    public interface ICredentialsService
    {
        string Username { get; }
        string AccessToken { get; }
        string RefreshToken { get; }
        string IdentityToken { get; }
        void SaveToken(AccessTokenDto accessToken);
        void DeleteCredentials();
        bool TokenValid();
    }
}
