// Stands in for ZXing.Net.Mobile.Forms.ZXingScannerView: the camera view that reports scanned codes. Off-device the
// code comes from RaiseScanResult (the console screen calls it), delivered like a scan while the view is scanning and analyzing.
using Xamarin.Forms;
using ZXing;

namespace ZXing.Net.Mobile.Forms
{
	public delegate void ScanResultDelegate(Result result);

	public class ZXingScannerView : View
	{
		public event ScanResultDelegate OnScanResult;

		public bool IsScanning { get; set; }
		public bool IsAnalyzing { get; set; } = true;

		// There is no camera lens to focus.
		public void AutoFocus()
		{
		}

		public bool RaiseScanResult(Result result)
		{
			if (!IsScanning || !IsAnalyzing || OnScanResult == null)
				return false;
			OnScanResult(result);
			return true;
		}
	}
}
