using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.renvonix.engineering.ui
{
	/// <summary>
	/// Pairs a status-bar hint with a cursor hint for a rollover; either may be null.
	/// </summary>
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
			System.String result = this.StatusHint;
			return result;
		}


		public virtual System.String getCursorHint()
		{
			System.String result = this.CursorHint;
			return result;
		}


		[JavaFlags(0x408005)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			System.Object result_Renamed = base.MemberwiseClone();
			return result_Renamed;
		}


		[JavaFlags(0x408001)]
		public override System.String ToString()
		{
			String result = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			return result;
		}
	}
}
