/*
 * Prepares one place's French name and about text for display, turning the HTML stored in
 * AboutUsFr into plain text.
 */
using HtmlAgilityPack;
using pelledor.common.MobileTables;
using pelledor.mobile.Interfaces;

namespace pelledor.mobile.ViewModels.Places
{
    public class PlaceAboutViewModel : BaseViewModel
    {
        string _about;
        string _name;

        public string Name
        {
            get => _name;
            set => SetValue(ref _name, value);
        }

        public string About
        {
            get => _about;
            set => SetValue(ref _about, value);
        }
        
        /// <summary>
        /// Reads place without a check, so a null place throws NullReferenceException. Title is a
        /// fixed French string rather than a resource lookup.
        /// </summary>
        public void Init(pelledor.common.MobileTables.Places place)
        {
            Name = place.NameFr;
            Title = "À propos";

            var doc = new HtmlDocument();
            // InnerText drops the tags; DeEntitize decodes the HTML entities.
            doc.LoadHtml(place.AboutUsFr);

            About = HtmlEntity.DeEntitize(doc.DocumentNode.InnerText);
        }
    }
}
