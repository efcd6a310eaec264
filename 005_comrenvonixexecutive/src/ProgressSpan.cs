/*
 * Holds a message with a starting percentage and a width in percent, marking one segment of a
 * larger progress range. All three fields are set once in the constructor, and nothing here checks
 * their values or their sum.
 */
namespace com.renvonix.executive
{
	using System;
	using com.ms.vjsharp.lang;
	
	public class ProgressSpan
	{
		public readonly System.String message;
		public readonly int beginPercent;
		public readonly int spanPercent;
		
		public ProgressSpan(System.String message, int beginPercent, int spanPercent)
		{
			this.message = message;
			this.beginPercent = beginPercent;
			this.spanPercent = spanPercent;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
