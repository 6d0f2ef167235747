// Stands in for Mono.Android's Android.Views.LayoutInflater: builds a view tree from the app's layout file
// Resources/layout/<name>.axml (beside the program), with ids and names taken from the app's Resource class.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;

namespace Android.Views
{
	public class LayoutInflater : Java.Lang.Object
	{
		static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

		public LayoutInflater(Context context)
		{
			Context = context;
		}

		public Context Context { get; }

		public View Inflate(int resource, ViewGroup root, bool attachToRoot)
		{
			string name = ResourceField("Layout", f => (int)f.GetValue(null) == resource)?.Name
				?? throw new InvalidOperationException("No layout resource " + resource);
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", "layout");
			string file = new[] { ".axml", ".xml" }.Select(ext => Path.Combine(dir, name + ext)).FirstOrDefault(File.Exists)
				?? throw new FileNotFoundException("No layout file for " + name, Path.Combine(dir, name + ".axml"));
			var view = Build(XDocument.Load(file).Root);
			if (root != null && attachToRoot)
				root.AddView(view);
			// Returns the new view even when it was attached to root, while Android returns root
			// in that case.
			return view;
		}

		View Build(XElement element)
		{
			// Only class names under Android.Widget are found; Android also takes android.view
			// classes and fully qualified names.
			var type = typeof(LayoutInflater).Assembly.GetType("Android.Widget." + element.Name.LocalName)
				?? throw new InvalidOperationException("No view class " + element.Name.LocalName);
			var view = (View)Activator.CreateInstance(type, Context);
			string id = (string)element.Attribute(AndroidNs + "id");
			if (id != null)
			{
				string idName = id.Substring(id.IndexOf('/') + 1);
				var field = ResourceField("Id", f => f.Name == idName);
				if (field != null)
					view.Id = (int)field.GetValue(null);
			}
			view.LayoutParameters = new ViewGroup.LayoutParams(Size((string)element.Attribute(AndroidNs + "layout_width")), Size((string)element.Attribute(AndroidNs + "layout_height")));
			if ((string)element.Attribute(AndroidNs + "visibility") == "gone")
				view.Visibility = ViewStates.Gone;
			foreach (var child in element.Elements())
				((ViewGroup)view).AddView(Build(child));
			return view;
		}

		int Size(string value)
		{
			if (value == null || value == "wrap_content")
				return ViewGroup.LayoutParams.WrapContent;
			if (value == "match_parent" || value == "fill_parent")
				return ViewGroup.LayoutParams.MatchParent;
			float number = float.Parse(value.TrimEnd('d', 'p', 'x', 's'), CultureInfo.InvariantCulture);
			// sp is scaled by Density here, where Android uses the scaled density that follows the
			// font-size setting.
			return value.EndsWith("px") ? (int)number : (int)(number * Context.Resources.DisplayMetrics.Density);
		}

		static FieldInfo ResourceField(string kind, Func<FieldInfo, bool> match)
		{
			foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try { types = assembly.GetTypes(); }
				catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
				foreach (var type in types.Where(t => t.Name == kind && t.DeclaringType?.Name == "Resource"))
				{
					var field = type.GetFields(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(f => f.FieldType == typeof(int) && match(f));
					if (field != null)
						return field;
				}
			}
			return null;
		}
	}
}
