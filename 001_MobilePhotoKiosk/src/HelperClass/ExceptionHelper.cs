/*
 * Builds one string from a title, the exception's message and, recursively, each inner exception's
 * message on its own "INNER:" line.
 */
using System;

namespace MobilePhotoKiosk.HelperClass
{
    public static class ExceptionHelper
    {
        private static string formatInnerException(Exception ex)
        {
            string message = string.Empty;
            if (ex != null)
            {
                message += "\r\nINNER: " + ex.Message + formatInnerException(ex.InnerException);
            }
            return message;
        }

        public static string FormatExceptionMessage(string exceptionTitle, Exception ex)
        {
            // ex must not be null, because its Message is read before any check. A null inner
            // exception just adds nothing.
            var message = exceptionTitle + ": " + ex.Message;
            message += formatInnerException(ex.InnerException);
            return message;
        }

        public static void LogExceptionMessage(string exceptionTitle, Exception ex)
        {
            var message = FormatExceptionMessage(exceptionTitle, ex);
        }
    }
}
