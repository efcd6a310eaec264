/*
 * Decodes URL-encoded text by passing it to java.net.URLDecoder.decode with the fixed encoding
 * name held in defaultEncName.
 */
namespace com.renvonix.net
{
	
	//----- PACKAGE "com.renvonix.net" ------------------------------------
	using System;
	public class URLDecoder
	{
		private static System.String defaultEncName = "UTF-8";
		public static System.String decode(System.String s)
		{
			System.String str = null;
			
			// If the encoding is reported unsupported, the exception is swallowed and the method
			// falls through to return str, which is still null.
			try
			{
				return java.net.URLDecoder.decode(s, defaultEncName);
			}
			catch (java.io.UnsupportedEncodingException)
			{
			}
			
			return str;
		}

		public URLDecoder()
		{
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
