/*
 * Base for the DTOs that are identified by a Guid Id.
 */
using System;

namespace pelledor.common.DTOs
{
    public class EntityDTO
    {
        public Guid Id { get; set; }
    }
}
