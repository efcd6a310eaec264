/*
 * Wraps the standard CheckBox so it can act as a localizable control, with the control ID kept in
 * a LocalizableControlAggregate. The check box starts at 120 by 23. Its label switches to the bold
 * shared font while it has focus and back to the normal font when it loses focus.
 */
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.wfc.app;

namespace com.renvonix.ui
{
	public class FlatCheckBox : CheckBox, ILocalizableControl
	{
		private readonly LocalizableControlAggregate aggregate;

		public FlatCheckBox() : base()
		{
			aggregate = new LocalizableControlAggregate(this);
			this.suspendLayout();
			try
			{
				this.setSize(120, 23);
			}
			finally
			{
				this.resumeLayout(false);
			}
		}

		public virtual int getAttributes()
		{
			return 2;
		}

		public virtual string getControlID()
		{
			return aggregate.getControlID();
		}

		/// <summary>
		/// The handler is ignored, so no background painting can be attached.
		/// </summary>
		public virtual void  setBackgroundPainter(PaintEventHandler handler)
		{
		}

		public virtual void  setControlID(string controlID)
		{
			aggregate.setControlID(controlID);
		}

		public override void  onGotFocus(Event @event)
		{
			base.onGotFocus(@event);
			// Setting the font changes the size of the label text, so the control is invalidated
			// to redraw it.
			this.setFont(StandardPage.BOLD_FONT);
			this.invalidate();
		}

		public override void  onLostFocus(Event @event)
		{
			base.onLostFocus(@event);
			this.setFont(StandardPage.NORMAL_FONT);
			this.invalidate();
		}

		public class ClassInfo : CheckBox.ClassInfo
		{
			public override void  getProperties(IProperties properties)
			{
				base.getProperties(properties);
				properties.add(LocalizableControlAggregate.PROPERTY_CONTROL_ID);
				
			}
		}
	} // end FlatCheckBox
} // end namespace
