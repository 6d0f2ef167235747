/*
 * Platform hook for connectivity status, the device's local IP address and the Wi-Fi SSID.
 */
namespace MelnoLia.Platform.Core
{
    public abstract class NetworkManager
    {
        public abstract bool IsOnline();
        public abstract string LocalIpAddress { get; }
        public abstract string SSID { get; }
    }
}
