/*
 * Judges connectivity from the Wi-Fi SSID reported by NetworkManagerInstance. A local workstation
 * counts as reachable only when the current SSID matches its stored one, while a remote
 * workstation needs only to be set. A remembered connectivity state lets GetLastNoticedStatus
 * return the previous value while it records the current one.
 */
using MobilePhotoKiosk.Models;
using MelnoLia.Platform.Core;
using System;
using Xamarin.Forms;

namespace MobilePhotoKiosk.HelperClass
{
    public static class NetworkHelper
    {
        const char ssidTrimChar = '"';

        public static bool IsConnectedToNetwork()
        {
            IpCoder.NetworkType netType = GetConnectedNetworkType();

            // Only the first call seeds the remembered status. Later calls leave it for
            // GetLastNoticedStatus to update.
            if (!LastNoticedStatus.HasValue)
                LastNoticedStatus = netType != IpCoder.NetworkType.None;

            return (netType != IpCoder.NetworkType.None);
        }

        public static bool IsConnectedToDestinationNetwork()
        {
            if (Basket.Instance.CurrentWorkstation == null)
                return false;

            // A local workstation requires a present SSID and a configured LocalWiFiSid. Both SSID
            // values are also checked before the comparison below dereferences them.
            if (Basket.Instance.CurrentWorkstation.IsLocal && (!IsConnectedToNetwork() || String.IsNullOrWhiteSpace(Basket.Instance.CurrentWorkstation.LocalWiFiSid)))
                return false;

            if (Basket.Instance.CurrentWorkstation.IsLocal)
            {
                var s1 = Basket.Instance.CurrentWorkstation.LocalWiFiSid;
                var s2 = Factory.NetworkManagerInstance.SSID;
                // The comparison is case-insensitive through ToLower, so "Shop-WiFi" matches
                // "shop-wifi".
                return Basket.Instance.CurrentWorkstation.LocalWiFiSid.ToLower().Equals(Factory.NetworkManagerInstance.SSID.ToLower());
            }

            // Remote workstations return true without any connectivity check.
            if (!Basket.Instance.CurrentWorkstation.IsLocal)
                return true;

            return false;
        }

        public static IpCoder.NetworkType GetConnectedNetworkType()
        {
            var ssid = Factory.NetworkManagerInstance.SSID;
            if (String.IsNullOrWhiteSpace(ssid))
                return IpCoder.NetworkType.None;
            else
                return IpCoder.NetworkType.Any;
        }

        /// <summary>
        /// Returns the previously recorded value, which is null on the very first call, and then,
        /// when refreshAfterReturn is true, stores the current state for the next call.
        /// </summary>
        public static bool? GetLastNoticedStatus(bool refreshAfterReturn = true)
        {
            var result = LastNoticedStatus;
            if (refreshAfterReturn)
                LastNoticedStatus = IsConnectedToNetwork();
            return result;
        }

        static bool? LastNoticedStatus { get; set; }

        /// <summary>
        /// Asks the network manager directly instead of looking at the SSID, so it can differ from
        /// IsConnectedToNetwork.
        /// </summary>
        public static bool IsOnline()
        {
            var result = Factory.NetworkManagerInstance.IsOnline();
            return result;
        }
    }
}
