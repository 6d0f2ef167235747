/*
 * Judges connectivity only by whether the network manager reports a non-blank SSID. A local
 * workstation needs its configured Wi-Fi name to match that SSID, ignoring case. A remote
 * workstation counts as reachable whenever one is set.
 */
using static MobilePhotoKiosk.HelperClass.IpCoder;
using MobilePhotoKiosk.Models;

namespace MobilePhotoKiosk.HelperClass
{
	public static class NetworkHelper
	{
		private static bool? LastNoticedStatus { get; set; }
		public static bool IsConnectedToNetwork()
		{
			var net = GetConnectedNetworkType();
			// Only the first call records a status here; after that it changes only through
			// GetLastNoticedStatus.
			if (!LastNoticedStatus.HasValue)
				LastNoticedStatus = (net != IpCoder.NetworkType.None);
			return (net != IpCoder.NetworkType.None);
		}

		public static bool IsConnectedToDestinationNetwork()
		{
			if (Basket.Instance.CurrentWorkstation == null)
				return false;
			if (Basket.Instance.CurrentWorkstation.IsLocal && (!IsConnectedToNetwork() || string.IsNullOrWhiteSpace(Basket.Instance.CurrentWorkstation.LocalWiFiSid)))
				return false;

			if (Basket.Instance.CurrentWorkstation.IsLocal && Basket.Instance.CurrentWorkstation.LocalWiFiSid != null && Factory.NetworkManagerInstance.SSID != null)
				return Basket.Instance.CurrentWorkstation.LocalWiFiSid.ToLower().Equals(Factory.NetworkManagerInstance.SSID.ToLower());
			else
				if (!Basket.Instance.CurrentWorkstation.IsLocal)
				return true;
			else
				return false;
		}

		public static NetworkType GetConnectedNetworkType()
		{
			if (string.IsNullOrWhiteSpace(Factory.NetworkManagerInstance.SSID))
				return NetworkType.None;
			return NetworkType.Any;
		}

		/// <summary>
		/// Returns the status noticed before this call and, by default, then stores the current
		/// one. Comparing the result with IsConnectedToNetwork therefore shows whether the state
		/// changed since the last call.
		/// </summary>
		public static bool? GetLastNoticedStatus(bool refreshAfterReturn=true)
		{
			var res = LastNoticedStatus;
			if (refreshAfterReturn)
				LastNoticedStatus = IsConnectedToNetwork();
			return res;
		}
	}
}
