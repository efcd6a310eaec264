/*
 * Opens an IRepositoryStore from a blob directory, a connection string and integer flags, or
 * destroys the store found at a location.
 */
using System;

namespace com.renvonix.repository.store
{
	[com.ms.vjsharp.cor.JavaInterface()]
	public interface IStoreAgent
	{
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
		void  destroyStore(System.String location);
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
		IRepositoryStore  openStore(System.String blobDir, System.String connectionString, int flags);
	}
}
