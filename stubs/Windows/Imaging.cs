// Stand-in for the Windows API (Windows.Graphics.Imaging), which these machines lack; OCR is handed to tesseract,
// which decodes the image itself, so the bitmap carries the image file's bytes.
using System.IO;
using System.Threading.Tasks;

namespace Windows.Graphics.Imaging
{
    public class SoftwareBitmap
    {
        internal SoftwareBitmap(byte[] bytes)
        {
            Bytes = bytes;
        }

        internal byte[] Bytes { get; }
    }

    public class BitmapDecoder
    {
        private readonly byte[] bytes;

        private BitmapDecoder(byte[] bytes)
        {
            this.bytes = bytes;
        }

        public static async Task<BitmapDecoder> CreateAsync(Stream stream)
        {
            var buffer = new MemoryStream();
            await stream.CopyToAsync(buffer);
            return new BitmapDecoder(buffer.ToArray());
        }

        public Task<SoftwareBitmap> GetSoftwareBitmapAsync()
        {
            return Task.FromResult(new SoftwareBitmap(bytes));
        }
    }
}
