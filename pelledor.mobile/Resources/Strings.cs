/*
 * Holds the app's French texts as static read-only properties. Each one is expression-bodied, so
 * every read returns the same literal, with no culture lookup or resource file involved. Callers
 * refer to the texts by member name, so a text can change freely, but renaming a member breaks the
 * code that uses it.
 */
namespace pelledor.mobile.Resources
{
    /// <summary>
    /// The app's French texts.
    /// </summary>
    public static class Strings
    {
        public static string Accept => "Accepter";
        public static string AcceptNewsletter => "J'accepte de recevoir l'infolettre";
        public static string BirthdateLabel => "Date de naissance";
        /// <summary>
        /// Its text equals the Display name of ServicesTypesEnum.BloodDogs.
        /// </summary>
        public static string Blood_Dogs_Drivers_Title => "Conducteurs de chiens de sang";
        public static string Contact_Title => "Nous joindre";
        public static string CreateAccount => "Créer un compte";
        public static string Districts => "Districts";
        /// <summary>
        /// The Error_ texts are complete sentences ending in a period, so each can be shown as a
        /// message as it stands.
        /// </summary>
        public static string Error_Account_Already_Exists => "Un compte existe déjà pour cette adresse courriel.";
        public static string Error_Email_Required => "L'adresse courriel est requise.";
        public static string Error_Invalid_Email => "L'adresse courriel n'est pas valide.";
        public static string Error_Network_Connection_Required_Session => "Une connexion Internet est requise pour ouvrir une session.";
        public static string Error_Occured => "Une erreur est survenue. Veuillez réessayer.";
        public static string Error_Password_Required => "Le mot de passe est requis.";
        public static string Error_User_Must_Agree_To_Terms => "Vous devez accepter les conditions d'utilisation.";
        /// <summary>
        /// FPQ_Member_Title and Not_A_Member_Title differ only by the word "non", so each names one
        /// side of the membership split.
        /// </summary>
        public static string FPQ_Member_Title => "Pourvoiries membres de la FPQ";
        public static string Filters => "Filtres";
        public static string GearRegulations_Title => "Réglementation sur les engins";
        public static string General_Regulations_Title => "Réglementation générale";
        public static string HuntingTips_Title => "Conseils de chasse";
        public static string Login => "Se connecter";
        public static string Login_Title => "Connexion";
        public static string More_Title => "Plus";
        public static string Newsletter => "Infolettre";
        public static string NewsletterPopupQuestion => "Voulez-vous recevoir notre infolettre?";
        public static string No => "Non";
        public static string Not_A_Member_Title => "Pourvoiries non membres de la FPQ";
        /// <summary>
        /// Equals the Display name of PlacesTypesEnum.Outfitters. Likewise, Wildlife_Reserve_Title,
        /// Zecs_Title and Services_Title equal the Display names of WildlifeReserve, Zecs and
        /// Services.
        /// </summary>
        public static string Outfitters_Title => "Pourvoiries";
        public static string PlaceTypes => "Types de lieux";
        public static string Place_FreeTerritory_Title => "Territoire libre";
        public static string PlacesTypes_MapSearch => "Recherche sur la carte";
        /// <summary>
        /// Equals the Display name of ServicesTypesEnum.PlaceOfSaleOfPermit.
        /// Registration_Stations_Title does the same for RegistrationStations, and
        /// Services_ButchersText for CertifiedButchers.
        /// </summary>
        public static string Places_Sale_Permit_Tilte => "Points de vente de permis";
        public static string Recipes => "Recettes";
        public static string Refuse => "Refuser";
        public static string RegisterDescription => "Créez votre compte pour profiter de toutes les fonctionnalités de l'application.";
        public static string RegisterSubmit => "Créer mon compte";
        public static string Registration_Stations_Title => "Stations d'enregistrement";
        public static string SelectTown => "Sélectionnez une ville";
        /// <summary>
        /// Each Services_ ButtonLink pairs by prefix with a Services_ ButtonText. The four pairs
        /// cover blood dogs, butchers, registration and permit sales, so adding one of the pair
        /// means adding the other.
        /// </summary>
        public static string Services_BloodDogButtonLink => "https://www.example.org/services/chiens-de-sang";
        public static string Services_BloodDogButtonText => "Devenir conducteur de chien de sang";
        public static string Services_ButchersButtonLink => "https://www.example.org/services/bouchers";
        public static string Services_ButchersButtonText => "Devenir boucher certifié";
        public static string Services_ButchersText => "Bouchers certifiés";
        public static string Services_RegistrationButtonLink => "https://www.example.org/services/enregistrement";
        public static string Services_RegistrationButtonText => "Enregistrer une récolte";
        public static string Services_SalesOfPermitButtonLink => "https://www.example.org/services/permis";
        public static string Services_SalesOfPermitButtonText => "Acheter un permis en ligne";
        public static string Services_Title => "Services";
        public static string Settings => "Paramètres";
        public static string Settings_DeleteAccount => "Supprimer mon compte";
        public static string Settings_DeleteAccount_Text => "Voulez-vous vraiment supprimer votre compte? Cette action est définitive.";
        public static string Settings_Logout => "Se déconnecter";
        public static string SkipLogin => "Continuer sans compte";
        public static string Species => "Espèces";
        /// <summary>
        /// The Species titles name the sections shown for a species, one for each kind of rule,
        /// period, note or habitat.
        /// </summary>
        public static string SpeciesDistrictAndPeriods_Title => "Districts et périodes";
        public static string SpeciesDistrictRules_Title => "Règles par district";
        public static string SpeciesHabitat_Title => "Habitat et répartition";
        public static string SpeciesWeaponRules_Title => "Règles par engin";
        public static string SpeciesZoneRules_Title => "Règles par zone";
        public static string SpeciesZonesAndPeriodsNote_Title => "Notes";
        public static string SpeciesZonesAndPeriods_Title => "Zones et périodes";
        public static string Sunrise_Sunset_Title => "Lever et coucher du soleil";
        public static string TermsAndConditions => "J'accepte les conditions d'utilisation";
        public static string Territories => "Territoires";
        public static string TownLabel => "Ville";
        public static string Wildlife_Reserve_Title => "Réserves fauniques";
        public static string Yes => "Oui";
        public static string Zecs_Title => "Zecs";
        public static string Zones => "Zones";
        public static string Zones_Dirstricts_Title => "Zones et districts";
    }
}
