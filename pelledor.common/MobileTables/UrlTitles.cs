/*
 * A titled URL that can point to a rule, a hunting tip or a weapon-species entry, holding each one
 * both as a Guid id and as a navigation property.
 */
using System;
using pelledor.common.Interfaces;

namespace pelledor.common.MobileTables
{
    public class UrlTitles : Entity, IUrlTitles
    {
        public string Url { get; set; }
        public string Title { get; set; }
        public Guid Rules_Id { get; set; }
        public Guid HuntTipsId { get; set; }
        public Guid HuntingWeaponSpecies_Id { get; set; }
        public virtual HuntingWeaponSpecies HuntingWeaponSpecies { get; set; }
        public virtual HuntTips HuntTips { get; set; }
        public virtual Rules Rule { get; set; }

    }
}
