/*
 * A lazily created shared instance exposes OnTraceToUI, whose handlers get a message, a new-line
 * flag and format arguments.
 */
namespace MelnoLia.Platform.Core
{
	public class PlatformDebug
	{
		private static PlatformDebug instance = null;
		public static PlatformDebug Instance
		{
			get
			{
				if (instance == null)
					instance = new PlatformDebug();

				return instance;
			}
		}


		public delegate void TraceToUIDelegate(string message, bool newLine, params object[] args);
		public event TraceToUIDelegate OnTraceToUI;
	}
}
