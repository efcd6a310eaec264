using System;

namespace com.renvonix.utils
{
	
	public class RestartException : com.renvonix.executive.locale.LException
	{
		/// <summary>
		/// The resource ID is passed and looked up by the base because of the true flag.
		/// </summary>
		public RestartException():base("CORE_THE_APPLICATIO_IS", true)
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227077), com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
