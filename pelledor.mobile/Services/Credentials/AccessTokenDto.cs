namespace pelledor.mobile.Services.Credentials
{
    public class AccessTokenDto
    {
        public string Token { get; set; }
        public string RefreshToken { get; set; }
        public string IdentityToken { get; set; }
        /// <summary>
        /// Local time written as "MM/dd/yyyy HH:mm:ss", the form TokenValid parses.
        /// </summary>
        public string Expiration { get; set; }
        public string Username { get; set; }
    }
}
