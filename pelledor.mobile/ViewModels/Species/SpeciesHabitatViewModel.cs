/*
 * Prepares the habitat page for one species. The constructor sets the title. Init copies the full
 * name and turns the French distribution and habitat HTML into plain text. Each field is parsed in
 * its own HtmlDocument, so the two conversions share no state.
 */
using HtmlAgilityPack;
using pelledor.common.MobileTables;
using pelledor.mobile.Resources;
using Xamarin.Forms;

namespace pelledor.mobile.ViewModels.Species
{
    public class SpeciesHabitatViewModel : BaseViewModel
    {
        private string _distribution;
        private string _fullName;
        private string _habitat;

        public string FullName { get => _fullName; set => SetValue(ref _fullName, value); }

        public string Distribution { get => _distribution; set => SetValue(ref _distribution, value); }

        public string Habitat { get => _habitat; set => SetValue(ref _habitat, value); }

        public SpeciesHabitatViewModel()
        {
            Title = Strings.SpeciesHabitat_Title;
        }

        public void Init(common.MobileTables.Species species)
        {
            FullName = species.FullName;

            // The French fields hold HTML; InnerText strips the tags and DeEntitize decodes the
            // entities, so the labels show plain text: "<p>For&ecirc;ts</p>" becomes "Forêts".
            var repartitionDocument = new HtmlDocument();
            repartitionDocument.LoadHtml(species.RepartitionFr);
            // Decoding happens after parsing. Text such as "&lt;b&gt;" therefore stays as literal
            // characters and is never read as markup.
            Distribution = HtmlEntity.DeEntitize(repartitionDocument.DocumentNode.InnerText);

            var habitatDocument = new HtmlDocument();
            habitatDocument.LoadHtml(species.HabitatFr);
            Habitat = HtmlEntity.DeEntitize(habitatDocument.DocumentNode.InnerText);
        }
    }
}
