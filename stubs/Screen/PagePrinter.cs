/*
 * The console screen's picture of the page on top: its title, numbered interactive elements (buttons,
 * tappable views, entries, pickers, switches, list rows built from their templates), labels' texts,
 * images' sources, a web view's address, an open picker dialog and the question waiting for an answer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using ZXing.Net.Mobile.Forms;

namespace Screen
{
	/// <summary>A numbered element: what "tap N" and the other commands act on.</summary>
	class Target
	{
		public Element Element;
		public global::Android.Widget.AdapterView Grid;
		public global::Android.Views.View Cell;
		public ListView List;
		public int Group = -1;
		public int Index;
		public object Item;
	}

	class PagePrinter
	{
		readonly StringBuilder text = new StringBuilder();
		public readonly List<Target> Targets = new List<Target>();
		readonly Dictionary<CollectionView, Dictionary<object, View>> collectionRows = new Dictionary<CollectionView, Dictionary<object, View>>();
		readonly Dictionary<View, global::Android.Views.View> natives = new Dictionary<View, global::Android.Views.View>();
		readonly Dictionary<global::Android.Widget.GridView, List<global::Android.Views.View>> cells = new Dictionary<global::Android.Widget.GridView, List<global::Android.Views.View>>();
		static readonly Dictionary<string, int> ids = typeof(MobilePhotoKiosk.Droid.Resource.Id).GetFields().Where(f => f.FieldType == typeof(int)).ToDictionary(f => f.Name, f => (int)f.GetValue(null));

		public string Print(Page top, bool modal, object question, Picker dialog)
		{
			text.Clear();
			Targets.Clear();
			text.Append("==== ").Append(string.IsNullOrEmpty(top.Title) ? top.GetType().Name : top.Title + " (" + top.GetType().Name + ")");
			text.AppendLine(modal ? " [modal] ====" : " ====");
			if (top.IsBusy)
				Line(0, "(busy)");
			foreach (var item in top.ToolbarItems)
				Line(0, Number(new Target { Element = item }) + "toolbar: " + item.Text);
			foreach (var child in ((IElementController)top).LogicalChildren)
				Walk(child, 0);
			if (dialog != null)
				Line(0, Number(new Target { Element = dialog }) + "open picker" + (string.IsNullOrEmpty(dialog.Title) ? "" : " (" + dialog.Title + ")") + ": " + string.Join(" | ", dialog.Items) + "  (pick " + Targets.Count + " ITEM, or back)");
			if (question != null)
				text.AppendLine(Question(question));
			return text.ToString();
		}

		static string Question(object question)
		{
			switch (question)
			{
				case AlertArguments alert:
					return "? " + alert.Title + ": " + alert.Message + (alert.Accept == null ? "  (answer ok: " + alert.Cancel + ")" : "  (answer yes: " + alert.Accept + " / no: " + alert.Cancel + ")");
				case ActionSheetArguments sheet:
					var buttons = (sheet.Buttons ?? Enumerable.Empty<string>()).Concat(new[] { sheet.Destruction, sheet.Cancel }).Where(b => b != null);
					return "? " + sheet.Title + "  (answer one of: " + string.Join(" | ", buttons) + ")";
				case PromptArguments prompt:
					return "? " + prompt.Title + ": " + prompt.Message + "  (answer TEXT, or no: " + prompt.Cancel + ")";
			}
			return null;
		}

		string Number(Target target)
		{
			Targets.Add(target);
			return "[" + Targets.Count + "] ";
		}

		void Line(int depth, string line)
		{
			text.Append(' ', 2 + depth * 2).AppendLine(line.Replace("\r", "").Replace("\n", " / "));
		}

		void Walk(Element element, int depth)
		{
			var visual = element as VisualElement;
			if (visual != null && !visual.IsVisible)
				return;
			string off = visual != null && !visual.IsEnabled ? " (disabled)" : "";
			bool tappable = element is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any();
			string tap = tappable ? Number(new Target { Element = element }) + "tap: " : "";
			switch (element)
			{
				case Button button:
					Line(depth, Number(new Target { Element = button }) + "button: " + button.Text + off);
					return;
				case ImageButton imageButton:
					Line(depth, Number(new Target { Element = imageButton }) + "image button: " + Source(imageButton.Source) + off);
					return;
				case Entry entry:
					Line(depth, Number(new Target { Element = entry }) + "entry: \"" + (entry.IsPassword ? new string('*', (entry.Text ?? "").Length) : entry.Text) + "\"" + (string.IsNullOrEmpty(entry.Placeholder) ? "" : " (" + entry.Placeholder + ")") + off);
					return;
				case Editor editor:
					Line(depth, Number(new Target { Element = editor }) + "editor: \"" + editor.Text + "\"" + (string.IsNullOrEmpty(editor.Placeholder) ? "" : " (" + editor.Placeholder + ")") + off);
					return;
				case Picker picker:
					Line(depth, Number(new Target { Element = picker }) + "picker: " + (picker.SelectedIndex >= 0 && picker.SelectedIndex < picker.Items.Count ? picker.Items[picker.SelectedIndex] : "-") + (string.IsNullOrEmpty(picker.Title) ? "" : " (" + picker.Title + ")") + "  items: " + string.Join(" | ", picker.Items) + off);
					return;
				case Switch toggle:
					Line(depth, Number(new Target { Element = toggle }) + "switch: " + (toggle.IsToggled ? "on" : "off") + off);
					return;
				case CheckBox check:
					Line(depth, Number(new Target { Element = check }) + "check box: " + (check.IsChecked ? "checked" : "not checked") + off);
					return;
				case Label label:
					string labelText = label.FormattedText != null ? label.FormattedText.ToString() : label.Text;
					// HTML is shown as text only: each tag becomes a space and entities are
					// decoded, where a device draws the markup's styling.
					if (label.TextType == TextType.Html || label.GetType().Name.Contains("Html"))
						labelText = WebUtility.HtmlDecode(Regex.Replace(labelText ?? "", "<[^>]*>", " "));
					if (!string.IsNullOrWhiteSpace(labelText) || tappable)
						Line(depth, tap + labelText?.Trim());
					return;
				case Image image:
					Line(depth, tap + "image: " + Source(image.Source));
					return;
				case WebView web:
					Line(depth, "web: " + (web.Source is UrlWebViewSource url ? url.Url : web.Source is HtmlWebViewSource html ? "(html) " + Regex.Replace(html.Html ?? "", "<[^>]*>", " ").Trim() : ""));
					return;
				case ActivityIndicator indicator:
					if (indicator.IsRunning)
						Line(depth, "(busy)");
					return;
				case ProgressBar progress:
					Line(depth, "progress: " + (int)(progress.Progress * 100) + "%");
					return;
				case ZXingScannerView scanner:
					Line(depth, "scanner" + (scanner.IsScanning ? " (scan CODE)" : " (not scanning)"));
					return;
				case ListView list:
					Rows(list, depth);
					return;
				case CollectionView collection:
					Rows(collection, depth);
					return;
			}
			// A view with no logical children whose renderer's control is a GridView is read
			// through that grid's adapter, since its items exist only as Android views.
			if (element is View custom && ((IElementController)custom).LogicalChildren.Count == 0 && Render(custom) is global::Android.Widget.GridView grid)
			{
				Cells(grid, depth);
				return;
			}
			if (tappable)
			{
				Line(depth, tap.TrimEnd());
				depth++;
			}
			foreach (var child in ((IElementController)element).LogicalChildren)
				Walk(child, depth);
		}

		void Rows(ListView list, int depth)
		{
			var items = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
			if (!list.IsGroupingEnabled)
			{
				for (int i = 0; i < items.Count; i++)
					Row(list, -1, i, items[i], depth);
				return;
			}
			for (int g = 0; g < items.Count; g++)
			{
				Line(depth, "-- " + CellText(items[g]));
				var group = items.GetGroup(g);
				for (int i = 0; i < group.Count; i++)
					Row(list, g, i, group[i], depth);
			}
		}

		void Row(ListView list, int group, int index, Cell cell, int depth)
		{
			string number = Number(new Target { List = list, Group = group, Index = index, Element = cell }) + "row:";
			if (cell is ViewCell viewCell)
			{
				Line(depth, number);
				if (viewCell.View != null)
					Walk(viewCell.View, depth + 1);
			}
			else
				Line(depth, number + " " + CellText(cell));
		}

		static string CellText(Cell cell)
		{
			switch (cell)
			{
				case TextCell textCell:
					return textCell.Text + (string.IsNullOrEmpty(textCell.Detail) ? "" : " / " + textCell.Detail);
				case SwitchCell switchCell:
					return switchCell.Text + ": " + (switchCell.On ? "on" : "off");
				case EntryCell entryCell:
					return entryCell.Label + ": \"" + entryCell.Text + "\"";
			}
			return cell?.GetType().Name;
		}

		void Rows(CollectionView collection, int depth)
		{
			if (!collectionRows.TryGetValue(collection, out var views))
				collectionRows[collection] = views = new Dictionary<object, View>();
			int index = 0;
			// Every item of ItemsSource gets a row and a view, where a CollectionView on a device
			// creates views only for the rows on screen; views are kept per item in a dictionary,
			// so items equal under Equals share one view.
			foreach (var item in collection.ItemsSource ?? new object[0])
			{
				string number = Number(new Target { Element = collection, Index = index++, Item = item }) + "row:";
				var template = collection.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, collection) : collection.ItemTemplate;
				if (template == null)
				{
					Line(depth, number + " " + item);
					continue;
				}
				if (!views.TryGetValue(item, out var view))
				{
					views[item] = view = (View)template.CreateContent();
					view.BindingContext = item;
					view.Parent = collection;
				}
				Line(depth, number);
				Walk(view, depth + 1);
			}
		}

		// A view drawn by a renderer (the app's own by ExportRenderer, or a picker's), made as the platform does, once per view.
		public global::Android.Views.View Render(View view)
		{
			if (natives.TryGetValue(view, out var native))
				return native;
			var type = Registrar.Registered.GetHandlerType(view.GetType());
			if (type?.GetMethod("SetElement") == null || type.GetProperty("Control") == null)
				return natives[view] = null;
			// The renderer gets the activity but is never added to a layout, measured or drawn,
			// unlike on a device; only its Control is kept.
			var renderer = Activator.CreateInstance(type, MobilePhotoKiosk.Droid.MainActivity.Instance);
			type.GetMethod("SetElement").Invoke(renderer, new object[] { view });
			return natives[view] = (global::Android.Views.View)type.GetProperty("Control").GetValue(renderer);
		}

		void Cells(global::Android.Widget.GridView grid, int depth)
		{
			if (grid.Adapter == null)
				return;
			if (!cells.TryGetValue(grid, out var list))
				cells[grid] = list = new List<global::Android.Views.View>();
			for (int i = 0; i < grid.Adapter.Count; i++)
			{
				// The cell made last time for this position is handed back as convertView, as an
				// Android AdapterView recycles its cells, so an adapter that reuses it keeps one
				// view per position.
				var cell = grid.Adapter.GetView(i, i < list.Count ? list[i] : null, grid);
				if (i < list.Count)
					list[i] = cell;
				else
					list.Add(cell);
				var parts = ids.Select(id => cell.FindViewById(id.Value) as global::Android.Widget.ImageView)
					.Where(image => image != null && image.Visibility == global::Android.Views.ViewStates.Visible)
					.Select(image => ids.First(id => id.Value == image.Id).Key + (image.Bitmap == null ? "" : " " + image.Bitmap.Width + "x" + image.Bitmap.Height));
				Line(depth, Number(new Target { Grid = grid, Cell = cell, Index = i }) + "item " + (i + 1) + ": " + string.Join(", ", parts));
			}
		}

		static string Source(ImageSource source)
		{
			switch (source)
			{
				case null:
					return "-";
				case FileImageSource file:
					return file.File;
				case UriImageSource uri:
					return uri.Uri?.ToString();
				case StreamImageSource _:
					return "(picture)";
			}
			return source.ToString();
		}
	}
}
