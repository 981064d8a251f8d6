/*
 * Declares one operation copying a named resource file to a destination path.
 */
namespace pelledor.mobile.Services.FileAccess
{
    public interface IFileAccess
    {
        void CopyFileFromResources(string fileName, string destinationPath);
    }
}
