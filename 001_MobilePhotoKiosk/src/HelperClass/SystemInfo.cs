/*
 * Builds a multi-line diagnostic text covering the app version, screen sizes and scales, network
 * type, addresses, last ping and device identity. The values come from the Factory device,
 * application and network objects, ConfigurationManager and the two server helpers, and are placed
 * into one format string.
 */
using MobilePhotoKiosk.Models;

namespace MobilePhotoKiosk.HelperClass
{
    public static class SystemInfo
    {
        public static string GetSystemInfo()
        {
            string ssid = Factory.NetworkManagerInstance.SSID;

            var networkType = NetworkHelper.GetConnectedNetworkType();
            // With no detected network type, the server, workstations and local IP lines read "Not
            // available", while the SSID is still shown.
            string server = networkType == IpCoder.NetworkType.None ? "Not available" : ServerManager.ALVARIX_SERVER_IP;
            string workstationIP = networkType == IpCoder.NetworkType.None ? "Not available" : ConfigurationManager.Instance.WorkstationsIp;
            string localIpAddress = networkType == IpCoder.NetworkType.None ? "Not available" : Factory.NetworkManagerInstance.LocalIpAddress;
            string devName = Factory.DeviceInstance.DeviceName();
            string devId = Factory.DeviceInstance.DeviceId();
            string appVer = Factory.ApplicationInfoInstance.AppVersion();
            string logScreen = $"{Factory.DeviceInstance.ScreenLogicalWidth}x{Factory.DeviceInstance.ScreenLogicalHeight}";
            string phScreen = $"{Factory.DeviceInstance.ScreenPhisicalWidth}x{Factory.DeviceInstance.ScreenPhisicalHeight}";
            string natScreen = $"{Factory.DeviceInstance.ScreenNativeWidth}x{Factory.DeviceInstance.ScreenNativeHeight}";
            float scale = Factory.DeviceInstance.Scale;
            float scaleNative = Factory.DeviceInstance.NativeScale;
            // Reading Current creates the connectivity checker and starts its polling if that has
            // not happened yet. LastPing is 0 until a ping finishes.
            long ping = ServerConnectivityChecker.Current.LastPing;

            // Placeholders follow the argument order, not the line order: {9} is the native
            // screen, {12} the ping and {13} the workstations IP. Scales print with three
            // decimals. The format text passes through ToAppName before formatting.
            string m = string.Format(("{program_name} ver. {0}\r\nPhisical screen: {1}\r\nNativeSceen: {9}" +
                                     "\r\nLogical screen: {2}\r\nScale: {10:F3}; N.Scale: {11:F3}" +
                                     "\r\nNet. type: {8}\r\nSSID: {3}\r\nLocal IP: {4}" +
                                     "\r\nServer IP: {5}\r\nWorkstations IP: {13}\r\nLast ping: {12}ms\r\nDevice Name: {6}\r\nDevice ID: {7}"
                                                            ).ToAppName(),
                                        appVer, phScreen, logScreen, ssid, localIpAddress, server, devName, devId, networkType, natScreen, scale, scaleNative, ping, workstationIP);

            return m;
        }
    }
}
