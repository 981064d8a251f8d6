/*
 * A labelled image of one species, with French and English labels, stored content type, file name
 * and relative URL, and the species held both as Species_Id and as a navigation property.
 */
using System;
using pelledor.common.Interfaces;

namespace pelledor.common.MobileTables
{
    public class SpeciesImages : Entity, ISpeciesImages
    {
        public string LabelFr { get; set; }
        public string LabelEn { get; set; }
        public string ImageContentType { get; set; }
        public string ImageFileName { get; set; }
        public string ImageRelativeUrl { get; set; }
        public Guid Species_Id { get; set; }
        public virtual Species Species { get; set; }
    }
}
