/*
 * A note tied to a species by id; each new instance gets a fresh random Guid unless the caller
 * overwrites Id.
 */
using System;

namespace pelledor.common.DTOs
{
    public class NoteDTO
    {
        public NoteDTO()
        {
            Id = Guid.NewGuid();
        }
        public Guid Id { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public Guid SpeciesId { get; set; }
        public DateTime Date { get; set; }
    }
}
