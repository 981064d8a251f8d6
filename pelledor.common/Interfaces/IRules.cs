/*
 * Contract for a rule with bilingual text, its type held as both an id and an object, and a
 * nullable order.
 */
namespace pelledor.common.Interfaces
{
    using System;

    public interface IRules
    {
        string NameFr { get; set; }
        string NameEn { get; set; }
        string DescriptionFr { get; set; }
        string DescriptionEn { get; set; }

        Guid RulesTypeId { get; set; }

        pelledor.common.MobileTables.RulesTypes RulesType { get; set; }

        /// <summary>
        /// The order is nullable here, while RulesDTO.order is a plain int.
        /// </summary>
        int? order { get; set; }
    }
}
