/*
 * Lists the recipes of one species. Init records the species' full name and id, then Find rebuilds
 * Items from the data service's complete recipe list, filtered on that id. The base list class is
 * constructed with the recipe details page type.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using pelledor.common.MobileTables;
using pelledor.mobile.Resources;
using pelledor.mobile.Services.Data;
using pelledor.mobile.Services.Interfaces;
using pelledor.mobile.Views.Recipes;
using pelledor.mobile.Models.Species;

namespace pelledor.mobile.ViewModels.Species.Recipes
{
	public class SpeciesRecipesViewModel : BaseListViewModel<common.MobileTables.Recipes, FilterModel>
	{
        private readonly IDataService _dataService;

		private string _fullName;
		private Guid _speciesId;

		public SpeciesRecipesViewModel(IDataService dataService, IPageService pageService) :
			base(pageService, typeof(RecipesDetails))
		{
			_dataService = dataService;
			Title = Strings.Recipes;
		}

		public string FullName
		{
			get => _fullName;
			set => SetValue(ref _fullName, value);
		}

		public void Init(common.MobileTables.Species species)
		{
			FullName = species.FullName;
			_speciesId = species.Id;
			Find();
		}

		protected override void Find()
		{
            // Find reads _speciesId, so it must run after Init sets it. The whole recipe list is
            // fetched and filtered in memory on every call.
            Items = new ObservableCollection<common.MobileTables.Recipes>(_dataService.GetRecipesList().Where(x => x.Species_id == _speciesId).ToList());
		}
	}
}
