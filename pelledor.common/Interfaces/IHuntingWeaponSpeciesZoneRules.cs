 /*
  * Contract for a link row that joins a hunting weapon to a species zone rule.
  */
 namespace pelledor.common.Interfaces
{
    using System;
    public interface IHuntingWeaponSpeciesZoneRules 
    {

        Guid HuntingWeaponId { get; set; }
        Guid SpeciesZoneRulesId { get; set; }
    }
}
