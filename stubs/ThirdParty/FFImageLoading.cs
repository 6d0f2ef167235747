// Stands in for FFImageLoading.Forms.CachedImage: a plain Image; the downsampling hints are kept but the image loads at full size.
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
	public class CachedImage : Image
	{
		public ImageSource LoadingPlaceholder { get; set; }
		public bool DownsampleToViewSize { get; set; }
		public bool DownsampleUseDipUnits { get; set; }
		public double DownsampleHeight { get; set; }
	}
}
