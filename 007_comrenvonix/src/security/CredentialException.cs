/*
 * Security exception for credential problems that holds only a message. As a
 * java.lang.SecurityException it is unchecked in the Java sense and needs no throws declaration.
 */
using com.ms.vjsharp.lang;
namespace com.renvonix.security
{
	public class CredentialException : java.lang.SecurityException
	{
		public CredentialException(string message) : base(message)
		{
		}
		/// <exception cref="java.lang.CloneNotSupportedException"></exception>
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}

}
