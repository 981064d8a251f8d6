/*
 * Builds the detail menu for one species. Init reloads the species by the DTO's id and gathers its
 * extra images, with the species' own image first. It also looks up its type name and whether its
 * first zone is a district. It then sets the names and adds one navigation item per section page,
 * each given the species as its parameter. Title and CommonName both raise a change for FullName,
 * which joins them. Image preloading runs in the background while Init continues.
 */
using System.Collections.Generic;
using System.Linq;
using HtmlAgilityPack;
using pelledor.mobile.Extensions;
using pelledor.mobile.Resources;
using pelledor.mobile.Services.CrossSaveAndLoad;
using pelledor.mobile.Services.Data.Species;
using pelledor.mobile.Services.Data.Zones;
using pelledor.mobile.Services.Interfaces;
using pelledor.mobile.Views.Species;
using pelledor.common.DTOs;

namespace pelledor.mobile.ViewModels.Species.Species
{
	public class SpeciesDetailViewModel : BaseNavigationViewModel
	{
		private readonly ICrossSaveAndLoad _crossSaveAndLoad;
		private readonly ISpeciesDataService _speciesDataService;
		private readonly IZoneDataService _zoneDataService;
		private string _binomialName;
		private string _commonName;
		private string _name;
		private string _speciesName;
		private IList<string> _images;

		public SpeciesDetailViewModel(ISpeciesDataService speciesDataService, IPageService pageService, 
			ICrossSaveAndLoad crossSaveAndLoad, IZoneDataService zoneDataService) : base(pageService)
		{
			_speciesDataService = speciesDataService;
			_crossSaveAndLoad = crossSaveAndLoad;
			_zoneDataService = zoneDataService;
		}

		/// <summary>
		/// Title is backed by _name, so setting it also refreshes FullName.
		/// </summary>
		public override string Title
		{
			get => _name;
			set
			{
				SetValue(ref _name, value);
				OnPropertyChanged(nameof(FullName));
			}
		}

		/// <summary>
		/// For example, name "A" with common name "B" gives "A (B)", and a null or empty common
		/// name gives just "A".
		/// </summary>
		public string FullName => string.IsNullOrEmpty(_commonName) ? _name : _name + " (" + _commonName + ")";

		public string CommonName
		{
			get => _commonName;
			set
			{
				SetValue(ref _commonName, value);
				OnPropertyChanged(nameof(FullName));
			}
		}

		public string BinomialName
		{
			get => _binomialName;
			set => SetValue(ref _binomialName, value);
		}

		public IList<string> Images
		{
			get => _images;
			set => SetValue(ref _images, value);
		}

		public string SpeciesName
		{
			get => _speciesName;
			set => SetValue(ref _speciesName, value);
		}

		public void Init(SpeciesDTO speciesDto)
		{
			var districtSpecies = false;
			var species = _speciesDataService.GetSpecies(speciesDto.Id);
			var images = _speciesDataService.GetImages(species.Id).ToList();

			// The species' own image is only put in front of a non-empty list of extra images, so
			// with no extra images Images stays unset even when the species has an image URL.
			if (images.Count > 0)
			{
				TaskExtensions.FireAndForget(_crossSaveAndLoad.Preload(images.Select(x => x.ImageRelativeUrl)));
				Images = images.Select(x => x.ImageRelativeUrl).ToList();
				Images.Insert(0, species.ImageRelativeUrl);
			}

			var speciesTypes = _speciesDataService.GetType(species.SpeciesTypeId);
			// Only the first zone returned decides the district flag. With no zones the flag stays
			// false, and the zones-and-periods title is used.
			var firstZone = _zoneDataService.GetZones(speciesDto.Id).FirstOrDefault();
			if (firstZone != null)
			{
				districtSpecies = firstZone.IsDistrict;
			}

			Title = species.NameFr;
			// The type lookup may return null, which leaves SpeciesName null.
			SpeciesName = speciesTypes?.NameFr;
			BinomialName = species.BinomialName;
			CommonName = species.CommonNameFr;

			var parameters = new object[] {species};

			AddItems(districtSpecies
					? Strings.SpeciesDistrictAndPeriods_Title
					: Strings.SpeciesZonesAndPeriods_Title, "icon__periodes.png",
				typeof(SpeciesZonesAndPeriods), parameters);
			AddItems("Réglementation sur les engins", "icon__warning.png", typeof(SpeciesGearRegulations), parameters);
			// The specific-rules page is added only when rules exist, and it receives the rules as
			// a second parameter after the species.
			var rules = _speciesDataService.GetSpeciesSpecificRules(species.Id);
			if (rules.Any())
			{
				AddItems("Réglementation spécifiques", "icon__warning.png", typeof(SpeciesSpecificRules),
					new object[] { species, rules });
			}
			AddItems("Identification", "icon__info.png", typeof(SpeciesIdentification), parameters);
			AddItems("Habitat et répartitions", "icon__habitat.png", typeof(SpeciesHabitat), parameters);
			AddItems("  Conseils de chasse", "icon__conseil.png", typeof(SpeciesHuntingTips), parameters);
			AddItems("Recettes", "icon__recettes.png", typeof(SpeciesRecipes), parameters);
		}
	}
}
