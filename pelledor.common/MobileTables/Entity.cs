/*
 * Base for the stored row types: a Guid Id, optional created and updated timestamps, a version
 * byte array and a deleted flag.
 */
using System;

namespace pelledor.common.MobileTables
{
    public class Entity
    {
        public Guid Id { get; set; }
        public DateTimeOffset? UpdatedAt { get; set; }
        public DateTimeOffset? CreatedAt { get; set; }
        public byte[] Version { get; set; }
        public bool Deleted { get; set; }
    }
}
