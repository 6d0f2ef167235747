// Stands in for LabelHtml.Forms.Plugin (HtmlLabel and its Android renderer): Xamarin.Forms 5 shows HTML in a Label itself.
using Xamarin.Forms;

namespace LabelHtml.Forms.Plugin.Abstractions
{
	public class HtmlLabel : Label
	{
		public HtmlLabel()
		{
			TextType = TextType.Html;
		}
	}
}

namespace LabelHtml.Forms.Plugin.Droid
{
	public static class HtmlLabelRenderer
	{
		// The plain Label renderer already draws TextType.Html, so there is nothing to register.
		public static void Initialize()
		{
		}
	}
}
