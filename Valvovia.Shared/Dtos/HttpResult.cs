/*
 * Holds just the status of a call whose body isn't read.
 */
using System.Net;

namespace Valvovia.Shared.Dtos
{
    public class HttpResult
    {
        public HttpStatusCode Status { get; set; }
    }
}
