// Stands in for Plugin.Settings' platform preferences: a JSON object of key and value kept in a
// file of the app's data folder, read again on every call.
using System;
using System.IO;
using Newtonsoft.Json.Linq;

namespace Plugin.Settings
{
    public class FileSettings
    {
        private const string FileName = "settings.json";

        private static string FilePath =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), FileName);

        public bool GetValueOrDefault(string key, bool defaultValue)
        {
            var values = Read();
            return values.TryGetValue(key, out var value) ? value.Value<bool>() : defaultValue;
        }

        public void AddOrUpdateValue(string key, bool value)
        {
            var values = Read();
            values[key] = value;
            File.WriteAllText(FilePath, values.ToString());
        }

        private static JObject Read()
        {
            return File.Exists(FilePath) ? JObject.Parse(File.ReadAllText(FilePath)) : new JObject();
        }
    }
}
