namespace pelledor.mobile.Services.Clients
{
    /// <summary>
    /// Registered in the container; nothing calls a member of it.
    /// </summary>
    public class HttpClientWrapper : IClientWrapper
    {
    }
}
