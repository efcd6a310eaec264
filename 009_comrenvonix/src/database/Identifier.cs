/*
 * Immutable wrapper around a name token's text. ToString returns that text unchanged, and
 * DeleteCommand takes it as the table name.
 */
namespace com.renvonix.database
{
	
	public sealed class Identifier
	{
		[com.ms.vjsharp.cor.JavaFlags(16)]
		public readonly System.String identifier;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public Identifier(System.String identifier)
		{
			this.identifier = identifier;
		}
		
		public override System.String ToString()
		{
			return identifier;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			
			return base.MemberwiseClone();
		}
	}
}
