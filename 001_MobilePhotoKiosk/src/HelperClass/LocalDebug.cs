using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace MobilePhotoKiosk.HelperClass
{
    public class LocalDebug
    {
        /// <summary>
        /// Zwraca treść błędu
        /// </summary>
        private static string getMess(Exception ex)
        {
            string mess = ex.Message;
            if (ex.InnerException != null) mess += "\r\nINNER\r\n" + getMess(ex.InnerException);
            return mess;
        }

        /// <summary>
        /// Składa treść błędu wraz ze stosem wywołań
        /// </summary>
        [Conditional("DEBUG")]
        public static void Trace(Exception ex)
        {
            string tmp = getMess(ex);
            tmp += "\r\n--- STACK TRACE ----\r\n" + ex.StackTrace;
        }

        [Conditional("DEBUG")]
        public static void Trace(string message, params object[] args)
        {
        }
        /// <summary>
        /// Poziomy śledzenia (analogiczne jak w Log4Net).
        /// </summary>
        public enum PxTraceLevel
        {
            /// <summary>
            /// Informacja.
            /// </summary>
            Diagnostic,
            /// <summary>
            /// Uwaga.
            /// </summary>
            Warning,
            /// <summary>
            /// Błąd.
            /// </summary>
            Error,
            /// <summary>
            /// Wyjątek.
            /// </summary>
            Exception,
        }
        /// <summary>
        /// Składa wiadomość zawierającą informację o metodzie oraz klasie, z której została wywołana.
        /// </summary>
        /// <param name="level">Poziom (priorytet).</param>
        /// <param name="message">Treść.</param>
        /// <param name="args">Parametry.</param>
        [Conditional("DEBUG")]
        public static void Trace(PxTraceLevel level, string message, params object[] args)
        {
            var stackFrame = new StackFrame(1);
            var method = stackFrame.GetMethod();
            var @class = method.DeclaringType;
            var methodName = method.Name;
            var traceMessage = string.Format("{0} [{1}]: {2} => {3}", methodName, @class, level, message);
        }
    }
}
