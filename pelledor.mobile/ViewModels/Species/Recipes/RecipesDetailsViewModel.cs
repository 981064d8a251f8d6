/*
 * Prepares one recipe for display. Init loads the recipe's image rows from the local table, starts
 * a background preload of those images and exposes their relative URLs as Images. The ingredients,
 * directions, details and suggestions sections are each reduced from HTML to decoded plain text,
 * with "##" markers turned into bullets. The title, introduction and author are copied as they
 * are. The image query runs through a blocking helper, so Init does not return until it has
 * finished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using pelledor.common.MobileTables;
using pelledor.mobile.Services.CrossSaveAndLoad;
using pelledor.mobile.Services.Data;
using HtmlAgilityPack;
using pelledor.mobile.Extensions;
using pelledor.mobile.Helpers;

namespace pelledor.mobile.ViewModels.Species.Recipes
{
    public class RecipesDetailsViewModel : BaseViewModel
    {
        private string _author;
        private string _details;
        private string _directions;
        private string _ingredients;
        private string _nameFr;
        private string _suggestions;
        private string _introduction;
        private IList<string> _images;
        private readonly ICrossSaveAndLoad _crossSaveAndLoad;
        private readonly IDatabaseTable<RecipesImages> _recipesImagesDataTable;

		public RecipesDetailsViewModel(DatabaseContext context, ICrossSaveAndLoad crossSaveAndLoad)
		{
            _recipesImagesDataTable = context.GetTable<RecipesImages>();
            _crossSaveAndLoad = crossSaveAndLoad;
        }

		public string Introduction
		{
			get => _introduction;
			set => SetValue(ref _introduction, value);
		}

		public string Ingredients
		{
			get => _ingredients;
			set => SetValue(ref _ingredients, value);
		}

		public string Directions
		{
			get => _directions;
			set => SetValue(ref _directions, value);
		}

		public string Details
		{
			get => _details;
			set => SetValue(ref _details, value);
		}

		public string Suggestions
		{
			get => _suggestions;
			set => SetValue(ref _suggestions, value);
		}

		public string Author
		{
			get => _author;
			set => SetValue(ref _author, value);
		}

		public string NameFr
		{
			get => _nameFr;
			set => SetValue(ref _nameFr, value);
		}

        public IList<string> Images
        {
            get => _images;
            set => SetValue(ref _images, value);
        }

        public void Init(common.MobileTables.Recipes recipe)
		{
            Title = recipe.NameFr;

            var requestRecipesImages = _recipesImagesDataTable.table.Where(x => x.Recipes_Id == recipe.Id);

            // LoadAllAsync is called with 1000, and RunSync blocks the calling thread until the
            // rows arrive.
            var recipesImages = AsyncHelpers.RunSync(() => requestRecipesImages.LoadAllAsync(1000));

            // With no image rows, Images is left unset and no preload starts.
            if (recipesImages.ToList().Count > 0)
            {
                // The preload task is handed to FireAndForget instead of being awaited, so Init
                // fills in the text fields without waiting for the images.
                TaskExtensions.FireAndForget(_crossSaveAndLoad.Preload(recipesImages.Select(x => x.ImageRelativeUrl)));
                Images = recipesImages.Select(x => x.ImageRelativeUrl).ToList();
            }

            Introduction = recipe.Introduction;

            // One HtmlDocument serves all four sections, and each LoadHtml call replaces the
            // content parsed before it.
            var doc = new HtmlDocument();
            // Each section is shown from its parsed document's decoded text, with its "##" markers
            // turned into bullets. Each Replace throws if that section is null.
            doc.LoadHtml(recipe.Ingredients.Replace("##", "• "));
			// InnerText keeps entities encoded, so DeEntitize is needed. For example, "##Salt
			// &amp; pepper" becomes "• Salt &amp; pepper" before parsing and ends as "• Salt &
			// pepper".
			Ingredients = HtmlEntity.DeEntitize(doc.DocumentNode.InnerText);

            doc.LoadHtml(recipe.Directions.Replace("##", "• "));
			Directions = HtmlEntity.DeEntitize(doc.DocumentNode.InnerText);

            doc.LoadHtml(recipe.Details.Replace("##", "• "));
			Details = HtmlEntity.DeEntitize(doc.DocumentNode.InnerText);

            doc.LoadHtml(recipe.Suggestions.Replace("##", "• "));
			Suggestions = HtmlEntity.DeEntitize(doc.DocumentNode.InnerText);

			Author = recipe.Author;
		}
	}
}
