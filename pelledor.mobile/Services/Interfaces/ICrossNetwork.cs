/*
 * Declares one synchronous, parameterless online check returning a bool.
 */
namespace pelledor.mobile.Services.Interfaces
{
    public interface ICrossNetwork
    {
        bool IsOnline();
    }
}
