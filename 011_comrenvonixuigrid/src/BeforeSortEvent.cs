/*
 * Event object for the point before a grid sort: it carries a Column and its colPos, fixed at
 * construction, plus two writable flags, ok and moveCurRow, that both start true.
 */
using System;

namespace com.renvonix.ui.grid
{
	public class BeforeSortEvent : com.ms.wfc.core.Event
	{
		public readonly Column col;

		public readonly int colPos;

		public bool ok;

		public bool moveCurRow;

		public BeforeSortEvent(Column col, int colPos)
		{
			ok = true;
			moveCurRow = true;
			// col and colPos are stored as given; nothing checks that colPos matches the place of
			// col.
			this.col = col;
			this.colPos = colPos;
		} // constructor

		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
	} // com.renvonix.ui.grid.BeforeSortEvent
} // end of namespace com.renvonix.ui.grid
