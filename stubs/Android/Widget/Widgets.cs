// Stands in for Mono.Android's Android.Widget views the renderers build: GridView with its adapter and
// item clicks, LinearLayout, ImageView, Button and EditText.
using System;
using Android.Content;
using Android.Views;

namespace Android.Widget
{
	public enum StretchMode
	{
		NoStretch = 0,
		StretchSpacing = 1,
		StretchColumnWidth = 2
	}

	public interface IListAdapter
	{
		int Count { get; }
		Java.Lang.Object GetItem(int position);
		long GetItemId(int position);
		View GetView(int position, View convertView, ViewGroup parent);
	}

	public abstract class BaseAdapter : Java.Lang.Object, IListAdapter
	{
		public abstract int Count { get; }
		public abstract Java.Lang.Object GetItem(int position);
		public abstract long GetItemId(int position);
		public abstract View GetView(int position, View convertView, ViewGroup parent);

		/// <summary>
		/// Does nothing here; on Android it tells the adapter view to rebuild its items.
		/// </summary>
		public virtual void NotifyDataSetChanged()
		{
		}
	}

	public abstract class AdapterView : ViewGroup
	{
		public class ItemClickEventArgs : EventArgs
		{
			public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
			{
				Parent = parent;
				View = view;
				Position = position;
				Id = id;
			}

			public AdapterView Parent { get; }
			public View View { get; }
			public int Position { get; }
			public long Id { get; }
		}

		protected AdapterView(Context context) : base(context)
		{
		}

		public event EventHandler<ItemClickEventArgs> ItemClick;

		public bool PerformItemClick(View view, int position, long id)
		{
			if (ItemClick == null)
				return false;
			ItemClick(this, new ItemClickEventArgs(this, view, position, id));
			return true;
		}
	}

	public class GridView : AdapterView
	{
		public GridView(Context context) : base(context)
		{
		}

		/// <summary>
		/// No child views are built from the adapter here, unlike GridView on Android, which builds
		/// them during layout.
		/// </summary>
		public IListAdapter Adapter { get; set; }
		public StretchMode StretchMode { get; set; }
		public GravityFlags Gravity { get; private set; }
		public int ColumnWidth { get; private set; }
		public int NumColumns { get; private set; }
		public int HorizontalSpacing { get; private set; }
		public int VerticalSpacing { get; private set; }

		public void SetGravity(GravityFlags gravity)
		{
			Gravity = gravity;
		}

		public void SetColumnWidth(int columnWidth)
		{
			ColumnWidth = columnWidth;
		}

		public void SetNumColumns(int numColumns)
		{
			NumColumns = numColumns;
		}

		public void SetHorizontalSpacing(int horizontalSpacing)
		{
			HorizontalSpacing = horizontalSpacing;
		}

		public void SetVerticalSpacing(int verticalSpacing)
		{
			VerticalSpacing = verticalSpacing;
		}
	}

	public class LinearLayout : ViewGroup
	{
		public LinearLayout(Context context) : base(context)
		{
		}
	}

	public class ImageView : View
	{
		public enum ScaleType
		{
			CenterCrop,
			FitCenter
		}

		public ImageView(Context context) : base(context)
		{
		}

		public Android.Graphics.Bitmap Bitmap { get; private set; }
		/// <summary>
		/// Starts at CenterCrop here, while Android's ImageView defaults to FitCenter.
		/// </summary>
		public ScaleType Scale { get; private set; }

		public void SetImageBitmap(Android.Graphics.Bitmap bm)
		{
			Bitmap = bm;
		}

		public void SetScaleType(ScaleType scaleType)
		{
			Scale = scaleType;
		}
	}

	public class Button : View
	{
		public Button(Context context) : base(context)
		{
		}
	}

	public class EditText : View
	{
		public EditText(Context context) : base(context)
		{
		}
	}
}
