/*
 * Builds output file names by filling a placeholder pattern and replaces characters that are not
 * allowed in names.
 */
using System;
using System.Linq;

namespace MobilePhotoKiosk.HelperClass
{
    public static class DirectoryNameNormailzer
    {
        /// <summary>
        /// Quotes become two apostrophes first, so the later '"' entry no longer matches anything.
        /// Backslashes become "/", so path separators survive, and the other listed characters,
        /// including '#', become spaces without trimming. For example, a\b:c"d becomes a/b c''d.
        /// </summary>
        public static string NormalizeFileName(string fileName)
        {
            fileName = fileName.Replace("\"", "''");
            fileName = fileName.Replace("\\", "/");
            var invalids = new[] { ':', '*', '?', '"', '<', '>', '|', '#' };
            return invalids.Aggregate(fileName, (current, ichar) => current.Replace(ichar, ' '));
        }

        public static string GenerateFromPattern(string pattern, int orderId, string groups, string product, int number, string subProd, DateTime dateTime, string customer, Size size, int copies)
        {
            var filename = pattern;
            // Tokens are replaced in order, and values are inserted as given without removing
            // invalid characters. For example, orderId 7 gives "0007", and number 5 with subProd
            // "A" gives "005-A" for <No:###> and "05-A" for <No:##>. The D formats only pad, so
            // 12345 stays "12345". A null string value removes its token, and a null size throws.
            filename = filename.Replace("<OrderId>", String.Format("{0:D4}", orderId)).Replace("<Groups>", groups).Replace("<Product>", product).Replace("<No:###>", String.IsNullOrWhiteSpace(subProd) ? number.ToString("D3") : String.Format("{0:D3}-{1}", number, subProd)).Replace("<No:##>", String.IsNullOrWhiteSpace(subProd) ? number.ToString("D2") : String.Format("{0:D2}-{1}", number, subProd)).Replace("<No:#>", String.IsNullOrWhiteSpace(subProd) ? number.ToString("D1") : String.Format("{0:D1}-{1}", number, subProd)).Replace("<Date>", dateTime.ToString("yyyyMMdd")).Replace("<DateYYYY>", dateTime.ToString("yyyy")).Replace("<DateYY>", dateTime.ToString("yy")).Replace("<DateMM>", dateTime.ToString("MM")).Replace("<DateDD>", dateTime.ToString("dd")).Replace("<Time>", dateTime.ToString("HHmmss")).Replace("<TimeHHMM>", dateTime.ToString("HHmm")).Replace("<TimeHH>", dateTime.ToString("HH")).Replace("<TimeMM>", dateTime.ToString("mm")).Replace("<TimeSS>", dateTime.ToString("ss")).Replace("<CusName>", customer).Replace("<Size>", String.Format("{0}x{1}", size.Width, size.Height)).Replace("<Copies>", copies.ToString());
            return filename;
        }
    }
}
