using System.Threading.Tasks;

namespace pelledor.mobile.Services.Authentication
{
    public interface IAuthenticationService
    {
        /// <summary>
        /// The authority's sign-out address, which sends the web view back to REDIRECT_URL.
        /// </summary>
        string LogoutUri { get; }
        /// <summary>
        /// Returns the authority's sign-in address, to open in a web view.
        /// </summary>
        Task<string> Login();
        /// <summary>
        /// Takes the REDIRECT_URL address the sign-in ended on, and keeps the user's tokens.
        /// </summary>
        Task<ServiceResult<string>> ProcessResponse(string url);
    }
}
