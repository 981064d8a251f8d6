/*
 * Country row that adds no columns beyond the shared entity fields.
 */
namespace pelledor.common.MobileTables
{
    public class Countries : Entity
    {

    }
}
