/*
 * In its constructor, loads one place's accommodation details for display: the free-text
 * information stored on the place and a comma-separated list of accommodation type names. The
 * names come from two synchronous queries. The first reads the link rows for the place. The second
 * reads the type rows whose Id is among the linked ids. Nothing is loaded later, so a new instance
 * is needed for each place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using pelledor.common.Interfaces;
using pelledor.common.MobileTables;
using pelledor.mobile.Helpers;
using pelledor.mobile.Services.Data;

namespace pelledor.mobile.ViewModels.Places
{
    public class PlaceAccommodationsServicesViewModel : BaseViewModel
    {
        readonly IDatabaseTable<AccommodationTypes>         _accommodationTypesDataTable;
        readonly IDatabaseTable<PlaceAccomodationTypes>     _placeAccommodationTypesDataTable;

        string _accommodationInformation;
        string _accommodationType;
        string _name;

        public PlaceAccommodationsServicesViewModel(DatabaseContext context, pelledor.common.MobileTables.Places place)
        {
            _accommodationTypesDataTable = context.GetTable<AccommodationTypes>();
            _placeAccommodationTypesDataTable = context.GetTable<PlaceAccomodationTypes>();

            _name  = place.NameFr;
            Title  = "Hébergement et services";

            AccommodationInformation    = place.Accomodation;

            var request    = _placeAccommodationTypesDataTable.table
                             .Where(x => x.PlaceId == place.Id);

            // This is a lazy Select over the loaded link list, so the Any check and the Contains
            // in the next query each enumerate it again.
            var accommodationTypeIds =
                AsyncHelpers.RunSync(() => request.ToListAsync()).Select(x => x.AccommodationTypeId);

            IEnumerable<AccommodationTypes> types = new List<AccommodationTypes>();

            // With no link rows, the second query is skipped and types stays empty, which leaves
            // AccommodationType null.
            if (accommodationTypeIds.Any())
            {
                var accommodationTypesRequest = _accommodationTypesDataTable.table.Where(x => accommodationTypeIds.Contains(x.Id));

                types = AsyncHelpers.RunSync(() => accommodationTypesRequest.ToListAsync());
            }

            if (types.Any())
            {
                // Aggregate without a seed throws on an empty sequence, hence the Any check. For
                // example, names Chalet and Camping become "Chalet, Camping", in the order the
                // query returns them.
                _accommodationType = types
                                     .Select(x => x.NameFr)
                                     .Aggregate((current, next) => $"{current}, {next}");
            }
        }

        public string Name
        {
            get => _name;
            set => SetValue(ref _name, value);
        }

        public string AccommodationType
        {
            get => _accommodationType;
            set => SetValue(ref _accommodationType, value);
        }

        public string AccommodationInformation
        {
            get => _accommodationInformation;
            set => SetValue(ref _accommodationInformation, value);
        }
    }
}
