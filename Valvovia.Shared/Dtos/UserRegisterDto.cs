/*
 * Registration payload: credentials plus a provider entry with typed user informations.
 */
namespace Valvovia.Shared.Dtos
{
    public class UserRegisterDto<T>
    {
        public string UserName { get; set; }

        public string Password { get; set; }

        public ProviderDto<T> Provider { get; set; }
    }
}
