/*
 * Adds nothing to ImageDTO and only gives species images their own type name.
 */
namespace pelledor.common.DTOs
{
    public class SpeciesImageDTO : ImageDTO
    {
    }

}
