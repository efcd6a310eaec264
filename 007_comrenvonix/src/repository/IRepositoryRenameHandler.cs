/*
 * Callback given the owning bound user plus current and new identifiers;
 * IRepositoryService.openRepository accepts one per repository.
 */
using com.ms.vjsharp.cor;
using com.renvonix.admin;
using com.renvonix.net;

namespace com.renvonix.repository
{
	[JavaInterface]
	public interface IRepositoryRenameHandler
	{
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		void execute(BoundUser owner, RepositoryIdentifier currentIdentifier, RepositoryIdentifier newIdentifier);
	}
}
