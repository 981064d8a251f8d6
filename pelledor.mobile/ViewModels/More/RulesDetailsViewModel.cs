/*
 * Prepares the detail view of one regulation. Init takes the heading from the rules type list and
 * copies the rule's French name and description. It then loads the URL titles linked to the rule
 * from the local table and wraps each one in a cell view model. Init blocks until that query
 * finishes and appends to UrlTitles, so calling it twice on one instance lists every link twice.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.WindowsAzure.MobileServices;
using pelledor.common.MobileTables;
using pelledor.mobile.Helpers;
using pelledor.mobile.Services.Data;
using pelledor.mobile.ViewModels.Species.HuntingTips;

namespace pelledor.mobile.ViewModels.More
{
    public class RulesDetailsViewModel : BaseViewModel
    {
        private readonly IDatabaseTable<UrlTitles> _urlTitlesDataTable;
        private readonly IDataService _dataService;
        private string _rulesName;
        private string _description;
        private bool _displayCustomLayoutForNouveautes;
        public bool DisplayCustomLayoutForNouveautes
        {
            get => _displayCustomLayoutForNouveautes;
            set => SetValue(ref _displayCustomLayoutForNouveautes, value);
        }


        /// <summary>
        /// Created up front so Init can add cells without first assigning the collection.
        /// </summary>
        private ObservableCollection<UrlTitreViewCellViewModel> _urlTitles=new ObservableCollection<UrlTitreViewCellViewModel>();

        public RulesDetailsViewModel(
            DatabaseContext context,
            IDataService dataService)
        {
            _urlTitlesDataTable = context.GetTable<UrlTitles>();
            _dataService = dataService;
            // Left blank until Init replaces it with the rules type's French name.
            Title = "";
        }

        public void Init(Rules rules)
        {
            // Single throws if no rules type, or more than one, has the rule's RulesTypeId.
            Title = _dataService.GetRulesTypeList()
                .Single(x => x.Id == rules.RulesTypeId).NameFr;

            RulesName = rules.NameFr;

            // True only for the rule with exactly this Id; the same flag goes to every cell, so
            // all of them switch layout together.
            DisplayCustomLayoutForNouveautes = rules.Id.ToString() == "e899692e-6da0-4a38-8e4f-c2100b63c47e";
            Description = rules.DescriptionFr;

            var urlTitlesRequest = _urlTitlesDataTable.table.Where(x => x.Rules_Id == rules.Id);

            foreach (var urlTitle in AsyncHelpers.RunSync(async () => await urlTitlesRequest.ToEnumerableAsync()))
            {
                // Null rows returned by the query are skipped rather than wrapped.
                if(urlTitle==null)
                    continue;

                var vm = new UrlTitreViewCellViewModel();
                vm.Init(urlTitle, DisplayCustomLayoutForNouveautes);
                UrlTitles.Add(vm);
            }
        }

        public ObservableCollection<UrlTitreViewCellViewModel> UrlTitles
        {
            get => _urlTitles;
            set => SetValue(ref _urlTitles, value);
        }

        public string Description
        {
            get => _description;
            set => SetValue(ref _description, value);
        }

        public string RulesName
        {
            get => _rulesName;
            set => SetValue(ref _rulesName, value);
        }
    }
}
