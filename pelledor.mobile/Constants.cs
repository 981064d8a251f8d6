using System;
using System.IO;

namespace pelledor.mobile
{
    public static class Constants
    {
        /// <summary>
        /// The local SQLite file in the app's personal folder, the same file the sync store opens.
        /// </summary>
        public static string LocalDatabase => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "localstore.db");
    }
}
