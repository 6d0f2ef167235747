/*
 * Decodes image files for display: one method reads only the stored dimensions, the other loads a
 * memory-reduced copy and turns it upright by a given angle.
 */
using System;
using Android.Graphics;

namespace MelnoLia.Platform.Droid
{
    public static class BitmapHelper
    {
        public static System.Drawing.Size GetBitmapSize(string path)
        {
            // InJustDecodeBounds makes DecodeFile fill OutWidth and OutHeight without allocating
            // any pixels.
            var options = new BitmapFactory.Options { InJustDecodeBounds = true };
            BitmapFactory.DecodeFile(path, options);
            return new System.Drawing.Size(options.OutWidth, options.OutHeight);
        }

        /// <summary>
        /// Decodes the file sampled down by a power of two to no less than the requested size, then
        /// rotates it. Returns null when the file can't be decoded or memory runs out.
        /// </summary>
        public static Bitmap DecodeBitmap(string path, long mediaId, int reqWidth, int reqHeight, int rotationDeg)
        {
            try
            {
                var options = new BitmapFactory.Options { InJustDecodeBounds = true };
                BitmapFactory.DecodeFile(path, options);

                int width = options.OutWidth, height = options.OutHeight;
                // Compare against the size the picture will have after turning, so a 90 or 270
                // degree rotation swaps the sides.
                if (rotationDeg == 90 || rotationDeg == 270)
                {
                    width = options.OutHeight;
                    height = options.OutWidth;
                }
                int sampleSize = 1;
                // Doubles the sample while the next halving still meets both requests, e.g.
                // 4000x3000 asked at 1000x700 gives 2 then 4, and stops before 8 since 4000/8 =
                // 500 is below 1000.
                if (reqWidth > 0 && reqHeight > 0)
                    while (width / (sampleSize * 2) >= reqWidth && height / (sampleSize * 2) >= reqHeight)
                        sampleSize *= 2;

                options.InJustDecodeBounds = false;
                options.InSampleSize = sampleSize;
                options.InPreferredConfig = Bitmap.Config.Argb8888;
                Bitmap bitmap = BitmapFactory.DecodeFile(path, options);
                // A zero angle needs no copy, and a null decode result is passed straight on.
                if (bitmap == null || rotationDeg == 0)
                    return bitmap;

                var matrix = new Matrix();
                matrix.PostRotate(rotationDeg);
                Bitmap rotated = Bitmap.CreateBitmap(bitmap, 0, 0, bitmap.Width, bitmap.Height, matrix, true);
                // The unrotated source is released to free its memory.
                bitmap.Dispose();
                return rotated;
            }
            catch (OutOfMemoryException)
            {
                return null;
            }
        }
    }
}
