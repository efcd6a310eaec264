/*
 * A unit of work run against an IRepositoryStore; execute may throw any Throwable.
 */
namespace com.renvonix.repository.store
{
	[com.ms.vjsharp.cor.JavaInterface()]
	public interface IStoreTransaction
	{
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Throwable;")]
		void  execute(IRepositoryStore store);
	}
}
