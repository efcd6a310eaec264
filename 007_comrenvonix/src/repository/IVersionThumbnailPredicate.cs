/*
 * A yes/no test over version references, with begin and end hooks around execute calls.
 */
using com.ms.vjsharp.cor;

namespace com.renvonix.repository
{
	[JavaInterface]
	public interface IVersionThumbnailPredicate
	{
		void beginExecution();
		
		void endExecution();
		
		bool execute(RepositoryVersionReference rvr);
	}
}
