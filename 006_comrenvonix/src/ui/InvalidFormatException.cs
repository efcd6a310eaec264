/*
 * A localized runtime exception for bad formats. Its message is literal text or a resource ID, as
 * the flag says; the one-argument form treats it as literal text.
 */
using com.renvonix.executive.locale;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.ui
{
	public class InvalidFormatException : LRuntimeException
	{
		public InvalidFormatException(string messageOrResourceID, bool isResourceID)
			: base(messageOrResourceID, isResourceID)
		{
		}

		public InvalidFormatException(string messageOrResourceID)
			: base(messageOrResourceID, isResourceID: false)
		{
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public override object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
