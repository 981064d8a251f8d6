using System;
using System.Threading.Tasks;
using pelledor.mobile.Interfaces;

namespace pelledor.mobile.Services.Interfaces
{
    public interface IPageService
    {
        Task PushAsync(IPage page);
        /// <summary>
        /// The generic and Type overloads take optional args, defaulting to null, instead of a page
        /// instance.
        /// </summary>
        Task PushPageAsync<T>(object[] args = null) where T : IPage;
        Task PushPageAsync(Type type, object[] args = null);
        Task PushModalAsync(pelledor.mobile.Interfaces.IPage page);
        Task PushModalAsync<T>(object[] args = null) where T : IPage;
        /// <summary>
        /// Pops are not animated unless true is passed.
        /// </summary>
        Task PopAsync(bool animated = false);
        Task PopModalAsync(bool animated = false);
        Task PopToRootAsync();
        Task<bool> DisplayAlert(string title, string message, string accept, string cancel);
        void SetPage(pelledor.mobile.Interfaces.IPage page);
        void SetPage<T>(object[] args = null) where T : IPage;
    }
}
