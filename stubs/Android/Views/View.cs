// Stands in for Mono.Android's Android.Views.View, ViewGroup, MotionEvent and their enums: a tree of
// views with ids, layout sizes, padding, background, visibility and clicks, as the renderers set them.
using System;
using System.Collections.Generic;
using Android.Content;

namespace Android.Views
{
	[Flags]
	public enum GravityFlags
	{
		Center = 17
	}

	public enum ViewStates
	{
		Visible = 0,
		Invisible = 4,
		Gone = 8
	}

	public sealed class MotionEvent : Java.Lang.Object
	{
	}

	public class View : Java.Lang.Object
	{
		public interface IOnTouchListener
		{
			bool OnTouch(View v, MotionEvent e);
		}

		public View(Context context)
		{
			Context = context;
		}

		public Context Context { get; }
		public int Id { get; set; } = -1;
		/// <summary>
		/// Android leaves these null until they are set; here each view starts as wrap_content in
		/// both sizes.
		/// </summary>
		public ViewGroup.LayoutParams LayoutParameters { get; set; } = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
		public ViewStates Visibility { get; set; }
		public Android.Graphics.Drawables.Drawable Background { get; private set; }
		public IOnTouchListener TouchListener { get; private set; }
		public int PaddingLeft { get; private set; }
		public int PaddingTop { get; private set; }
		public int PaddingRight { get; private set; }
		public int PaddingBottom { get; private set; }

		public event EventHandler Click;

		public bool PerformClick()
		{
			Click?.Invoke(this, EventArgs.Empty);
			return Click != null;
		}

		/// <summary>
		/// Android returns null for id -1 (no id); here any view still at the default -1 matches
		/// it.
		/// </summary>
		public virtual View FindViewById(int id)
		{
			return Id == id ? this : null;
		}

		public virtual void SetPadding(int left, int top, int right, int bottom)
		{
			PaddingLeft = left;
			PaddingTop = top;
			PaddingRight = right;
			PaddingBottom = bottom;
		}

		public virtual void SetBackgroundColor(Android.Graphics.Color color)
		{
			Background = new Android.Graphics.Drawables.ColorDrawable(color);
		}

		public void SetBackgroundDrawable(Android.Graphics.Drawables.Drawable d)
		{
			Background = d;
		}

		public void SetOnTouchListener(IOnTouchListener l)
		{
			TouchListener = l;
		}

		protected virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
		{
		}
	}

	public abstract class ViewGroup : View
	{
		public class LayoutParams : Java.Lang.Object
		{
			public const int MatchParent = -1;
			public const int WrapContent = -2;

			public LayoutParams(int width, int height)
			{
				Width = width;
				Height = height;
			}

			public int Width { get; set; }
			public int Height { get; set; }
		}

		readonly List<View> children = new List<View>();

		protected ViewGroup(Context context) : base(context)
		{
		}

		/// <summary>
		/// Android throws when the child already has a parent; this stub adds it again.
		/// </summary>
		public virtual void AddView(View child)
		{
			children.Add(child);
		}

		public virtual void RemoveAllViews()
		{
			children.Clear();
		}

		public override View FindViewById(int id)
		{
			if (Id == id)
				return this;
			foreach (var child in children)
			{
				var found = child.FindViewById(id);
				if (found != null)
					return found;
			}
			return null;
		}
	}
}
