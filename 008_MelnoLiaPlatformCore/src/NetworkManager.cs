/*
 * Platform-supplied network facts: the device's local IP address and the current SSID.
 */
namespace MelnoLia.Platform.Core
{
    public abstract class NetworkManager
    {
        public abstract string LocalIpAddress { get; }

        public abstract string SSID { get; }
    }
}
