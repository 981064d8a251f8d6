/*
 * Builds the detail view of one hunting tip: Init copies its title, formats an author-and-date
 * subtitle, reduces the French HTML description to plain decoded text, and fills UrlTitles with
 * one cell view model per stored link row for that tip. The link rows come from the local table
 * through a blocking helper, so Init does not return until that query has finished.
 */
using HtmlAgilityPack;
using System.Collections.ObjectModel;
using System.Linq;
using pelledor.common;
using pelledor.common.MobileTables;
using pelledor.mobile.Helpers;
using pelledor.mobile.Services.Data;

namespace pelledor.mobile.ViewModels.Species.HuntingTips
{
    public class HuntingTipDetailsViewModel : BaseViewModel
    {
        private readonly IDatabaseTable<UrlTitles> _urlTitlesDataTable;
        private string _subTitle;
        private string _description;
        private ObservableCollection<UrlTitreViewCellViewModel> _urlTitles = new ObservableCollection<UrlTitreViewCellViewModel>();

		public HuntingTipDetailsViewModel(DatabaseContext context)
        {
            _urlTitlesDataTable = context.GetTable<UrlTitles>();
		}

		public string SubTitle
		{
			get => _subTitle;
			set => SetValue(ref _subTitle, value);
		}

		public string Description
		{
			get => _description;
			set => SetValue(ref _description, value);
		}

		public ObservableCollection<UrlTitreViewCellViewModel> UrlTitles
		{
			get => _urlTitles;
			set => SetValue(ref _urlTitles, value);
		}

		public void Init(HuntTips dto)
		{
			Title = dto.Title;
			// The published date is written day first as two-digit day, two-digit month and
			// four-digit year, separated by slashes.
			SubTitle = $"{dto.Author}, le {dto.Published:dd/MM/yyyy}";

			var doc = new HtmlDocument();
			doc.LoadHtml(dto.DescriptionFr);
			// Only the HTML's text is kept, with its entities decoded; its tags and link targets
			// are dropped.
			Description = HtmlEntity.DeEntitize(doc.DocumentNode.InnerText);

            var urlTitlesRequest = _urlTitlesDataTable.table.Where(x => x.HuntTipsId == dto.Id);

			// Null rows are skipped, and nothing clears UrlTitles first, so a second Init on the
			// same instance adds to the rows already there.
			foreach (var urlTitle in AsyncHelpers.RunSync(() => urlTitlesRequest.ToEnumerableAsync()))
			{
				if (urlTitle != null)
				{
                    var urlTitreViewModel = new UrlTitreViewCellViewModel();
					urlTitreViewModel.Init(urlTitle);
					UrlTitles.Add(urlTitreViewModel);
				}
			}
		}
	}
}
