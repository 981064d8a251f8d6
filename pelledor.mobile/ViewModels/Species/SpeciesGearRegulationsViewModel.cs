/*
 * Builds the gear-regulations page for one species. Init sets the title and copies the species'
 * full name. It then reads the hunting weapons for the species id and joins their LegalFr texts
 * into one Legality string.
 */
using System.Linq;
using pelledor.mobile.Services.Data.HuntingWeapons;
using pelledor.common.MobileTables;
using pelledor.mobile.Resources;

namespace pelledor.mobile.ViewModels.Species
{
    public class SpeciesGearRegulationsViewModel : BaseViewModel
    {
        private string _fullName;
        private string _legality;
        private readonly IHuntingWeaponDataService _huntingWeaponDataService;

        public SpeciesGearRegulationsViewModel(IHuntingWeaponDataService huntingWeaponDataService)
        {
            _huntingWeaponDataService = huntingWeaponDataService;
        }

        public string FullName { get => _fullName; set => SetValue(ref _fullName, value); }

        public string Legality { get => _legality; set => SetValue(ref _legality, value); }

        public void Init(common.MobileTables.Species dto)
        {
            Title = Strings.GearRegulations_Title;

            FullName = dto.FullName;
            var huntingWeapons = _huntingWeaponDataService.GetHuntingWeapons(dto.Id);
            // The separator is a bare comma with no space, so LegalFr values "A" and "B" give
            // "A,B". If no weapons come back, Legality is an empty string.
            Legality = string.Join(",", huntingWeapons.Select(x => x.LegalFr));
        }
    }
}
