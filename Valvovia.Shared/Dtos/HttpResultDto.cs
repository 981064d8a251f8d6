using System.Net;

namespace Valvovia.Shared.Dtos
{
    /// <summary>
    /// Data stays at its default unless the status is a success.
    /// </summary>
    public class HttpResultDto<T>
    {
        public T Data { get; set; }

        public HttpStatusCode Status { get; set; }
    }
}
