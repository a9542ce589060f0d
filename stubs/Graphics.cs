// Stand-in for Android.Graphics of the Android runtime: bitmaps, which it decodes and scales with SkiaSharp, and the
// colour and drawable that a window background takes. It is not Android: see README.md.
using System;
using System.IO;
using SkiaSharp;

namespace Android.Graphics
{
    public class Bitmap
    {
        private readonly SKBitmap pixels;

        internal Bitmap(SKBitmap pixels)
        {
            this.pixels = pixels;
        }

        public int Width => pixels.Width;

        public int Height => pixels.Height;

        // Stretches src to the new size; with filter it blends neighbouring pixels, without it takes the nearest one.
        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
        {
            return new Bitmap(src.pixels.Resize(src.pixels.Info.WithSize(dstWidth, dstHeight), new SKSamplingOptions(filter ? SKFilterMode.Linear : SKFilterMode.Nearest)));
        }
    }

    public static class BitmapFactory
    {
        public class Options
        {
            public int InSampleSize { get; set; }
        }

        // Decodes the image, keeping one pixel in InSampleSize each way; null where the data is no image.
        public static Bitmap DecodeStream(Stream stream, Rect outPadding, Options opts)
        {
            var pixels = SKBitmap.Decode(stream);
            if (pixels != null && opts != null && opts.InSampleSize > 1)
            {
                pixels = pixels.Resize(pixels.Info.WithSize(pixels.Width / opts.InSampleSize, pixels.Height / opts.InSampleSize), new SKSamplingOptions(SKFilterMode.Nearest));
            }
            return pixels == null ? null : new Bitmap(pixels);
        }
    }

    public class Rect
    {
    }

    // ARGB 0.
    public struct Color
    {
        public static Color Transparent => default;
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable
    {
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Android.Graphics.Color color)
        {
        }
    }
}
