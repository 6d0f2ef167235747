/*
 * Connection error screen model: tells whether the server did not answer in time or rejected the
 * device, and restarts by going back, so the main view connects again (or shows the scanner when
 * the shop code was wrong).
 */
using MobilePhotoKiosk.HelperClass;
using MobilePhotoKiosk.Languages;
using Xamarin.Forms;

namespace MobilePhotoKiosk.ViewModels
{
    [Android.Runtime.Preserve(AllMembers = true)]
    public class ConnectionErrorViewModel : BaseViewModel
    {
        public static string ErrorInfoPropertyName = "ErrorInfo";
        public static string ImagePropertyName = "Image";
        public static string RestartButtonTextPropertyName = "RestartButtonText";

        public ConnectionErrorViewModel()
        {
            Title = LocalLng.ConnError.Title;
        }

        public string ErrorInfo
        {
            get
            {
                var registration = ServerManager.Instance.DeviceRegistration;
                if (registration == null || registration.Accepted)
                    return LocalLng.ConnError.TimeoutMessage;
                return $"{LocalLng.ConnError.UnableToConnect}\r\n{ServerManager.Instance.Exception?.Message ?? registration.RejectionReason.ToString()}";
            }
        }

        public ImageSource Image => ImageSourceManager.GetImageSource("Warning.png");

        public string RestartButtonText => LocalLng.ConnError.RestartButton;

        private Command restartCommand;
        public Command RestartCommand => restartCommand ?? (restartCommand = new Command(() => BackCommand.Execute(null)));
    }
}
