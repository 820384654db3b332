// Stand-in for the Windows API (Windows.Storage), which these machines lack; OCR is handed to tesseract.
using System.IO;
using System.Threading.Tasks;

namespace Windows.Storage
{
    public enum FileAccessMode
    {
        Read
    }

    public class StorageFile
    {
        private readonly string path;

        private StorageFile(string path)
        {
            this.path = path;
        }

        public static Task<StorageFile> GetFileFromPathAsync(string path)
        {
            return Task.FromResult(new StorageFile(path));
        }

        /// <summary>Opens the file for reading; a missing file throws, as on Windows.</summary>
        public Task<Stream> OpenAsync(FileAccessMode accessMode)
        {
            return Task.FromResult<Stream>(File.OpenRead(path));
        }
    }
}
