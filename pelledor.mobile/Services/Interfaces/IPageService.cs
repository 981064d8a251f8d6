using System;
using System.Threading.Tasks;
using pelledor.mobile.Interfaces;

namespace pelledor.mobile.Services.Interfaces
{
    public interface IPageService
    {
        Task PushAsync(IPage page);
        /// <summary>
        /// The generic and Type overloads take the page's constructor args, none or null for the
        /// parameterless one, instead of a page instance.
        /// </summary>
        Task PushPageAsync<T>(params object[] args) where T : IPage;
        Task PushPageAsync(Type type, params object[] args);
        Task PushModalAsync(pelledor.mobile.Interfaces.IPage page);
        Task PushModalAsync<T>(params object[] args) where T : IPage;
        /// <summary>
        /// Pops are not animated unless true is passed.
        /// </summary>
        Task PopAsync(bool animated = false);
        Task PopModalAsync(bool animated = false);
        Task PopToRootAsync();
        Task<bool> DisplayAlert(string title, string message, string accept, string cancel);
        void SetPage(pelledor.mobile.Interfaces.IPage page);
        void SetPage<T>(params object[] args) where T : IPage;
    }
}
