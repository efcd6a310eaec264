/*
 * Resolves an IRepository from a user context and repository identifier; implementations may throw
 * any Exception.
 */
using System;
using com.ms.vjsharp.cor;
using com.renvonix.admin;

namespace com.renvonix.repository
{
	[JavaInterface]
	public interface IRepositoryProvider
	{
		[JavaThrownExceptions("1;java/lang/Exception;")]
		IRepository getRepository(UserContext userContext, RepositoryIdentifier identifier) /* throws Exception */;
	}
}
