namespace pelledor.mobile.Services.CrossSaveAndLoad
{
    /// <summary>
    /// A file saved in the app's data folder.
    /// </summary>
    public class SavedFile
    {
        public SavedFile(string path)
        {
            Path = path;
        }

        public string Path { get; }
    }
}
