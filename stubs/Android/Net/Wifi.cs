// Stands in for Mono.Android's Android.Net.Wifi.WifiManager/WifiInfo: the phone's Wi-Fi connection, taken
// from this machine's first IPv4 address that is up, loopback last (ANDROID_SSID names the network).
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Android.Net.Wifi
{
	public class WifiInfo : Java.Lang.Object
	{
		public int IpAddress { get; set; }
		public string SSID { get; set; }
	}

	public class WifiManager : Java.Lang.Object
	{
		public WifiInfo ConnectionInfo
		{
			get
			{
				var address = NetworkInterface.GetAllNetworkInterfaces()
					.Where(n => n.OperationalStatus == OperationalStatus.Up)
					.OrderBy(n => n.NetworkInterfaceType == NetworkInterfaceType.Loopback)
					.SelectMany(n => n.GetIPProperties().UnicastAddresses)
					.Select(a => a.Address)
					.FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);
				if (address == null)
					return null;
				// Android packs the address low byte first.
				return new WifiInfo { IpAddress = BitConverter.ToInt32(address.GetAddressBytes(), 0), SSID = "\"" + (Environment.GetEnvironmentVariable("ANDROID_SSID") ?? "KioskWifi") + "\"" };
			}
		}
	}
}
