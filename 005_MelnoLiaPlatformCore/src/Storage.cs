/*
 * Platform storage contract for saving and restoring objects, bytes and text, and for reading
 * files back as image sources.
 */
using System;
using Xamarin.Forms;

namespace MelnoLia.Platform.Core
{
    public abstract class Storage
    {
        /// <summary>
        /// Builds a file name from the type's short name, an optional id and ".alvarix". For example, T
        /// of System.String with id "x" gives "String_x.alvarix", and a blank id gives "String.alvarix".
        /// </summary>
        protected static string GenerateName<T>(string id)
        {
            string fullTypeName = typeof(T).ToString();
            int index = fullTypeName.LastIndexOf('.') + 1;
            return fullTypeName.Substring(index) + (string.IsNullOrWhiteSpace(id) ? "" : ("_" + id)) + ".alvarix";
        }

        public abstract void Preserve<T>(T obj);
        public abstract void Preserve<T>(T obj, string id, string subDir = "");

        public abstract void PreserveBytes(byte[] data, string file);
        public abstract void PreserveText(string txt, string subDir, string file, bool overwrite = false);

        public abstract string GetStoragePath(string subDir = "");

        public abstract T Restore<T>();
        public abstract T Restore<T>(string id, string subDir = "");

        public abstract ImageSource RestoreAsImageSource(string fileName);

    }
}
