/*
 * Turns a string into an image source: an absolute URI with a non-file scheme loads from that URI,
 * and anything else loads as a file path.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using MobilePhotoKiosk.HelperClass;

namespace MobilePhotoKiosk.CustomControls
{
    public class pxImageButtonSourceConverter : TypeConverter
    {
        public override bool CanConvertFrom (Type sourceType)
        {
            return sourceType == typeof(string);
        }

        /// <summary>
        /// Null yields null, and any non-string input throws.
        /// </summary>
        public override object ConvertFrom (CultureInfo culture, object value)
        {
            if (value == null)
            {
                return null;
            }

            var str = (value as string);
            if (str != null)
            {
                Uri uri;
                return !Uri.TryCreate(str, UriKind.Absolute, out uri) || !(uri.Scheme != "file")
                           ? ImageSource.FromFile(str)
                           : ImageSource.FromUri(uri);
            }

            throw new InvalidOperationException(string.Format("Cannot convert \"{0}\" into {1}", value, typeof(ImageSource)));
        }
    }
}
