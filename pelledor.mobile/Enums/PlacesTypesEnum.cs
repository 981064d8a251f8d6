using System.ComponentModel.DataAnnotations;

namespace pelledor.mobile.Enums
{
    /// <summary>
    /// Place types found by name: each Display name equals the French name of a place type.
    /// </summary>
    public enum PlacesTypesEnum
    {
        [Display(Name = "Pourvoiries")]
        Outfitters,
        [Display(Name = "Réserves fauniques")]
        WildlifeReserve,
        [Display(Name = "Zecs")]
        Zecs,
        [Display(Name = "Services")]
        Services
    }
}
