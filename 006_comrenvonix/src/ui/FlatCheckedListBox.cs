/*
 * Wraps the standard CheckedListBox so it can act as a localizable control. The control ID is
 * stored in and read from a LocalizableControlAggregate, and the ID is also registered as a
 * designer property.
 */
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.wfc.app;

namespace com.renvonix.ui
{
	public class FlatCheckedListBox : CheckedListBox, ILocalizableControl
	{
		private readonly LocalizableControlAggregate aggregate;

		public FlatCheckedListBox() : base()
		{
			aggregate = new LocalizableControlAggregate(this);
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

		public class ClassInfo:CheckedListBox.ClassInfo
		{
			public override void  getProperties(IProperties properties)
			{
				base.getProperties(properties);
				properties.add(LocalizableControlAggregate.PROPERTY_CONTROL_ID);
			}

		} //end ClassInfo
	} //end FlatCheckedListBox
} // end namespace
