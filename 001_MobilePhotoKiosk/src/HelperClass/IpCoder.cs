/*
 * Defines the NetworkType values that NetworkHelper returns. The value is Any whenever the network
 * manager reports a non-blank SSID and None otherwise, so Any says nothing about the kind of
 * connection.
 */
using System;
using System.Linq;

namespace MobilePhotoKiosk.HelperClass
{
    public static class IpCoder
    {
        private static string getPortPart(ref string ip)
        {
            var port = String.Empty;
            if (ip.Contains(":"))
            {
                port = ip.Substring(ip.IndexOf(":", StringComparison.InvariantCultureIgnoreCase) + 1);
                ip = ip.Substring(0, ip.IndexOf(":", StringComparison.InvariantCultureIgnoreCase));
            }

            return port;
        }

        public enum NetworkType
        {
            Any,
            None
        }
    }
}
