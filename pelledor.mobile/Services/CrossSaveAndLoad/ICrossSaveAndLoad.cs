using System.Collections.Generic;
using System.Threading.Tasks;

namespace pelledor.mobile.Services.CrossSaveAndLoad
{
    /// <summary>
    /// Files kept in the app's data folder, looked up by file name.
    /// </summary>
    public interface ICrossSaveAndLoad
    {
        /// <summary>
        /// Returns null when no file of that name has been saved.
        /// </summary>
        Task<SavedFile> GetImage(string name);
        /// <summary>
        /// Returns the path of the written file.
        /// </summary>
        Task<string> SaveImage(string name, byte[] bytes);
        /// <summary>
        /// Downloads the url and saves it under the last segment of its path.
        /// </summary>
        Task Save(string url);
        /// <summary>
        /// Saves each url whose file is not saved yet.
        /// </summary>
        Task Preload(IEnumerable<string> urls);
        /// <summary>
        /// Returns null when the file does not exist.
        /// </summary>
        Task<string> LoadText(string name);
        Task SaveText(string name, string text);
    }
}
