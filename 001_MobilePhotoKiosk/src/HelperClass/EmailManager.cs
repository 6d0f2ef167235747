/*
 * Formats exception reports as text with the date, device id, message, nested exception messages
 * and stack trace, and finds the page on top of the navigation stack. Factory keeps one instance
 * and passes its EmailException method to the gallery as an error callback.
 */
using Xamarin.Forms;
using MelnoLia.Platform.Core;
using System;

namespace MobilePhotoKiosk.HelperClass
{
    public class EmailManager
    {
        /// <summary>
        /// Recurses down the inner chain. Outer "A" with inner "B" and innermost "C" gives
        /// "A\r\nINNER: B\r\nINNER: C".
        /// </summary>
        private static string formatException(Exception e)
        {
            string result = e.Message;
            if (e.InnerException != null)
                result += "\r\nINNER: " + formatException(e.InnerException);
            return result;
        }

        private static string formatMessage(string devId, Exception e, string message)
        {
            // When e is null, only the date, device and message lines are produced. The stack
            // trace always comes from the outermost exception, and the date uses local time.
            return e != null ? "Date: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\nDevice: " + devId + "\r\nMessage: " + message + "\r\n------\r\nMAIN: " + formatException(e) + "\r\nSTACK:\r\n" + e.StackTrace : "Date: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\nDevice: " + devId + "\r\nMessage: " + message;
        }

        private Xamarin.Forms.Page CurrentPage
        {
            get
            {
                Xamarin.Forms.Page page = null;
                // Returns null for an empty stack. Otherwise the last entry is the page shown on
                // top.
                if (Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack.Count > 0)
                {
                    int size = Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack.Count - 1;
                    page = Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack[size];
                }
                return page;
            }
        }

        public async void EmailException(Exception e, string message)
        {
            // The gallery may call from any thread; the report is shown on the page on top.
            await Xamarin.Forms.Device.InvokeOnMainThreadAsync(() => CurrentPage?.DisplayAlert(message, formatMessage(Factory.DeviceInstance.DeviceId(), e, message), "OK") ?? System.Threading.Tasks.Task.CompletedTask);
        }
    }
}
