/*
 * Caches image bytes as files through a Storage object and returns them as Xamarin.Forms image
 * sources. Files are named by an id built from a photo's folder, file name and date.
 */
using System;
using System.IO;
using Xamarin.Forms;

namespace MelnoLia.Platform.Core
{
    public abstract class LocalCache
    {
        public static string GetResFileName(string id, bool isPng) => id + (isPng ? ".png" : ".jpg");

        /// <summary>
        /// Keeps only the last folder of the directory. For example, "a/b/c.jpg" gives "b_c_" plus
        /// the date as 14 digits, while "b/c.jpg", whose directory has no slash, gives "_c_" plus
        /// the date.
        /// </summary>
        public static string PathToId(string sourcePath, DateTime date)
        {
            string fileName = Path.GetFileNameWithoutExtension(sourcePath);
            string dirName = Path.GetDirectoryName(sourcePath);
            if (dirName.Contains("/"))
                dirName = dirName.Substring(dirName.LastIndexOf("/", StringComparison.Ordinal) + 1);
            else
                dirName = string.Empty;
            return string.Format("{0}_{1}_{2:yyyyMMddHHmmss}", dirName, fileName, date);
        }

        protected Storage storageObj;

        public void Initalize(Storage storage)
        {
            this.storageObj = storage;
        }

        public ImageSource GetImageSource(string resFileName)
        {
            return this.storageObj?.RestoreAsImageSource(resFileName);
        }

        /// <summary>
        /// Until Initalize has supplied a Storage, nothing is written and null is returned.
        /// </summary>
        public ImageSource SaveToCache(byte[] image, string id, bool isPng)
        {
            string resFileName = GetResFileName(id, isPng);
            this.storageObj?.PreserveBytes(image, resFileName);
            return this.GetImageSource(resFileName);
        }
    }
}
