/*
 * Shows sunrise and sunset for a chosen place and day, plus hunting start and end times half an
 * hour outside them. Init subscribes to position choices sent through the messaging center, seeds
 * the place from the app's current location and then sets Date, whose setter triggers the
 * calculation. UpdateTwilightTime reads SelectedPosition and Date, so a new position message or a
 * new date refreshes all four time strings.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using pelledor.mobile.Models;
using pelledor.mobile.Services.Interfaces;
using Innovative.SolarCalculator;
using MoreLinq;
using pelledor.mobile.Extensions;

namespace pelledor.mobile.ViewModels.More
{
    public class SunViewModel : BaseViewModel
    {
        #region fields
        private readonly IPageService _pageService;

        private string _currentPosition;
        private DateTime _date;
        private string _sunriseTime;
        private string _sunsetTime;
        private string _huntStartTime;
        private string _huntEndTime;
        private PositionModel _selectedPosition;
        #endregion

        public ICommand OpenMapCommand { get; private set; }

        public SunViewModel(IPageService pageService)
        {
            _pageService = pageService;
			Title = "Lever et coucher du soleil";

		}

		public void Init()
		{
            // Each SelectPosition message replaces the position, shows its locality and recomputes
            // the times for the current date.
            MessagingCenter.Subscribe<PositionModel>(this, "SelectPosition", (mapmodel) => 
            {
                SelectedPosition = mapmodel;
                CurrentPosition = SelectedPosition.Locality;
                UpdateTwilightTime();
            });


			// Falls back to a fixed label when no placemark or locality is known.
			CurrentPosition = App.CurrentPlacemark?.Locality == null ? "Non disponible" : App.CurrentPlacemark.Locality;
            if(App.CurrentLocation != null)
            {
				SelectedPosition = new PositionModel
				{
					Latitude = App.CurrentLocation.Latitude,
					Longitude = App.CurrentLocation.Longitude,
				};
			}
			// Set after SelectedPosition so that the computation triggered by the setter already
			// has coordinates. Without a current location that computation does nothing yet.
			Date = DateTime.Now;
            OpenMapCommand = new Command(() => _pageService.PushModalAsync(new Views.Places.PlaceFiltersMap(SelectedPosition)));
        }

        private void UpdateTwilightTime()
        {
            // With no position, the earlier strings are left as they are.
            if (SelectedPosition == null)
                return;

            // Noon of the chosen day is passed, so the calculation stays on that
            // calendar day whatever the offset from UTC.
            var noon = new DateTime(Date.Year, Date.Month, Date.Day, 12, 0, 0);
            var tz = TimeZoneInfo.Local;
            var times = new SolarTimes(noon, SelectedPosition.Latitude, SelectedPosition.Longitude);
            // Both times are converted to UTC and then to the device's local zone before
            // formatting.
            var sunrise = TimeZoneInfo.ConvertTimeFromUtc(times.Sunrise.ToUniversalTime(), tz);
            var sunset = TimeZoneInfo.ConvertTimeFromUtc(times.Sunset.ToUniversalTime(), tz);
            SunriseTime = sunrise.ToString("H:mm:ss");
            // Hunting starts 30 minutes before sunrise and ends 30 minutes after sunset. A 7:12:05
            // sunrise gives 6:42:05, and an 18:40:00 sunset gives 19:10:00.
            HuntStartTime = sunrise.AddMinutes(-30).ToString("H:mm:ss");
            SunsetTime = sunset.ToString("H:mm:ss");
            HuntEndTime = sunset.AddMinutes(30).ToString("H:mm:ss");
        }

        public DateTime Date
        {
            get { return _date; }
            set
            {
                SetValue(ref _date, value);
                // Recomputes after every assignment, even when the date is unchanged.
                UpdateTwilightTime();
            }
        }

        public string CurrentPosition
        {
            get { return _currentPosition; }
            set => SetValue(ref _currentPosition, value);
        }

        public string SunriseTime
        {
            get => _sunriseTime;
            set => SetValue(ref _sunriseTime, value);
        }

        public string SunsetTime
        {
            get => _sunsetTime;
            set => SetValue(ref _sunsetTime, value);
        }

        public string HuntStartTime
        {
            get => _huntStartTime;
            set => SetValue(ref _huntStartTime, value);
        }


        public string HuntEndTime
        {
            get => _huntEndTime;
            set => SetValue(ref _huntEndTime, value);
        }

        public PositionModel SelectedPosition
        {
            get { return _selectedPosition; }
            set => SetValue(ref _selectedPosition, value);
        }
    }
}
