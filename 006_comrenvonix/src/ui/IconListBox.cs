/*
 * A list box that can draw an image beside each entry and offers clear and remove-selection
 * actions from a context menu. Entries added with an image index, or as tree adapters, are stored
 * in an ItemWrapper that holds the original object and its index. onDrawItem unwraps these to draw
 * the bitmap from the image list plus the text, and getUnselectedItems returns the unwrapped
 * objects. The menu actions raise the clearAllItems or removeItems event first and change the list
 * afterwards, so listeners still see the items.
 */
using System.ComponentModel;
using com.renvonix.executive.locale;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.lang;
using com.fenvovio.jgl;
using java.util;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.ui
{
	public class IconListBox : FlatListBox
	{
		[JavaFlags(41)]
		public class ClassInfo : FlatListBox.ClassInfo
		{
			public new static readonly PropertyInfo imageList;

			public new static readonly EventInfo removeItems;

			public new static readonly EventInfo clearAllItems;

			/// <summary>
			/// Adds the two extra events to the designer metadata after the base ones.
			/// </summary>
			public override void getEvents(IEvents events)
			{
				base.getEvents(events);
				events.add(removeItems);
				events.add(clearAllItems);
			}

			public override void getProperties(IProperties props)
			{
				base.getProperties(props);
				props.add(imageList);
			}

			public ClassInfo()
			{
			}
		}

		/// <summary>
		/// Pairs an entry with its image index; ToString returns the wrapped item's text, so that
		/// is what the base list gets as text.
		/// </summary>
		[Inner]
		[JavaFlags(33)]
		public class ItemWrapper
		{
			private object item;

			private int imageIndex;

			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private IconListBox owner;

			[JavaFlags(2)]
			public ItemWrapper(IconListBox owner, object item, int imageIndex)
			{
				this.owner = owner;
				// The owner is stored before the check, but a null owner still makes construction
				// fail with NullPointerException.
				if (owner == null)
				{
					throw new java.lang.NullPointerException();
				}
				this.item = item;
				this.imageIndex = imageIndex;
			}

			public virtual int getImageIndex()
			{
				return imageIndex;
			}

			public virtual object getItem()
			{
				return item;
			}

			public override string ToString()
			{
				return item.ToString();
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
		}

		private ImageList imageList;

		private EventHandler removeItems;

		private EventHandler clearAllItems;

		public IconListBox()
		{
			imageList = null;
			removeItems = null;
			clearAllItems = null;
			setDrawMode(1);
			setSelectionMode(3);
			setMultiColumn(false);
			setContextMenu(new ContextMenu(new MenuItem[2]
			{
				new MenuItem(LString.getLocalizedString("DLG_IconListBox_1411"), new EventHandler(this, "onClearItems")),
				new MenuItem(LString.getLocalizedString("DLG_IconListBox_1412"), new EventHandler(this, "onRemoveSelection"))
			}));
		}

		/// <summary>
		/// Listeners run while every item is still present, then all are removed.
		/// </summary>
		private void onClearItems(object sender, Event @event)
		{
			focus();
			onClearAllItems(Event.EMPTY);
			removeAll();
		}

		/// <summary>
		/// Listeners fire only if something is selected; the selection is then removed item by item
		/// from the array taken before any removal.
		/// </summary>
		private void onRemoveSelection(object sender, Event @event)
		{
			focus();
			onRemoveItems(Event.EMPTY);
			object[] selectedItems = getSelectedItems();
			for (int i = 0; i < selectedItems.Length; i++)
			{
				removeItem(selectedItems[i]);
			}
		}

		private void addItem(ItemWrapper item)
		{
			base.addItem(item);
		}

		public virtual void addOnRemoveItems(EventHandler handler)
		{
			// Combining with a null field yields the handler alone, and removing the last handler
			// leaves the field null, which the raise methods check.
			removeItems = (EventHandler)Delegate.combine(removeItems, handler);
		}

		public virtual void removeOnRemoveItems(EventHandler handler)
		{
			removeItems = (EventHandler)Delegate.remove(removeItems, handler);
		}

		public virtual void addOnClearAllItems(EventHandler handler)
		{
			clearAllItems = (EventHandler)Delegate.combine(clearAllItems, handler);
		}

		public virtual void removeOnClearAllItems(EventHandler handler)
		{
			clearAllItems = (EventHandler)Delegate.remove(clearAllItems, handler);
		}

		public new virtual void addItem(IAdapter adapter)
		{
			object adapter2 = adapter;
			// Only tree adapters get an icon; any other adapter is stored unwrapped and drawn as
			// plain text.
			if (adapter is ITreeAdapter)
			{
				adapter2 = new ItemWrapper(this, adapter, ((ITreeAdapter)adapter).getIconIndex());
			}
			base.addItem(adapter2);
		}

		public new virtual void addItem(object item, int imageIndex)
		{
			base.addItem(new ItemWrapper(this, item, imageIndex));
		}

		public virtual ImageList getImageList()
		{
			return imageList;
		}

		/// <summary>
		/// Builds a new list, so callers never see ItemWrapper objects; other entries pass through
		/// unchanged.
		/// </summary>
		public override Sequence getUnselectedItems()
		{
			Sequence sequence = new SList();
			ForwardIterator forwardIterator = base.getUnselectedItems().start();
			while (forwardIterator.hasMoreElements())
			{
				object obj = forwardIterator.nextElement();
				if (obj is ItemWrapper)
				{
					sequence.add(((ItemWrapper)obj).getItem());
				}
				else
				{
					sequence.add(obj);
				}
			}
			return sequence;
		}

		public new virtual void insertItem(int index, ITreeAdapter adapter)
		{
			base.insertItem(index, new ItemWrapper(this, adapter, adapter.getIconIndex()));
		}

		public new virtual void insertItem(int index, object item, int imageIndex)
		{
			base.insertItem(index, new ItemWrapper(this, item, imageIndex));
		}

		public virtual void setImageList(ImageList imageList)
		{
			this.imageList = imageList;
		}

		[JavaFlags(4)]
		public virtual void onClearAllItems(Event @event)
		{
			if (clearAllItems != null)
			{
				clearAllItems.invoke(this, @event);
			}
		}

		[JavaFlags(4)]
		public override void onDrawItem(DrawItemEvent @event)
		{
			Graphics graphics = @event.graphics;
			// With bit 1 of the state set, the event draws its own background; otherwise the
			// rectangle is cleared with the style sheet's list box color.
			if ((@event.state & 1) == 1)
			{
				@event.drawBackground();
			}
			else
			{
				graphics.setBackColor(StyleSheet.getSingleton().getListboxBackgroundColor());
				graphics.clearRect(@event.rect);
			}
			// If the base rejects the index with WFCInvalidArgumentException, text and focus are
			// skipped and only the background is left.
			try
			{
				object item = getItem(@event.index);
				if (item is ItemWrapper && imageList != null)
				{
					ItemWrapper itemWrapper = (ItemWrapper)item;
					int imageIndex = itemWrapper.getImageIndex();
					// The image is drawn only for an index inside the list; e.g. index 3 with 3
					// images is skipped, but the text is still drawn. The text starts at row
					// height plus 2, leaving a square image area.
					if (imageIndex >= 0 && imageIndex < imageList.getImageCount())
					{
						@event.graphics.drawImage(imageList.getBitmap(imageIndex), @event.rect.x, @event.rect.y);
					}
					@event.graphics.drawString(itemWrapper.getItem().ToString(), @event.rect.height + 2, @event.rect.y);
				}
				else
				{
					@event.graphics.drawString(item.ToString(), @event.rect.x, @event.rect.y);
				}
				@event.drawFocusRect();
			}
			catch (WFCInvalidArgumentException)
			{
			}
		}

		[JavaFlags(4)]
		public override void onKeyDown(KeyEvent @event)
		{
			// Key code 46 only raises the remove event instead of the base handling. Unlike the
			// menu action, it removes nothing itself.
			if (@event.getKeyCode() == 46)
			{
				onRemoveItems(@event);
			}
			else
			{
				base.onKeyDown(@event);
			}
		}

		[JavaFlags(4)]
		public virtual void onRemoveItems(Event @event)
		{
			// No event is raised when nothing is selected.
			if (removeItems != null && getSelectedIndices().Length > 0)
			{
				removeItems.invoke(this, @event);
			}
		}
	}
}
