/*
 * A rules category in French and English with an optional integer order, where null means no
 * position is set.
 */
using pelledor.common.Interfaces;

namespace pelledor.common.MobileTables
{
    public class RulesTypes : Entity, IRulesTypes
    {
        public string NameFr { get; set; }
        public string NameEn { get; set; }
        public int? order { get; set; }
    }
}
