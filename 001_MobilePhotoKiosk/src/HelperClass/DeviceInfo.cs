/*
 * Size is a mutable width and height pair, which GenerateFromPattern writes as "WxH". DeviceInfo
 * is a plain property bag describing the device, its screen, the app, the supported net protocols,
 * the UI language and an authentication token.
 */
using MelnoLia.Platform.Core;

namespace MobilePhotoKiosk.HelperClass
{
    public class Size
    {
        public Size(int width, int height)
        {
            Width = width;
            Height = height;
        }
        public int Width { get; set; }
        public int Height { get; set; }
    }

    public class DeviceInfo
    {
        public string HardwareID { get; set; }
        public string DeviceName { get; set; }
        public string UserName { get; set; }
        public string Platform { get; set; }
        public Size ScreenSize { get; set; }
        public string OsVersion { get; set; }
        public string AppVersion { get; set; }
        public string[] SupportedNetProtocols { get; set; }
        public string UILanguageCode { get; set; }
        public byte[] AuthenticationToken { get; set; }
    }
}
