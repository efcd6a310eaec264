/*
 * Wraps a single integer code that is set once at construction and read back with getErrorCode.
 * Nothing here gives the numbers a meaning.
 */
namespace com.renvonix.utils
{
	public class ErrorCode
	{
		private int errorCode;
		public ErrorCode(int errorCode)
		{
			this.errorCode = errorCode;
		}
		
		public virtual int getErrorCode()
		{
			return errorCode;
		}
		
		[com.ms.vjsharp.cor.JavaFlags((uint)4227077), com.ms.vjsharp.cor.JavaThrownExceptions(@"1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags((uint)4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
