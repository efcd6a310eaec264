/*
 * Copies everything an enumeration yields into a container, in order, adding duplicates as they
 * come and leaving the enumeration used up.
 */
using System.ComponentModel;
namespace com.renvonix.utils
{
	public sealed class Enumerating
	{
		/// <summary>
		/// Both arguments must be non-null, since a method is called on each.
		/// </summary>
		public static void add(java.util.Enumeration source, com.fenvovio.jgl.Container destination)
		{
			while (source.hasMoreElements())
			{
				destination.add(source.nextElement());
			}
		}
		public Enumerating()
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags((uint)4227077), com.ms.vjsharp.cor.JavaThrownExceptions(@"1;java/lang/CloneNotSupportedException;")]
		public object MemberwiseClone()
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
