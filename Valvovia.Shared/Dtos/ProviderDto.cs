namespace Valvovia.Shared.Dtos
{
    /// <summary>
    /// Infos are the user's informations for the provider named by Key.
    /// </summary>
    public class ProviderDto<T>
    {
        public T Infos { get; set; }

        public string Key { get; set; }

        public string UserName { get; set; }

        public string Tenant { get; set; }
    }
}
