/*
 * Builds, for one place, two comma-separated lists of activity names split by season, ready to
 * bind. The constructor only fetches the two tables. Init then reads the place's link rows, loads
 * the activities whose Id appears in them, and groups those activities by their Season value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autofac;
using pelledor.common.MobileTables;
using pelledor.common.DTOs;
using pelledor.common.Interfaces;
using pelledor.mobile.Helpers;
using pelledor.mobile.Resources;
using pelledor.mobile.Services.Data;

namespace pelledor.mobile.ViewModels.Places
{
    public class PlaceActivitiesViewModel : BaseViewModel
    {
        readonly IDataService _dataService;

        string _name;
        string _summerActivities;
        string _winterActivities;

        readonly IDatabaseTable<ActivityPlaces> _activitiesPlacesDataTable;
        readonly IDatabaseTable<Activities> _activitiesDataTable;

        public string Name
        {
            get => _name;
            set => SetValue(ref _name, value);
        }

        public string SummerActivities
        {
            get => _summerActivities;
            set => SetValue(ref _summerActivities, value);
        }

        public string WinterActivities
        {
            get => _winterActivities;
            set => SetValue(ref _winterActivities, value);
        }

        public PlaceActivitiesViewModel(DatabaseContext context, IDataService dataService)
        {
            _dataService = dataService;

            _activitiesDataTable = context.GetTable<Activities>();
            _activitiesPlacesDataTable = context.GetTable<ActivityPlaces>();
        }

        /// <summary>
        /// Both queries run synchronously on the calling thread through AsyncHelpers.RunSync. A
        /// null place throws before any query runs.
        /// </summary>
        public void Init(pelledor.common.MobileTables.Places place)
        {
            _name = place.NameFr;
            Title = "Activités";

            var activitiesRequest     = _activitiesPlacesDataTable.table.Where(x => x.Place_Id == place.Id);
            // This is a lazy projection of Activity_Id over the loaded link rows. It is enumerated
            // by Any and again inside the Contains of the next query.
            var activitiesIds = AsyncHelpers.RunSync(() => activitiesRequest.ToEnumerableAsync()).Select(x => x.Activity_Id);

            IEnumerable<Activities> activities = new List<Activities>();

            // With no linked ids, the activities query is skipped and both season strings stay
            // null.
            if (activitiesIds.Any())
            {
                var request      = _activitiesDataTable.table.Where(x => activitiesIds.Contains(x.Id));
                activities = AsyncHelpers.RunSync(() => request.ToEnumerableAsync());
            }

            // Season 0 counts as summer and Season 1 as winter. An activity with any other Season
            // value lands in neither list.
            var summerActivities = activities.Where(x => x.Season == 0);

            if (summerActivities.Any())
            {
                // Aggregate has no seed, so the Any check guards against an exception on an empty
                // season. For example, Fishing, Hiking and Canoe become "Fishing, Hiking, Canoe".
                _summerActivities = summerActivities.Select(x => x.NameFr)
                                    .Aggregate((current, next) => $"{current}, {next}");
            }

            var winterActivities = activities.Where(x => x.Season == 1);

            if (winterActivities.Any())
            {
                _winterActivities = winterActivities.Select(x => x.NameFr)
                                    .Aggregate((current, next) => $"{current}, {next}");
            }
        }
    }
}
