/*
 * A rule in French and English belonging to one rules type, which is referenced both by Guid and
 * by navigation property; the nullable order makes a sort position optional.
 */
using System;
using pelledor.common.Interfaces;

namespace pelledor.common.MobileTables
{
    public class Rules : Entity, IRules
    {
        public string NameFr { get; set; }
        public string NameEn { get; set; }
        public string DescriptionFr { get; set; }
        public string DescriptionEn { get; set; }
        public Guid RulesTypeId { get; set; }
        public virtual RulesTypes RulesType { get; set; }
        public int? order { get; set; }
    }
}
