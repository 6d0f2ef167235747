/*
 * Builds and cleans path strings. NormalizeFileName turns double quotes into two single quotes,
 * backslashes into forward slashes, and the characters : * ? < > | # into spaces.
 * GenerateFromPattern puts order, product, date, time, customer, size, copy-count and option
 * values into the pattern's tokens. It does not clean its result.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MobilePhotoKiosk.HelperClass
{
	public static class DirectoryNameNormailzer
	{
		public static string NormalizeFileName(string fileName)
		{
			fileName = fileName.Replace("\"", "''");
			fileName = fileName.Replace("\\", "/");
			return (new char[] { ':', '*', '?', '"', '<', '>', '|', '#'}).Aggregate(fileName, (current, ichar) => current.Replace(ichar, ' '));
		}
		public static string GenerateFromPattern(string pattern, int orderId, string groups, string product, int number, string subProd, DateTime dateTime, string customer, MobilePhotoKiosk.HelperClass.Size size, int copies, List<Platform.Service.CommandService.OptionItem> options)
		{
			var path = pattern;
			// Example: orderId 7 gives "0007"; longer ids are not cut, so 12345 stays "12345".
			path = path.Replace("<OrderId>", $"{orderId:D4}");
			path = path.Replace("<Groups>", $"{groups}");
			path = path.Replace("<Product>", $"{product}");
			// With number 5 and subProd "A", <No:###> becomes "005-A"; a blank subProd leaves just
			// "005".
			path = path.Replace("<No:###>", string.IsNullOrWhiteSpace(subProd) ? $"{number:D3}" : $"{number:D3}-{subProd}");
			path = path.Replace("<No:##>", string.IsNullOrWhiteSpace(subProd) ? $"{number:D2}" : $"{number:D2}-{subProd}");
			path = path.Replace("<No:#>", string.IsNullOrWhiteSpace(subProd) ? $"{number:D1}" : $"{number:D1}-{subProd}");
			path = path.Replace("<Date>", $"{dateTime:yyyyMMdd}"); 
			path = path.Replace("<DateYYYY>", $"{dateTime:yyyy}"); 
			path = path.Replace("<DateYY>", $"{dateTime:yy}"); 
			path = path.Replace("<DateMM>", $"{dateTime:MM}"); 
			path = path.Replace("<DateDD>", $"{dateTime:dd}");
			path = path.Replace("<Time>", $"{dateTime:HHmmss}");
			path = path.Replace("<TimeHHMM>", $"{dateTime:HHmm}"); 
			path = path.Replace("<TimeHH>", $"{dateTime:HH}"); 
			path = path.Replace("<TimeMM>", $"{dateTime:mm}"); 
			path = path.Replace("<TimeSS>", $"{dateTime:ss}");
			path = path.Replace("<CusName>", $"{customer}");
			path = path.Replace("<Size>", $"{size.Width}x{size.Height}");
			path = path.Replace("<Copies>", $"{copies}");
			// Each option's ParentKeyword is replaced by its Code in list order, so a later option
			// can rewrite text that an earlier one inserted.
			if (options != null && options.Count > 0)
			{
				foreach (var opItem in options)
				{
					path = path.Replace(opItem.ParentKeyword, $"{opItem.Code}");
				}
			}
			return path;
		}
	}
}
