/*
 * Wraps the standard Button so it can act as a localizable control. The control ID is stored in
 * and read from a LocalizableControlAggregate, and the button starts at 75 by 23. setPressedState
 * sends BM_SETSTATE to set the button's highlight state without a click.
 */
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.wfc.win32;

namespace com.renvonix.ui
{
	public class FlatButton : Button, ILocalizableControl
	{
		private readonly LocalizableControlAggregate aggregate;

		public FlatButton() : base()
		{
			aggregate = new LocalizableControlAggregate(this);
			this.suspendLayout();
			try
			{
				this.setSize(75, 23);
			}
			finally
			{
				// Passing true performs the layout that was suspended while the size was set.
				this.resumeLayout(true);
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

		public virtual void  setPressedState(bool pressed)
		{
			// Sends 1 for pressed and 0 for released.
			this.sendMessage(Windows.BM_SETSTATE, !pressed ? 0 : 1, 0);
		}

		public class ClassInfo : Button.ClassInfo
		{
			private static readonly PropertyInfo dialogResult;

			public override void getProperties(IProperties properties)
			{
				base.getProperties(properties);
				properties.add(dialogResult);
				properties.add(LocalizableControlAggregate.PROPERTY_CONTROL_ID);
			}
		}
	} // end FlatButton
} // end namespace
