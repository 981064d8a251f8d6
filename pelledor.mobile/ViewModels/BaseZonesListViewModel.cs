/*
 * Builds a grouped list of zone rules for the current species. Rules are fetched by the species id
 * and narrowed by the caller's filter. They are then grouped by subspecies, and each group is
 * sorted by the caller's key, then by start date. No loader or page service is passed to the base
 * class, so this Find overload is what fills Items here.
 */
using System;
using System.Linq;
using pelledor.mobile.Interfaces;
using pelledor.common.MobileTables;
using pelledor.mobile.Models;
using pelledor.mobile.Services.Data.Species;
using pelledor.mobile.Models.Species.SpeciesZoneRules;

namespace pelledor.mobile.ViewModels
{
    public class BaseZonesListViewModel<TFilter> : BaseListViewModel<ListGroupHeader<SpeciesZoneRulesGroupedBySubSpeciesAndPeriod>, TFilter> where TFilter : IFilterModel
    {
        readonly ISpeciesDataService _speciesDataService;
        private common.MobileTables.Species _currentSpecies;
        private string _fullName;

        public common.MobileTables.Species CurrentSpecies { get => _currentSpecies; set => SetValue(ref _currentSpecies, value); }
        public string FullName { get => _fullName; set => SetValue(ref _fullName, value); }
        public BaseZonesListViewModel(ISpeciesDataService speciesDataService) : base(null, null, null)
        {
            _speciesDataService = speciesDataService;
        }

        protected void Find(Func<SpeciesZoneRulesGroupedBySubSpeciesAndPeriod, bool> whereFunc, Func<SpeciesZoneRulesGroupedBySubSpeciesAndPeriod, object> orderByFunc)
        {
            Items.Clear();
            // With no species set, the list is left empty and IsEmpty keeps whatever value it had,
            // because the update at the end is skipped.
            if (CurrentSpecies == null) return;

            foreach (var subSpeciesGroup in _speciesDataService
                .GetZoneRulesGroupedBySubSpeciesAndPeriod(CurrentSpecies.Id)
                    .Where(whereFunc).GroupBy(x => x.SubSpecies))
            {
                var group = new ListGroupHeader<SpeciesZoneRulesGroupedBySubSpeciesAndPeriod>
                {
                    Title = subSpeciesGroup.Key,
                };

                // Rules with equal sort keys fall back to StartDate. For example, two rules with
                // the same key are listed earlier start date first.
                foreach (var item in subSpeciesGroup.OrderBy(orderByFunc).ThenBy(x => x.StartDate))
                {
                    group.Add(item);
                }

                Items.Add(group);
            }
            IsEmpty = !Items.Any();
        }
    }
}
