/*
 * Stores images and text as files named by the caller, all in the personal data folder that
 * GetPath joins each name onto. Save downloads a url and writes it through SaveImage under the
 * url's last path segment. Preload asks GetImage about that same segment to skip urls already on
 * disk, so both must derive the name the same way. GetImage and LoadText return null for a missing
 * file instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace pelledor.mobile.Services.CrossSaveAndLoad
{
    /// <summary>
    /// Keeps the files in Environment.SpecialFolder.Personal, the folder of the local database.
    /// </summary>
    public class CrossSaveAndLoad : ICrossSaveAndLoad
    {
        public Task<SavedFile> GetImage(string name)
        {
            var path = GetPath(name);
            return Task.FromResult(File.Exists(path) ? new SavedFile(path) : null);
        }

        public async Task<string> SaveImage(string name, byte[] bytes)
        {
            var path = GetPath(name);
            // File.Create overwrites a file of the same name, so saving again replaces the old
            // bytes.
            using (var stream = File.Create(path))
            {
                await stream.WriteAsync(bytes, 0, bytes.Length);
            }

            return path;
        }

        public async Task Save(string url)
        {
            using (var client = new HttpClient())
            {
                // GetByteArrayAsync throws on an unsuccessful response, so nothing is written in
                // that case.
                var bytes = await client.GetByteArrayAsync(url);
                // Named like ImageService looks the file up afterwards.
                await SaveImage(new Uri(url).Segments.Last(), bytes);
            }
        }

        public async Task Preload(IEnumerable<string> urls)
        {
            foreach (var url in urls)
            {
                if (await GetImage(new Uri(url).Segments.Last()) == null)
                {
                    await Save(url);
                }
            }
        }

        public async Task<string> LoadText(string name)
        {
            var path = GetPath(name);
            if (!File.Exists(path))
            {
                return null;
            }

            using (var reader = File.OpenText(path))
            {
                return await reader.ReadToEndAsync();
            }
        }

        public async Task SaveText(string name, string text)
        {
            // CreateText replaces any existing file with the new text.
            using (var writer = File.CreateText(GetPath(name)))
            {
                await writer.WriteAsync(text);
            }
        }

        private static string GetPath(string name)
        {
            // For example, "cache.json" maps to cache.json directly inside the personal folder.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), name);
        }
    }
}
