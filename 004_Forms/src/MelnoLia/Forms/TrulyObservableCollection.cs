/*
 * Extends ObservableCollection so that a property change inside any held item is re-raised as the
 * collection's ItemChanged event. Every insert, replace, remove and clear passes through the
 * overridden hooks. Those hooks attach the handler to items as they enter and detach it as they
 * leave. As a result, only items currently held keep the collection subscribed.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace MelnoLia.Forms
{
	public class TrulyObservableCollection<T> : ObservableCollection<T> where T : class, INotifyPropertyChanged
	{
		public class ItemChangedEventArgs : EventArgs
		{
			private TrulyObservableCollection<T> collection;
			private T item;

			public TrulyObservableCollection<T> Collection { get { return collection; } private set { collection = value; } }
			public T Item { get { return item; } private set { item = value; } }

		    public string PropertyName { get; private set; }

            public ItemChangedEventArgs(TrulyObservableCollection<T> collection, T item, string propertyName)
            {
                Item = item;
                PropertyName = propertyName;
                Collection = collection;
            }
		}

        public TrulyObservableCollection()
            : base()
        {
        }

		/// <summary>
		/// The sender is the changed item; the as-cast gives a null item when the sender is not a
		/// T.
		/// </summary>
		private void onItemPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (ItemChanged != null)
			{
				ItemChangedEventArgs a = new ItemChangedEventArgs(this, sender as T, e.PropertyName);
                ItemChanged(this, a);
			}
		}

		protected override void ClearItems()
		{
			// Handlers are detached before the base call, because Items is empty after it.
			foreach (T item in Items)
			{
				item.PropertyChanged -= onItemPropertyChanged;
			}

			base.ClearItems();
		}

		protected override void SetItem(int index, T item)
		{
			// The outgoing item is detached first; after base.SetItem, Items[index] holds the new
			// item, which is then attached.
			Items[index].PropertyChanged -= onItemPropertyChanged;
			base.SetItem(index, item);
			Items[index].PropertyChanged += onItemPropertyChanged;
		}

		protected override void RemoveItem(int index)
		{
			Items[index].PropertyChanged -= onItemPropertyChanged;
			base.RemoveItem(index);
		}

		protected override void InsertItem(int index, T item)
		{
            base.InsertItem(index, item);
			item.PropertyChanged += onItemPropertyChanged;
		}

        public event EventHandler<ItemChangedEventArgs> ItemChanged;
	}
}
