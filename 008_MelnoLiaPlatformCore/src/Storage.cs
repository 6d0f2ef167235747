/*
 * Abstract persistence of objects, bytes and text files, with restore methods and an ImageSource
 * loader; GenerateName derives a file name from a type.
 */
using System;
using Xamarin.Forms;

namespace MelnoLia.Platform.Core
{
    public abstract class Storage
    {
        /// <summary>
        /// Takes the type name after its last '.', adds '_' and the id when the id is not blank,
        /// then the fixed extension; Device with id 'x' gives 'Device_x.alvarix'.
        /// </summary>
        protected static string GenerateName<T>(string id)
        {
            var type = typeof(T).ToString();
            return type.Substring(type.LastIndexOf('.') + 1) + (string.IsNullOrWhiteSpace(id) ? "" : "_" + id) + ".alvarix";
        }

        public abstract void Preserve<T>(T obj);

        public abstract void Preserve<T>(T obj, string id, string subDir = "");

        public abstract void PreserveBytes(byte[] data, string @file);

        public abstract void PreserveText(string txt, string subDir, string @file, bool overwrite = false);

        public abstract string GetStoragePath(string subDir = "");

        public abstract T Restore<T>();

        public abstract T Restore<T>(string id, string subDir = "");

        public abstract ImageSource RestoreAsImageSource(string fileName);
    }
}
