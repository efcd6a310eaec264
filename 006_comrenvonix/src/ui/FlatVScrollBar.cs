/*
 * A VScrollBar that carries a control ID through a LocalizableControlAggregate and clamps values
 * before storing them. setValue pulls any out-of-range value to the nearer limit instead of
 * passing it on unchanged.
 */
using com.ms.vjsharp.cor;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;

namespace com.renvonix.ui
{
	[JavaInterfaces("1;com/renvonix/ui/ILocalizableControl;")]
	public class FlatVScrollBar : VScrollBar, ILocalizableControl
	{
		private readonly LocalizableControlAggregate aggregate;

		public FlatVScrollBar(): base()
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
		/// Intentionally empty: the handler is dropped.
		/// </summary>
		public virtual void setBackgroundPainter(PaintEventHandler handler)
		{
		}

		public virtual void setControlID(string controlID)
		{
			aggregate.setControlID(controlID);
		}

		/// <summary>
		/// Clamps into [minimum, maximum] before calling the base setter. With a minimum of 0 and a
		/// maximum of 100, setValue(150) stores 100, setValue(-5) stores 0, and setValue(40) stores
		/// 40.
		/// </summary>
		public override void setValue(int i)
		{
			int realValue = i;
			if (realValue < this.getMinimum())
			{
				realValue = this.getMinimum();
			}
			else if (realValue > this.getMaximum())
			{
				realValue = this.getMaximum();
			}
			base.setValue(realValue);
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}

		[JavaFlags(41)]
		public class ClassInfo : VScrollBar.ClassInfo
		{
			/// <summary>
			/// Appends the control-ID property after the inherited scroll bar properties.
			/// </summary>
			public override void getProperties(IProperties properties)
			{
				base.getProperties(properties);
				properties.add(LocalizableControlAggregate.PROPERTY_CONTROL_ID);
			}

			public ClassInfo(): base()
			{
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override object MemberwiseClone()
			{
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
}
