/*
 * Event object for the moment before a grid edit; it holds one public, writable ok flag, which the
 * constructor sets to true, so a receiver sees true until some code changes it.
 */
using System;

namespace com.renvonix.ui.grid
{
	public class BeforeEditEvent : com.ms.wfc.core.Event
	{
		public bool ok;

		public BeforeEditEvent()
		{
			ok = true;
		}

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
	} // com.renvonix.ui.grid.BeforeEditEvent
} // end of namespace com.renvonix.ui.grid
