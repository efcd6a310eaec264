/*
 * A service adapter that opens repositories, hands them out by identifier, lists them and closes
 * them. openRepository takes an owner, a location, a rename handler and read-only and public
 * flags, and returns a thumbnail. closeRepository accepts either that thumbnail or the identifier.
 */
using System;
using com.ms.vjsharp.cor;
using com.renvonix.admin;
using com.renvonix.net;
using com.fenvovio.jgl;

namespace com.renvonix.repository
{
	[JavaInterface]
	[JavaInterfaces("1;com/renvonix/net/IServiceAdapter;")]
	public interface IRepositoryService : IServiceAdapter
	{
		public const String DEFAULT_MARKER = "RepositoryService";
		
		public const char COMPONENT_SEPARATOR = '|';
		
		void closeRepository(DesignRepositoryThumbnail thumbnail);
		
		void closeRepository(RepositoryIdentifier identifier);
		
		[JavaThrownExceptions("1;java/lang/Exception;")]
		IRepository getRepository(RepositoryIdentifier identifier) /* throws Exception */;
		
		/// <summary>
		/// When includePrivates is false, repositories not opened as public may be left out.
		/// </summary>
		Sequence getRepositoryThumbnails(bool includePrivates);
		
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		DesignRepositoryThumbnail openRepository(BoundUser owner, RepositoryIdentifier identifier, String location, IRepositoryRenameHandler renameHandler, bool isReadOnly, bool isPublic);
	}
}
