// Stand-in for the Android framework's views and widgets (Android.Views, Android.Widget,
// Android.Views.InputMethods) and its resources (Android.Resource). Layouts and menus are read
// from the app's Resources/layout/*.axml and Resources/menu/*.xml; nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Widget;

namespace Android {
	// The framework's resource ids that the app names, with Android's values.
	public static class Resource {
		public static class Drawable {
			public const int BtnStarBigOff = 17301515;
			public const int BtnStarBigOn = 17301516;
			public const int IcMediaPlay = 17301540;
			public const int IcMenuSearch = 17301583;
		}

		public static class Id {
			public const int Text1 = 16908308;
		}

		public static class Layout {
			public const int SimpleListItem1 = 17367043;
			public const int SimpleSpinnerDropDownItem = 17367049;
		}
	}
}

namespace Android.Views {

	public enum WindowFeatures { IndeterminateProgress = 5 }

	public class View : Java.Lang.Object {
		sealed class Token : IBinder {}
		static readonly IBinder token = new Token ();

		public View (Context context) {}

		public int Id { get; set; } = -1;
		/// <summary>
		/// Every view shares one token whether attached or not, whereas on Android a view that is
		/// not attached to a window gives a null WindowToken.
		/// </summary>
		public IBinder WindowToken => token;
		public event EventHandler Click;

		public bool PerformClick ()
		{
			Click?.Invoke (this, EventArgs.Empty);
			// Reports whether any handler was attached, as Android's PerformClick reports whether
			// a click listener ran, but no click sound is played.
			return Click != null;
		}

		public T FindViewById<T> (int id) where T : View => (T) Find (id);

		internal virtual View Find (int id) => Id == id ? this : null;
	}

	public class ViewGroup : View {
		readonly List<View> children = new List<View> ();

		public ViewGroup (Context context) : base (context) {}

		public int ChildCount => children.Count;
		public View GetChildAt (int index) => children [index];
		internal void AddView (View child) => children.Add (child);
		internal override View Find (int id) => base.Find (id) ?? children.Select (c => c.Find (id)).FirstOrDefault (v => v != null);
	}

	public class LayoutInflater : Java.Lang.Object {
		readonly Context context;

		internal LayoutInflater (Context context) { this.context = context; }

		public View Inflate (int resource, ViewGroup root, bool attachToRoot)
		{
			var view = resource == Android.Resource.Layout.SimpleListItem1 || resource == Android.Resource.Layout.SimpleSpinnerDropDownItem
				? new TextView (context) { Id = Android.Resource.Id.Text1 }
				: Build (XElement.Load (Path.Combine (Resources.Folder, "layout", context.Resources.GetResourceEntryName (resource) + ".axml")));
			if (root == null || !attachToRoot)
				return view;
			root.AddView (view);
			return root;
		}

		// A tag names the view class: LinearLayout is Android.Widget.LinearLayout,
		// android.support.v7.widget.Toolbar is Android.Support.V7.Widget.Toolbar.
		View Build (XElement element)
		{
			var tag = element.Name.LocalName;
			var name = tag.Contains ('.') ? string.Concat (tag.Split ('.').Select (p => char.ToUpperInvariant (p [0]) + p.Substring (1) + ".")).TrimEnd ('.') : "Android.Widget." + tag;
			var view = (View) Activator.CreateInstance (typeof (View).Assembly.GetType (name) ?? typeof (View).Assembly.GetType ("Android.Views." + tag), context);
			// Only the android id, text and src attributes are read; sizes, margins and all others
			// are skipped, where Android's inflater applies every attribute the view supports.
			foreach (var attribute in element.Attributes ().Where (a => a.Name.NamespaceName.EndsWith ("/android"))) {
				if (attribute.Name.LocalName == "id")
					view.Id = context.Resources.Resolve (attribute.Value);
				else if (attribute.Name.LocalName == "text")
					((TextView) view).Text = attribute.Value.StartsWith ("@") ? context.GetString (context.Resources.Resolve (attribute.Value)) : attribute.Value;
				else if (attribute.Name.LocalName == "src")
					((ImageView) view).SetImageResource (context.Resources.Resolve (attribute.Value));
			}
			foreach (var child in element.Elements ())
				((ViewGroup) view).AddView (Build (child));
			return view;
		}
	}

	public interface IMenuItem {
		int ItemId { get; }
	}

	public interface IMenu {
		IMenuItem FindItem (int id);
	}

	sealed class MenuItem : Java.Lang.Object, IMenuItem {
		public int ItemId { get; set; }
	}

	sealed class Menu : Java.Lang.Object, IMenu {
		internal readonly List<IMenuItem> items = new List<IMenuItem> ();
		public IMenuItem FindItem (int id) => items.FirstOrDefault (i => i.ItemId == id);
	}

	public class MenuInflater : Java.Lang.Object {
		readonly Context context;

		internal MenuInflater (Context context) { this.context = context; }

