// Stand-in for WFC (com.ms.wfc.ui), written for this project: a scroll bar over a System.Windows.Forms.ScrollBar.
namespace com.ms.wfc.ui
{
	using WF = System.Windows.Forms;

	public abstract class ScrollBar : Control
	{
		private ScrollEventHandler scrollHandler;

		private global::com.ms.wfc.core.EventHandler valueChangedHandler;

		protected ScrollBar()
		{
			WF.ScrollBar bar = (WF.ScrollBar)getPeer();
			bar.Scroll += (s, e) =>
			{
				ScrollEvent se = new ScrollEvent((int)e.Type, e.NewValue);
				onScroll(se);
				e.NewValue = se.newValue;
			};
			bar.ValueChanged += (s, e) => onValueChanged(global::com.ms.wfc.core.Event.EMPTY);
		}

		private WF.ScrollBar bar()
		{
			return (WF.ScrollBar)getPeer();
		}

		public virtual int getValue()
		{
			return bar().Value;
		}

		/// <summary>The value is kept within minimum and maximum.</summary>
		public virtual void setValue(int value)
		{
			bar().Value = System.Math.Max(bar().Minimum, System.Math.Min(bar().Maximum, value));
		}

		public virtual int getMinimum()
		{
			return bar().Minimum;
		}

		public virtual void setMinimum(int value)
		{
			bar().Minimum = value;
		}

		public virtual int getMaximum()
		{
			return bar().Maximum;
		}

		public virtual void setMaximum(int value)
		{
			bar().Maximum = value;
		}

		public virtual int getLargeChange()
		{
			return bar().LargeChange;
		}

		public virtual void setLargeChange(int value)
		{
			bar().LargeChange = value;
		}

		public virtual int getSmallChange()
		{
			return bar().SmallChange;
		}

		public virtual void setSmallChange(int value)
		{
			bar().SmallChange = value;
		}

		public virtual void addOnScroll(ScrollEventHandler value)
		{
			scrollHandler = (ScrollEventHandler)global::com.ms.lang.Delegate.combine(scrollHandler, value);
		}

		public virtual void removeOnScroll(ScrollEventHandler value)
		{
			scrollHandler = (ScrollEventHandler)global::com.ms.lang.Delegate.remove(scrollHandler, value);
		}

		public virtual void addOnValueChanged(global::com.ms.wfc.core.EventHandler value)
		{
			valueChangedHandler = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.combine(valueChangedHandler, value);
		}

		public virtual void removeOnValueChanged(global::com.ms.wfc.core.EventHandler value)
		{
			valueChangedHandler = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.remove(valueChangedHandler, value);
		}

		public virtual void onScroll(ScrollEvent e)
		{
			if (scrollHandler != null)
			{
				scrollHandler.invoke(this, e);
			}
		}

		public virtual void onValueChanged(global::com.ms.wfc.core.Event e)
		{
			if (valueChangedHandler != null)
			{
				valueChangedHandler.invoke(this, e);
			}
		}

		public new class ClassInfo : Control.ClassInfo
		{
		}
	}
}
