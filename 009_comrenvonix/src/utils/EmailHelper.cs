/*
 * Checks only the rough shape of an e-mail address and reports the first problem found as an
 * InvalidEmailAddressException code.
 */
namespace com.renvonix.utils
{
	public class EmailHelper
	{
		private EmailHelper()
		{
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions(@"1;com/renvonix/utils/InvalidEmailAddressException;")]
		public static void validateEmailAddress(string emailAddress)
		{
			if (emailAddress == null)
			{
				throw new InvalidEmailAddressException(1);
			}
			string trimmedEmailAddress = com.ms.vjsharp.lang.StringImpl.trim(emailAddress);
			if (com.ms.vjsharp.lang.StringImpl.length(trimmedEmailAddress) <= 0)
			{
				throw new InvalidEmailAddressException(1);
			}
			int indexOfAtSign = com.ms.vjsharp.lang.StringImpl.indexOf(trimmedEmailAddress, '@');
			if (indexOfAtSign < 0)
			{
				throw new InvalidEmailAddressException(2);
			}
			string localPart = com.ms.vjsharp.lang.StringImpl.substring(trimmedEmailAddress, 0, indexOfAtSign);
			if (localPart == null || com.ms.vjsharp.lang.StringImpl.length(localPart) <= 0)
			{
				throw new InvalidEmailAddressException(3);
			}
			string domain = com.ms.vjsharp.lang.StringImpl.substring(trimmedEmailAddress, indexOfAtSign + 1, com.ms.vjsharp.lang.StringImpl.length(trimmedEmailAddress));
			if (domain == null || com.ms.vjsharp.lang.StringImpl.length(domain) <= 0)
			{
				throw new InvalidEmailAddressException(4);
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions(@"1;java/lang/CloneNotSupportedException;"), com.ms.vjsharp.cor.JavaFlags((uint)4227077)]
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
