/*
 * Image DTO for places; it adds nothing to the inherited labels, URL and id.
 */
namespace pelledor.common.DTOs
{
    public class PlacesImageDTO : ImageDTO
    {
    }
}
