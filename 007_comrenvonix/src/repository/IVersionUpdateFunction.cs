/*
 * Callbacks that receive a parent version with its old and new child versions, a default-update
 * variant of the same call, and a parent/child constituent-change notice.
 */
using com.ms.vjsharp.cor;

namespace com.renvonix.repository
{
	[JavaInterface]
	public interface IVersionUpdateFunction
	{
		void execute(RepositoryVersionReference parentReference, RepositoryVersionReference oldVersion, RepositoryVersionReference newVersion);
		
		void executeDefaultUpdate(RepositoryVersionReference parentReference, RepositoryVersionReference oldVersion, RepositoryVersionReference newVersion);
		
		void executeForConstituentChange(RepositoryVersionReference parentRvr, RepositoryVersionReference childRvr);
	}
}
