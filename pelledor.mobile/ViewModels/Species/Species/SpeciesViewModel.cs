/*
 * Drives the searchable, filterable species list. Find asks the data service for species matching
 * FilterModel and narrows them by a case-insensitive search of SearchText within the French name.
 * It maps each result to a SpeciesDTO that carries its type name, and IsEmpty follows the result.
 * Opening the filters subscribes to the "Filter" message before pushing the filter page modally,
 * so the model sent back replaces FilterModel and reruns Find.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using pelledor.common.MobileTables;
using pelledor.mobile.Resources;
using pelledor.mobile.Services.Data.Species;
using pelledor.mobile.Services.Interfaces;
using pelledor.mobile.Views.Species;
using pelledor.common;
using pelledor.common.DTOs;
using pelledor.mobile.Models.Species;
using pelledor.mobile.Helpers;

namespace pelledor.mobile.ViewModels.Species.Species
{
	public class SpeciesViewModel : BaseListViewModel<SpeciesDTO, FilterModel>
	{
		private readonly ISpeciesDataService _speciesDataService;

		public SpeciesViewModel(IPageService pageService, ISpeciesDataService speciesDataService) : base(pageService, typeof(SpeciesDetails))
		{
			_speciesDataService = speciesDataService;
			SetCommands();
		}

		public ICommand OpenFiltersCommand { get; set; }

		public void Init(FilterModel filterModel)
		{
			Title = Strings.Species;
			FilterModel = filterModel;
			Find();
		}

		private void SubscribeFilter()
		{
			// Unsubscribing first keeps repeated opens of the filter page from stacking handlers.
			MessagingCenter.Unsubscribe<FilterModel>(this, "Filter");
			MessagingCenter.Subscribe<FilterModel>(this, "Filter", model =>
			{
				FilterModel = model;
				Find();
			});
		}

		private void SetCommands()
		{
			// SearchCommand belongs to the base class and reruns the whole query, filter included.
			SearchCommand = new Command(Find);
			OpenFiltersCommand = new Command(() =>
			{
				SubscribeFilter();
				_pageService.PushModalAsync<SpeciesFilter>(FilterModel);
			});
		}

		protected override void Find()
		{
			IEnumerable<common.MobileTables.Species> species = _speciesDataService.GetSpecies(FilterModel);
			IEnumerable<common.MobileTables.SpeciesTypes> speciesTypes = _speciesDataService.GetTypes();

			if (!string.IsNullOrEmpty(SearchText))
			{
				var searchText = SearchText.ToLower();
				// Lowercasing both the search text and each name makes the substring match
				// case-insensitive.
				species = species.Where(x => x.NameFr.ToLower().Contains(searchText));
			}

			Items = new ObservableCollection<SpeciesDTO>(species.Select(x => new SpeciesDTO()
			{
				Id = x.Id,
				NameFr = x.NameFr,
				BinomialName = x.BinomialName,
				SpeciesType = new SpeciesTypeDTO()
				{
					NameFr = speciesTypes.FirstOrDefault(t => t.Id == x.SpeciesTypeId)?.NameFr
				},
				ImageUrl = x.ImageRelativeUrl
			}));

			IsEmpty = !Items.Any();
		}
	}
}
