/*
 * Keeps only the Keyword of a native credential attribute, in a public field that callers can also
 * read or overwrite directly. Cloning gives a shallow copy, and ToString uses the vjsharp
 * runtime's default object text.
 */
namespace com.renvonix.os {
    using System;

	public class CredentialAttribute {

	public string keyword;

	public CredentialAttribute(com.renvonix.os._CREDENTIAL_ATTRIBUTE attribute)
	{
		keyword = attribute.Keyword;
	}
	
	virtual public string getKeyword()
	{
		return keyword;
	}
	
	[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
	[com.ms.vjsharp.cor.JavaFlags(4227077)]
	virtual public System.Object MemberwiseClone()
    {
		com.ms.vjsharp.lang.ObjectImpl.clone(this);
		return base.MemberwiseClone();
	}

	[com.ms.vjsharp.cor.JavaFlags(4227073)]
	public override String ToString()
    {
		return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
	}
}
}
