/*
 * Reads the device's current Wi-Fi connection through Android's WifiManager and reports its IPv4
 * address and network name. Each access fetches fresh connection info, and either value is null
 * when no info is available.
 */
using System;
using System.Net.NetworkInformation;
using Android.Net.Wifi;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MelnoLia.Platform.Core;

namespace MelnoLia.Platform.Droid
{
    public class NetworkManagerDroid : NetworkManager
    {
        private static Android.Net.Wifi.WifiInfo wifiInfo
        {
            get
            {
                return wifiManager?.ConnectionInfo;
            }
        }
        private static Android.Net.Wifi.WifiManager wifiManager {
            get
            {
               return (WifiManager)GlobalsDroid.ApplicationContext.GetSystemService(Android.Content.Context.WifiService);
            }
        }

        private static string getIPAddress(int ipAddress)
        {
            return String.Format("{0}.{1}.{2}.{3}",  (ipAddress & 0xff), (ipAddress >> 8 & 0xff), (ipAddress >> 16 & 0xff), (ipAddress >> 24 & 0xff));
        }

        public override string LocalIpAddress
        {
            get
            {
                WifiInfo info = wifiInfo;
                if (info == null)
                    return null;
                return getIPAddress(info.IpAddress);

            }
        }

        public override string SSID
        {
            get
            {
                // Android may wrap the SSID in double quotes, and trimming them turns "\"Home\""
                // into Home.
                return wifiInfo?.SSID?.Trim('"');
            }
        }
    }
}
