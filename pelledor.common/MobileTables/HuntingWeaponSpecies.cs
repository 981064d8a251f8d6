/*
 * Per-species legal text and tips in French and English, holding both the species id and a virtual
 * Species navigation property.
 */
using System;
using pelledor.common.Interfaces;

namespace pelledor.common.MobileTables
{
    public class HuntingWeaponSpecies : Entity, IHuntingWeaponSpecies
    {
        public string LegalFr { get; set; }
        public string LegalEn { get; set; }
        public string TipsFr { get; set; }
        public string TipsEn { get; set; }
        public virtual Species Species { get; set; }
        public Guid Species_id { get; set; }
    }
}
