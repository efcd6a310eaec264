using System;
namespace com.renvonix.ui
{
	/// <summary> Localizable User Control
	/// 
	/// </summary>
	/// <version>  $Id$
	/// </version>
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/ui/ILocalizableControl;")]
	public abstract class LocalizableUserControl:com.ms.wfc.ui.UserControl, ILocalizableControl
	{
		/// <summary> This class can be used by clients to discover the full extent of the
		/// class. Clients can call getClassInfo() to get a ClassInfo for the
		/// class. This will provide access to Events and an Event Model.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(41)]
		public class ClassInfo:com.ms.wfc.ui.UserControl.ClassInfo
		{
			/// <summary>
			/// Adds the control-ID property on top of the base control's properties, so designers
			/// that walk this class see it alongside the inherited ones.
			/// </summary>
			override public void  getProperties(com.ms.wfc.core.IProperties properties)
			{
				base.getProperties(properties);
				properties.add(LocalizableControlAggregate.PROPERTY_CONTROL_ID);
			}
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			override public System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			override public System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Holds the control ID; getControlID and setControlID only forward to it, so the ID lives
		/// in the aggregate rather than in this control.
		/// </summary>
		private readonly LocalizableControlAggregate aggregate;
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public LocalizableUserControl():base()
		{
			// The aggregate is built with this control and is never replaced afterwards.
			aggregate = new LocalizableControlAggregate(this);
		}
		virtual public int getAttributes()
		{
			// Every instance reports the fixed attribute value 2; subclasses must override to
			// report anything else.
			return 2;
		}
		override public System.String getControlID()
		{
			return aggregate.getControlID();
		}
		/// <summary>
		/// Left empty, so a background painter passed in here has no effect on this control.
		/// </summary>
		virtual public void  setBackgroundPainter(com.ms.wfc.ui.PaintEventHandler handler)
		{
		}
		override public void  setControlID(System.String controlID)
		{
			aggregate.setControlID(controlID);
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		override public System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
