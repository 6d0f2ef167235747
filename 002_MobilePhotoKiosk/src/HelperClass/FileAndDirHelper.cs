/*
 * Cleans an FTP path one segment at a time, calling itself on everything before the last slash and
 * keeping a leading slash.
 */
using System;
using System.Linq;

namespace MobilePhotoKiosk.HelperClass
{
	public class FileAndDirHelper
	{
		public static string NormalizeFtpDirectory(string directory)
		{
			bool isRoot = directory.StartsWith("/");
			directory = directory.TrimStart('/');
			var rootPath = String.Empty;
			if (directory.Contains('/'))
			{
				rootPath = NormalizeFtpDirectory(directory.Substring(0, directory.LastIndexOf('/')));
				directory = directory.Substring(directory.LastIndexOf('/') + 1);
			}
			
			directory = directory.Replace("\"", "''");
			string name = (new char[] { ':', '*', '?', '"', '<', '>', '|'}).Aggregate(directory, (current, ichar) => current.Replace(ichar, ' '));

			// Example: "/a:b/c?" becomes "/a b/c". The separator is dropped when the parent part
			// is blank or when the segment cleans down to nothing.
			return (isRoot ? "/" : "") + rootPath + (string.IsNullOrWhiteSpace(rootPath) || (name.Trim().Length == 0 && directory.Length > 0) ? "" : "/") + name.Trim();
		}
	}
}
