/*
 * Copies a file bundled in the Android app's assets to a path on the device file system.
 */
using Xamarin.Forms;
using pelledor.mobile.Services.FileAccess;
using System.IO;
using Android.App;

namespace pelledor.mobile.Droid.Helpers
{
    public class FileAccessHelper : IFileAccess
    {
        public void CopyFileFromResources(string fileName, string destinationPath)
        {
            using (var br = new BinaryReader(Android.App.Application.Context.Assets.Open(fileName)))
            {
                // FileMode.Create overwrites any existing file, and the loop copies 2048-byte
                // chunks until Read returns 0 at the end of the asset.
                using (var bw = new BinaryWriter(new FileStream(destinationPath, FileMode.Create)))
                {
                    byte[] buffer = new byte[2048];
                    int length = 0;
                    while ((length = br.Read(buffer, 0, buffer.Length)) > 0)
                        bw.Write(buffer, 0, length);
                }
            }
        }
    }
}
