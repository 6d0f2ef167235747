/*
 * Names cached image files and writes and reads them through a Storage object, which must be
 * supplied through Initalize before the cache methods do anything.
 */
using System;
using System.IO;
using Xamarin.Forms;

namespace MelnoLia.Platform.Core
{
    public abstract class LocalCache
    {
        protected Storage storageObj;


        public static string GetResFileName(string id, bool isPng)
        {
            return id + (isPng ? ".png" : ".jpg");
        }

        /// <summary>
        /// Joins the parent folder, the file name and a timestamp with '_'. '/a/Camera/IMG_1.jpg'
        /// gives 'Camera_IMG_1_' plus 14 date digits, and a directory containing no '/' gives an
        /// empty folder part.
        /// </summary>
        public static string PathToId(string sourcePath, DateTime date)
        {
            var name = Path.GetFileNameWithoutExtension(sourcePath);
            var dir = Path.GetDirectoryName(sourcePath);
            if (dir.Contains("/"))
            {
                dir = dir.Substring(dir.LastIndexOf("/", StringComparison.Ordinal) + 1);
            }
            else
            {
                dir = string.Empty;
            }

            return string.Format("{0}_{1}_{2:yyyyMMddHHmmss}", dir, name, date);
        }

        public void Initalize(Storage storage)
        {
            storageObj = storage;
        }

        public ImageSource GetImageSource(string resFileName)
        {
            return storageObj?.RestoreAsImageSource(resFileName);
        }

        /// <summary>
        /// When no storage has been set, nothing is written and null is returned.
        /// </summary>
        public ImageSource SaveToCache(byte[] image, string id, bool isPng)
        {
            var resName = GetResFileName(id, isPng);
            storageObj?.PreserveBytes(image, resName);
            return GetImageSource(resName);
        }
    }
}
