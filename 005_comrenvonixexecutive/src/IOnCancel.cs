/*
 * Declares a callback with one parameterless method and provides a shared instance whose method
 * does nothing, so every use of NULL_ON_CANCEL refers to the same object.
 */
using System;


namespace com.renvonix.executive
{
	
	[com.ms.vjsharp.cor.JavaInterface()]
	public interface IOnCancel
	{
		
		void  execute();
		
		/// <summary>A cancel handler that does nothing.</summary>
		public static readonly IOnCancel NULL_ON_CANCEL = new NullOnCancel();
		
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/executive/IOnCancel;")]
		[com.ms.vjsharp.cor.JavaFlags(42)]
		private class NullOnCancel : com.renvonix.executive.IOnCancel
		{
			
			/// <summary>
			/// The body is empty, so invoking this handler has no effect.
			/// </summary>
			public virtual void execute()
			{
			}
			
			[com.ms.vjsharp.cor.JavaFlags(2)]
			
			[com.ms.vjsharp.cor.JavaFlags(2)]
			public NullOnCancel()
			{
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public new virtual System.Object MemberwiseClone()
			{
				System.Object tempObject;
				tempObject = this;
				// Passes this object to the library clone routine before the base class makes its
				// shallow copy.
				com.ms.vjsharp.lang.ObjectImpl.clone(tempObject);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				System.Object tempObject;
				tempObject = this;
				// The text comes from the library's object-to-string routine, not from the default
				// .NET ToString.
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(tempObject);
			}
		}
	}
}
