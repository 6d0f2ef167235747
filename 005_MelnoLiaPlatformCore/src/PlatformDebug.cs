/*
 * Process-wide holder for a trace event that UI code can subscribe to.
 */
namespace MelnoLia.Platform.Core
{
    public class PlatformDebug
    {
        public delegate void TraceToUIDelegate(string message, bool newLine, params object[] args);
        public event TraceToUIDelegate OnTraceToUI;

        private static PlatformDebug instance;
        /// <summary>
        /// Creates the single instance on first read and returns that same instance afterwards.
        /// </summary>
        public static PlatformDebug Instance
        {
            get { return instance ?? (instance = new PlatformDebug()); }
        }
    }
}
