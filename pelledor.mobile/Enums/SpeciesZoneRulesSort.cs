namespace pelledor.mobile.Enums
{
    /// <summary>
    /// How the zone rules are ordered.
    /// </summary>
    public enum SpeciesZoneRulesSort
    {
        Zone,
        Weapon
    }
}
