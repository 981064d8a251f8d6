 /*
  * Contract for a titled URL that carries ids for a rule, a hunting tip and a hunting weapon
  * species entry, all as non-nullable Guids.
  */
 namespace pelledor.common.Interfaces
{
    using System;
    public interface IUrlTitles
    {
        string Url { get; set; }
        string Title { get; set; }

        Guid Rules_Id { get; set; }
        Guid HuntTipsId { get; set; }

        Guid HuntingWeaponSpecies_Id { get; set; }


    }
}
