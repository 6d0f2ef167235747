/*
 * Stores and reloads app data as files under the app's external files directory on Android: typed
 * objects as XML, raw bytes, UTF-8 text and bitmaps. Every method rebuilds the base path from
 * GlobalsDroid.ApplicationContext.GetExternalFilesDir(null) on each call, so no path is kept
 * between calls. Byte and image writes, image reads and GetFilePath share a fixed "cache"
 * subfolder, while objects and text go to the root or a caller-chosen subfolder. Restore<T> finds
 * what Preserve<T> wrote only when called with the same type, id and subDir, since both build the
 * path the same way and take the file name from Storage.GenerateName<T>(id).
 */
using System;
using MelnoLia.Platform.Core;

namespace MelnoLia.Platform.Droid
{
    public class StorageDroid : Storage
    {
        /// <summary>
        /// Saves with an empty id, so the parameterless Restore&lt;T&gt; of the same T reads it
        /// back.
        /// </summary>
        public override void Preserve<T>(T obj)
        {
            Preserve(obj, string.Empty);
        }

        public override void Preserve<T>(T obj, string id, string subDir = "")
        {
            string fileName = string.Empty;
            string file = string.Empty;
            try
            {
                string path = GlobalsDroid.ApplicationContext.GetExternalFilesDir(null).Path;
                // An empty subDir keeps the file in the root; otherwise the folder is appended
                // after a slash, e.g. root "/x/files" and subDir "data" give "/x/files/data".
                if (subDir != "")
                    path = $"{path}/{subDir}";
                // The folder must exist before File.Open, because FileMode.Create does not create
                // missing directories.
                if (!System.IO.Directory.Exists(path))
                    System.IO.Directory.CreateDirectory(path);
                fileName = Storage.GenerateName<T>(id);
                file = System.IO.Path.Combine(path, fileName);
                // An existing file is removed first, so the result holds only this serialization.
                if (System.IO.File.Exists(file))
                    System.IO.File.Delete(file);
                // Constructing XmlSerializer throws if T cannot be serialized as XML, for example
                // a type without a parameterless constructor, and that exception reaches the
                // caller.
                var xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
                using (var fs = System.IO.File.Open(file, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                using (var sw = new System.IO.StreamWriter(fs))
                    xmlSerializer.Serialize(sw, obj);
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// The file name is relative to the "cache" subfolder, the same folder GetFilePath and the
        /// image methods use.
        /// </summary>
        public override void PreserveBytes(byte[] data, string file)
        {
            string fileName = string.Empty;
            try
            {

                string cachepath = GlobalsDroid.ApplicationContext.GetExternalFilesDir(null).Path + "/cache";
                if (!System.IO.Directory.Exists(cachepath))
                    System.IO.Directory.CreateDirectory(cachepath);
                fileName = System.IO.Path.Combine(cachepath, file);
                if (System.IO.File.Exists(fileName))
                    System.IO.File.Delete(fileName);
                // data.Length is read, so data must not be null; an empty array yields an empty
                // file.
                using (var fs = new System.IO.FileStream(fileName, System.IO.FileMode.Create))
                    fs.Write(data, 0, data.Length);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Unlike the other writers, this keeps an existing file unless overwrite is true; with
        /// overwrite false and a file present, it returns without writing.
        /// </summary>
        public override void PreserveText(string text, string subDir, string file, bool overwrite = false)
        {
            string fileName = string.Empty;
            try
            {
                string cachepath = GlobalsDroid.ApplicationContext.GetExternalFilesDir(null).Path + $"/{subDir}";
                if (!System.IO.Directory.Exists(cachepath))
                    System.IO.Directory.CreateDirectory(cachepath);
                fileName = System.IO.Path.Combine(cachepath, file);
                if (System.IO.File.Exists(fileName))
                {
                    if (overwrite)
                        System.IO.File.Delete(fileName);
                    else
                        return;
                }

                // Encoding.UTF8 makes WriteAllText put a byte order mark at the start of the file.
                System.IO.File.WriteAllText(fileName, text, System.Text.Encoding.UTF8);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Builds the same folder path that Preserve and Restore use for a given subDir.
        /// </summary>
        public override string GetStoragePath(string subDir = "")
        {
            if (subDir == "")
                return GlobalsDroid.ApplicationContext.GetExternalFilesDir(null).Path;
            else
                return GlobalsDroid.ApplicationContext.GetExternalFilesDir(null).Path + $"/{subDir}";
        }

        /// <summary>
        /// Only a ".png" extension, in any letter case, gives PNG; any other or missing extension
        /// writes JPEG at quality 100, e.g. "a.gif" ends up holding JPEG data.
        /// </summary>
        public static void PreserveImage(Android.Graphics.Bitmap bitmap, string fileName)
        {
            string file = string.Empty;
            try
            {

                string cachepath = GlobalsDroid.ApplicationContext.GetExternalFilesDir(null).Path + "/cache";
                if (!System.IO.Directory.Exists(cachepath))
                    System.IO.Directory.CreateDirectory(cachepath);

                string extension = System.IO.Path.GetExtension(fileName);
                bool IsPng = !string.IsNullOrWhiteSpace(extension) && extension.ToLower() == ".png";

                file = System.IO.Path.Combine(cachepath, fileName);
                if (System.IO.File.Exists(file))
                    System.IO.File.Delete(file);
                using (var fs = new System.IO.FileStream(file, System.IO.FileMode.Create))
                {
                    // Marks the passed bitmap itself as having an alpha channel, so the PNG output
                    // can keep transparency.
                    if (IsPng)
                        bitmap.HasAlpha = true;

                    bitmap.Compress(IsPng ? Android.Graphics.Bitmap.CompressFormat.Png : Android.Graphics.Bitmap.CompressFormat.Jpeg, 100, fs);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads back what the parameterless Preserve&lt;T&gt; wrote.
        /// </summary>
        public override T Restore<T>()
        {
            return Restore<T>(string.Empty);
        }

        public override T Restore<T>(string id, string subDir = "")
        {
            string fileName = string.Empty;
            string file = string.Empty;

            try
            {
                string path = GlobalsDroid.ApplicationContext.GetExternalFilesDir(null).Path;
                if (subDir != "")
                    path = $"{path}/{subDir}";
                fileName = Storage.GenerateName<T>(id);
                file = System.IO.Path.Combine(path, fileName);
                // A missing file yields default(T), which is null for reference types, instead of
                // an exception; a file whose XML does not match T throws from Deserialize.
                if (!System.IO.File.Exists(file))
                    return default(T);
                var xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
                using (var fs = System.IO.File.Open(file, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                using (var sr = new System.IO.StreamReader(fs))
                {
                    return (T)xmlSerializer.Deserialize(sr);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Only builds the path inside the "cache" subfolder and does not check that the file
        /// exists.
        /// </summary>
        public static string GetFilePath(string fileName)
        {
            return System.IO.Path.Combine(GlobalsDroid.ApplicationContext.GetExternalFilesDir(null).Path + "/cache", fileName);
        }

        /// <summary>
        /// Returns null when the file is absent; decoding requests ARGB_8888, which uses four bytes
        /// per pixel.
        /// </summary>
        public static Android.Graphics.Bitmap RestoreImage(string fileName)
        {
            string file = string.Empty;
            try
            {
                file = System.IO.Path.Combine(GlobalsDroid.ApplicationContext.GetExternalFilesDir(null).Path + "/cache", fileName);
                var options = new Android.Graphics.BitmapFactory.Options()
                {
                    InPreferredConfig = Android.Graphics.Bitmap.Config.Argb8888
                };
                if (!System.IO.File.Exists(file))
                    return null;
                return Android.Graphics.BitmapFactory.DecodeFile(file, options);

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns null when the cached file is absent; otherwise the image source holds only the
        /// path.
        /// </summary>
        public override Xamarin.Forms.ImageSource RestoreAsImageSource(string fileName)
        {
            string file = string.Empty;
            try
            {
                file = System.IO.Path.Combine(GlobalsDroid.ApplicationContext.GetExternalFilesDir(null).Path + "/cache", fileName);
                if (!System.IO.File.Exists(file))
                    return null;
                return Xamarin.Forms.ImageSource.FromFile(file);

            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
