// Stands in for Android.Graphics.Bitmap: a plain holder of an image's size; it keeps no pixels.
using System.IO;

namespace Android.Graphics
{
    public class Bitmap
    {
        internal Bitmap(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }

        public int Height { get; }

        public static Bitmap CreateBitmap(int width, int height, Config config)
        {
            return new Bitmap(width, height);
        }

        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
        {
            return new Bitmap(dstWidth, dstHeight);
        }

        /// <summary>
        /// Reads the size from a PNG's header (IHDR); gives null for anything else, as Android
        /// gives null for an image it cannot decode.
        /// </summary>
        internal static Bitmap DecodePng(Stream stream)
        {
            var header = new byte[24];
            if (stream == null || stream.ReadAtLeast(header, header.Length, false) < header.Length
                || header[1] != 'P' || header[2] != 'N' || header[3] != 'G')
                return null;
            return new Bitmap(ReadBigEndian(header, 16), ReadBigEndian(header, 20));
        }

        private static int ReadBigEndian(byte[] bytes, int offset)
        {
            return bytes[offset] << 24 | bytes[offset + 1] << 16 | bytes[offset + 2] << 8 | bytes[offset + 3];
        }

        public enum Config
        {
            Argb8888
        }
    }
}
