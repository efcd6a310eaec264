/*
 * Holds a status hint and a cursor hint that a scene listener returns for a rolled-over object.
 * RolloverHelper passes the first to the browser and the second to the canvas as cursor text. Both
 * values are fixed at construction and may be null.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.renvonix.engineering.ui
{
	public class RolloverStatus
	{
		private System.String StatusHint;
		private System.String CursorHint;

		public RolloverStatus(System.String StatusHint, System.String CursorHint)
		{
			this.StatusHint = StatusHint;
			this.CursorHint = CursorHint;
		}


		public virtual System.String getStatusHint()
		{
			return this.StatusHint;
		}


		public virtual System.String getCursorHint()
		{
			return this.CursorHint;
		}


		[JavaFlags(0x408005)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}


		[JavaFlags(0x408001)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
