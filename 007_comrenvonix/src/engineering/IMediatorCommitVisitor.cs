/*
 * Declares one callback, commit, that receives a Mediator.
 */
using com.ms.lang;
namespace com.renvonix.engineering
{
	using Mediator = com.renvonix.utils.Mediator;
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IMediatorCommitVisitor
	{
		void commit(Mediator mediator);
	}
}
