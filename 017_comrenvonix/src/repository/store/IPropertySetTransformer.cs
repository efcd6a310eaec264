/*
 * Callback that derives a property Sequence from the old and new property sets, given a root-level
 * flag and a caller-supplied argument; it may throw StoreException.
 */
using System;

namespace com.renvonix.repository.store
{
	using StoreException = com.renvonix.repository.store.StoreException;
	using Sequence = com.fenvovio.jgl.Sequence;
	[com.ms.vjsharp.cor.JavaInterface()]
	public interface IPropertySetTransformer
	{
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
		Sequence  transform(Sequence oldProperties, Sequence newProperties, bool isRootLevel, System.Object argument);
	}
}
