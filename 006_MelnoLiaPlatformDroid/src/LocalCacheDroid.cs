/*
 * Stores and loads cached images as files named from an id, choosing the name by the PNG flag.
 */
using Android.Graphics;
using MelnoLia.Platform.Core;

namespace MelnoLia.Platform.Droid
{
    public class LocalCacheDroid : LocalCache
    {
        /// <summary>
        /// Always resolves the non-PNG file name for the id.
        /// </summary>
        public static string GetCachePath(string id)
        {
            return StorageDroid.GetFilePath(GetResFileName(id, false));
        }

        /// <summary>
        /// Writes the bitmap, disposes it and returns the file's path; the caller must not use the
        /// bitmap afterwards.
        /// </summary>
        public static string SaveToCachedAndDispose(Bitmap bitmap, string id, bool isPng, int size, bool flag)
        {
            if (bitmap == null)
                return null;

            string fileName = GetResFileName(id, isPng);
            StorageDroid.PreserveImage(bitmap, fileName);
            bitmap.Dispose();
            return StorageDroid.GetFilePath(fileName);
        }

        public static Core.Image GetImage(string id, bool isPng)
        {
            Bitmap bitmap = StorageDroid.RestoreImage(GetResFileName(id, isPng));
            return bitmap == null ? null : new ImageDroid(bitmap);
        }

        /// <summary>
        /// Same write, but the bitmap stays alive and is wrapped for further use.
        /// </summary>
        public static Core.Image ConvertToCached(Bitmap bitmap, string id, bool isPng, int size, bool flag)
        {
            if (bitmap == null)
                return null;

            StorageDroid.PreserveImage(bitmap, GetResFileName(id, isPng));
            return new ImageDroid(bitmap);
        }
    }
}
