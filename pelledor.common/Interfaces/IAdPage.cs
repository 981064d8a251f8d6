/*
 * Contract that exposes a single class type string for an ad page.
 */
namespace pelledor.common.Interfaces
{
    public interface IAdPage
    {

        string ClassType { get; set; }
    }
}
