/*
 * Base for database clients, whose defaults describe a client with no transaction: inTransaction
 * is false, getTransactionData returns null and setTransactionData discards its data.
 * DatabaseConnection overrides these to keep per-transaction slots.
 */
namespace com.renvonix.database
{
	using com.renvonix.utils;
	
	public abstract class DatabaseClient
	{
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual System.Object getTransactionData(int identifier)
		{
			return null;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual bool inTransaction()
		{
			return false;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void  setTransactionData(int identifier, System.Object data)
		{
		}
		
		public DatabaseClient()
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
