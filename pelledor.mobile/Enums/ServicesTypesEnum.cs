using System.ComponentModel.DataAnnotations;

namespace pelledor.mobile.Enums
{
    /// <summary>
    /// Service kinds found by name: each Display name equals the French name of a place sub-type.
    /// NONE, the default, means no service filter.
    /// </summary>
    public enum ServicesTypesEnum
    {
        NONE,
        [Display(Name = "Points de vente de permis")]
        PlaceOfSaleOfPermit,
        [Display(Name = "Conducteurs de chiens de sang")]
        BloodDogs,
        [Display(Name = "Stations d'enregistrement")]
        RegistrationStations,
        [Display(Name = "Bouchers certifiés")]
        CertifiedButchers
    }
}