		public void Inflate (int menuRes, IMenu menu)
		{
			var file = Path.Combine (Resources.Folder, "menu", context.Resources.GetResourceEntryName (menuRes) + ".xml");
			foreach (var item in XElement.Load (file).Elements ("item"))
				((Menu) menu).items.Add (new MenuItem { ItemId = context.Resources.Resolve (item.Attributes ().First (a => a.Name.LocalName == "id").Value) });
		}
	}
}

namespace Android.Views.InputMethods {
	public enum HideSoftInputFlags { None = 0 }

	public class InputMethodManager : Java.Lang.Object {
		public bool HideSoftInputFromWindow (IBinder windowToken, HideSoftInputFlags flags)
		{
			Host.Print ("keyboard: hidden");
			return true;
		}
	}
}

namespace Android.Widget {
	using Android.Views;

	public class LinearLayout : ViewGroup {
		public LinearLayout (Context context) : base (context) {}
	}

	public class TextView : View {
		public TextView (Context context) : base (context) {}
		public string Text { get; set; } = "";
	}

	public class EditText : TextView {
		public EditText (Context context) : base (context) {}
	}

	public class ImageView : View {
		public ImageView (Context context) : base (context) {}
		public int ImageResource { get; private set; }
		public void SetImageResource (int resId) => ImageResource = resId;
	}

	public class ImageButton : ImageView {
		public ImageButton (Context context) : base (context) {}
	}

	public abstract class BaseAdapter : Java.Lang.Object {
		public abstract int Count { get; }
		public abstract View GetView (int position, View convertView, ViewGroup parent);
		// Rows are made anew whenever the screen is read, so there is nothing to refresh.
		public virtual void NotifyDataSetChanged () {}
	}

	public class ArrayAdapter<T> : BaseAdapter {
		readonly int resource;
		readonly List<T> items;

		public ArrayAdapter (Context context, int resource) : this (context, resource, new List<T> ()) {}

		public ArrayAdapter (Context context, int resource, IList<T> objects)
		{
			Context = context;
			this.resource = resource;
			items = new List<T> (objects);
		}

		public Context Context { get; }
		public override int Count => items.Count;
		public void Add (T item) => items.Add (item);
		public void Clear () => items.Clear ();
		public T GetItem (int position) => items [position];

		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			var view = (TextView) (convertView ?? new LayoutInflater (Context).Inflate (resource, parent, false));
			view.Text = items [position]?.ToString ();
			return view;
		}
	}

	public abstract class AdapterView : ViewGroup {
		public AdapterView (Context context) : base (context) {}

		public BaseAdapter Adapter { get; set; }
		public int SelectedItemPosition { get; protected set; }
		public event EventHandler<ItemClickEventArgs> ItemClick;
		public event EventHandler<ItemSelectedEventArgs> ItemSelected;

		public bool PerformItemClick (View view, int position, long id)
		{
			ItemClick?.Invoke (this, new ItemClickEventArgs (view, position));
			return ItemClick != null;
		}

		// A user's choice: the listener hears of it when the selection changes.
		protected void Select (int position)
		{
			if (position == SelectedItemPosition)
				return;
			SelectedItemPosition = position;
			// The listener runs before Select returns, whereas Android delivers onItemSelected
			// later, after the spinner's next layout pass.
			ItemSelected?.Invoke (this, new ItemSelectedEventArgs (Adapter.GetView (position, null, this), position));
		}

		public class ItemClickEventArgs : EventArgs {
			public ItemClickEventArgs (View view, int position) { View = view; Position = position; }
			public View View { get; }
			public int Position { get; }
		}

		public class ItemSelectedEventArgs : EventArgs {
			public ItemSelectedEventArgs (View view, int position) { View = view; Position = position; }
			public View View { get; }
			public int Position { get; }
		}
	}

	public class ListView : AdapterView {
		public ListView (Context context) : base (context) {}

		// The row the list is scrolled to.
		public int ScrolledTo { get; private set; }
		public void SetSelection (int position) => ScrolledTo = position;
		public void SmoothScrollToPosition (int position) => ScrolledTo = position;
	}

	public class Spinner : AdapterView {
		public Spinner (Context context) : base (context) {}

		public void SetSelection (int position) => Select (position);

		// A selection made in code: no listener hears of it.
		public void SetSelection (int position, bool animate) => SelectedItemPosition = position;
	}

	public enum ToastLength { Short = 0, Long = 1 }

	public class Toast : Java.Lang.Object {
		readonly string text;

		Toast (string text) { this.text = text; }

		public static Toast MakeText (Context context, string text, ToastLength duration) => new Toast (text);
		public void Show () => Host.Print ("toast: " + text);
		/// <summary>
		/// Does nothing, since Show has already printed the text; Android's Cancel hides a toast
		/// still on screen or drops one not yet shown.
		/// </summary>
		public void Cancel () {}
	}
}
