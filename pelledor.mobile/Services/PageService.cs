/*
 * Routes navigation and alerts through the current application's MainPage. SetPage replaces the
 * main page with a NavigationPage rooted at the given page, which gives later pushes a stack to
 * work on. The generic overloads build the page with Activator from the given arguments and do
 * nothing when Splat reports a unit-test runner. Each push and each SetPage first passes the page
 * to PageLoadEventAnalytics.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using pelledor.mobile.Interfaces;
using pelledor.mobile.Services.Interfaces;

namespace pelledor.mobile.Services
{
    public class PageService : IPageService
    {
       
        public async Task PushAsync(IPage page)
        {
            PageLoadEventAnalytics(page);

            // The 'as Page' cast yields null for an IPage that is not a Xamarin.Forms Page.
            await Application.Current.MainPage.Navigation
                .PushAsync(page as Page);
        }

        public async Task PushModalAsync(IPage page)
        {
            PageLoadEventAnalytics(page);

            await Application.Current.MainPage.Navigation
                .PushModalAsync(page as Page);
        }

        public void SetPage(IPage page)
        {
            PageLoadEventAnalytics(page);

            Application.Current.MainPage = new NavigationPage(page as Page);
        }

        public async Task PushPageAsync<T>(params object[] args) where T : IPage
        {
            if (!Splat.ModeDetector.InUnitTestRunner())
            {
                var page = CreatePage<T>(args);

                await PushAsync(page);
            }
        }

        /// <summary>
        /// Unlike the generic overloads, this one has no test-runner guard, and the created
        /// instance must implement IPage or the cast throws.
        /// </summary>
        public async Task PushPageAsync(Type type, params object[] args)
        {
            var page = (IPage)Activator.CreateInstance(type, args);

            await PushAsync(page);
        }

        public async Task PushModalAsync<T>(params object[] args) where T : IPage
        {
            if (!Splat.ModeDetector.InUnitTestRunner())
            {
                var page = CreatePage<T>(args);

                await PushModalAsync(page);
            }
        }

        public void SetPage<T>(params object[] args) where T : IPage
        {
            if (!Splat.ModeDetector.InUnitTestRunner())
            {
                SetPage(CreatePage<T>(args));
            }
        }

        /// <summary>
        /// Pops the top page of the main page's stack; animation is off unless asked for.
        /// </summary>
        public async Task PopAsync(bool animated = false)
        {
            await Application.Current.MainPage.Navigation
                .PopAsync(animated);
        }

        public async Task PopModalAsync(bool animated = false)
        {
            await Application.Current.MainPage.Navigation
                .PopModalAsync(animated);
        }

        public async Task PopToRootAsync()
        {
            await Application.Current.MainPage.Navigation
                .PopToRootAsync();
        }

        public async Task<bool> DisplayAlert(string title, string message, string accept, string cancel)
        {
            return await Application.Current.MainPage.DisplayAlert(title, message, accept, cancel);
        }

        private T CreatePage<T>(params object[] args) where T : IPage
        {
            // Activator picks the constructor that matches args; when none matches,
            // MissingMethodException is thrown.
            return (T)Activator.CreateInstance(typeof(T), args);
        }

        private void PageLoadEventAnalytics(IPage page)
        {
            var properties = new Dictionary<string, string> { { "Page name", page.GetType().Name } };
        }
    }
}
