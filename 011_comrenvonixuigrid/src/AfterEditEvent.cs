/*
 * Event object passed after a grid cell edit: it holds the new value as text and an ok flag that
 * every constructor starts at true, and getBoolean turns the text back into a flag.
 */
using System;

namespace com.renvonix.ui.grid
{
	public class AfterEditEvent : com.ms.wfc.core.Event
	{
		public System.String text;

		public bool ok;

		public AfterEditEvent(System.String newValue)
		{
			ok = true;
			text = newValue;
		}

		public AfterEditEvent(bool newValue)
		{
			ok = true;
			// A false value leaves text null, which getBoolean also reads as false.
			if(newValue)
				text = "true";
		}

		public virtual bool getBoolean()
		{
			return ((text!=null) && com.ms.vjsharp.lang.StringImpl.equals(text, "true"))?true:false;
		} // getBoolean()

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public override object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		} // MemberwiseClone()

		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		} // ToString()
	} // com.renvonix.ui.grid.AfterEditEvent
} // end of namespace com.renvonix.ui.grid
