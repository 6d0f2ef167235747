/*
 * Cleans names used for local files and for FTP directory paths.
 */
using System;
using System.Linq;

namespace MobilePhotoKiosk.HelperClass
{
    public class FileAndDirHelper
    {
        /// <summary>
        /// Unlike DirectoryNameNormailzer, both kinds of slash become spaces, '#' is kept and the
        /// result is trimmed. For example, "a/b?.jpg" becomes "a b .jpg".
        /// </summary>
        public static string NormalizeFileName(string fileName)
        {
            fileName = fileName.Replace("\"", "''");
            var invalids = new[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' };
            return invalids.Aggregate(fileName, (current, ichar) => current.Replace(ichar, ' ')).Trim();
        }

        /// <summary>
        /// Cleans each "/"-separated segment separately by recursing on everything before the last
        /// slash. Only the outermost call restores a leading slash. For example, "/x:y/a*b/"
        /// becomes "/x y/a b/", keeping the trailing slash. A segment that cleans to blank, as in
        /// "?/b", disappears, so that example gives "b".
        /// </summary>
        public static string NormalizeFtpDirectory(string directory)
        {
            var isAbs = directory.StartsWith("/");

            directory = directory.TrimStart('/');
            string parent = String.Empty;
            if (directory.Contains('/'))
            {
                parent = NormalizeFtpDirectory(directory.Substring(0, directory.LastIndexOf('/')));
                directory = directory.Substring(directory.LastIndexOf('/') + 1);
            }

            directory = directory.Replace("\"", "''");
            var invalids = new[] { ':', '*', '?', '"', '<', '>', '|' };
            var result = invalids.Aggregate(directory, (current, ichar) => current.Replace(ichar, ' ')).Trim();
            return (isAbs ? "/" : "") + parent + (String.IsNullOrWhiteSpace(parent) || (result.Length == 0 && directory.Length > 0) ? "" : "/") + result;
        }
    }
}
