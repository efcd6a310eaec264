/*
 * A TrackBar that carries a control ID through a LocalizableControlAggregate created in the
 * constructor. getControlID and setControlID both forward to that one aggregate. The nested
 * ClassInfo adds the control-ID property to the inherited list. setBackgroundPainter accepts a
 * handler and discards it.
 */
using com.ms.vjsharp.cor;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;

namespace com.renvonix.ui
{
	[JavaInterfaces("1;com/renvonix/ui/ILocalizableControl;")]
	public class FlatTrackBar : TrackBar, ILocalizableControl
	{
		/// <summary>
		/// Created once per instance and never replaced, so the ID set through setControlID is the
		/// one getControlID returns.
		/// </summary>
		private readonly LocalizableControlAggregate aggregate;

		public FlatTrackBar(): base()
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
		/// Intentionally empty: the handler is dropped and nothing paints a custom background.
		/// </summary>
		public virtual void setBackgroundPainter(PaintEventHandler handler)
		{
		}

		public virtual void setControlID(string controlID)
		{
			aggregate.setControlID(controlID);
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public override object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}

		[JavaFlags(41)]
		public class ClassInfo : TrackBar.ClassInfo
		{
			/// <summary>
			/// The inherited properties come first, then the control ID, so it is listed alongside
			/// TrackBar's own properties.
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
