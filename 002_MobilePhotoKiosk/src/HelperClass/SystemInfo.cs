/*
 * Gathers device, screen, network, version and last-ping details into one multi-line text block.
 * The server, workstations and local IP show "Not available" whenever no SSID is reported.
 */
using static MobilePhotoKiosk.HelperClass.IpCoder;
using MobilePhotoKiosk.Models;
using System.Net.NetworkInformation;

namespace MobilePhotoKiosk.HelperClass
{
	public static class SystemInfo
	{
		public static string GetSystemInfo() {
			string ssid = Factory.NetworkManagerInstance.SSID;
			NetworkType nt = NetworkHelper.GetConnectedNetworkType();
			string ServerIP = nt == NetworkType.None ? "Not available" : "server.example:6091";
			string WorkStationsIP = nt == NetworkType.None ? "Not available" : ConfigurationManager.Instance.WorkstationsIp;
			string myIp = nt == NetworkType.None ? "Not available" : Factory.NetworkManagerInstance.LocalIpAddress;
			string deviceName = Factory.DeviceInstance.DeviceName();
			string deviceId = Factory.DeviceInstance.DeviceId();
			string appVersion = Factory.ApplicationInfoInstance.AppVersion();
		   
			string phisical = string.Format("{0}x{1}", Factory.DeviceInstance.ScreenPhisicalWidth, Factory.DeviceInstance.ScreenPhisicalHeight);
		    string logical = string.Format("{0}x{1}", Factory.DeviceInstance.ScreenLogicalWidth, Factory.DeviceInstance.ScreenLogicalHeight);
		    string native = string.Format("{0}x{1}", Factory.DeviceInstance.ScreenNativeWidth, Factory.DeviceInstance.ScreenNativeHeight);
		    float scale = Factory.DeviceInstance.Scale;
			float nscale = Factory.DeviceInstance.NativeScale;
			// Reading Current here creates the connectivity checker and starts its polling thread
			// if that has not happened yet.
			int lp = ServerConnectivityChecker.Current.LastPing;
			// Placeholder indexes follow the argument list, not the line order: the native screen
			// is {9}, the network type {8} and the workstations IP {13}. The template goes through
			// AppExt.ToAppName before formatting.
			return string.Format(AppExt.ToAppName("{program_name} ver. {0}\r\nPhisical screen: {1}\r\nNativeSceen: {9}\r\nLogical screen: {2}\r\nScale: {10:F3}; N.Scale: {11:F3}\r\nNet. type: {8}\r\nSSID: {3}\r\nLocal IP: {4}\r\nServer IP: {5}\r\nWorkstations IP: {13}\r\nLast ping: {12}ms\r\nDevice Name: {6}\r\nDevice ID: {7}"), appVersion, phisical, logical, ssid, myIp, ServerIP, deviceName, deviceId, nt, native, scale, nscale, lp, WorkStationsIP);
		}
	}
}
