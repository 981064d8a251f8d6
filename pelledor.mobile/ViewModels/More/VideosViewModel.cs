/*
 * Lists the videos from the data service and opens the video page for a chosen one. It also offers
 * a button that opens a fixed media library web page in the browser. Init fills the rows, and
 * selection pushes each row's page with its stored parameters and then clears the selection.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using pelledor.common.MobileTables;
using pelledor.mobile.Services.Data;
using pelledor.mobile.Services.Interfaces;
using pelledor.mobile.Extensions;
using pelledor.mobile.Models;
using System.Collections.ObjectModel;
using pelledor.mobile.Views.More.Video;

namespace pelledor.mobile.ViewModels.More
{
	public class VideosViewModel : BaseViewModel
	{
        private readonly IPageService _pageService;
        private readonly IDataService _dataService;

        private ObservableCollection<SimpleViewCellModel> _items;
        private SimpleViewCellModel _selectedItem;

        /// <summary>
        /// A new Command is built each time this property is read.
        /// </summary>
        public ICommand OpenMultimediaLibraryButtonLinkCommand => new Command(async () => await OpenMultimediaLibraryLink());

        public VideosViewModel(DatabaseContext context, IDataService dataService, IPageService pageService)
        {
            _pageService = pageService;
            _dataService = dataService;
            Items = new ObservableCollection<SimpleViewCellModel>();
			Title = "Vidéos"; 

			SelectItemCommand = new Command<SimpleViewCellModel>(async x => await SelectItem(x));
		}

        private async Task OpenMultimediaLibraryLink()
        {
            await Browser.OpenAsync(new Uri("https://hunters-federation.example/la-federation/mediatheque/"));
        }

        public void Init()
        {
			// Rows are appended to the collection made in the constructor, so every call to Init
			// adds a full set.
			var videos = _dataService.GetVideosList();
            foreach (var video in videos)
            {
                Items.Add(new SimpleViewCellModel
				{
					Text = video.Title,
					PageType = typeof(Video),
					Params = new object[]
                    {
                        video.Title,
                        video.Description,
                        string.Empty,
                        video.VimeoVideoId
                    }
				});
            }
        }

        public ObservableCollection<SimpleViewCellModel> Items
        {
            get => _items;
            set => SetValue(ref _items, value);
        }

        public SimpleViewCellModel SelectedItem
        {
            get => _selectedItem;
            set => SetValue(ref _selectedItem, value);
        }

        public ICommand SelectItemCommand { get; }

        public async Task SelectItem(SimpleViewCellModel item)
		{
			if (item == null)
				return;

			await _pageService.PushPageAsync(item.PageType, item.Params);
			SelectedItem = null;
		}
	}
}
