/*
 * Combines the public engineering session with its replicated internals and adds access to the
 * session broker.
 */
namespace com.renvonix.engineering.server
{
	[com.ms.vjsharp.cor.JavaInterfaces("2;com/renvonix/engineering/IEngineeringSession;com/renvonix/engineering/server/IEngineeringSessionReplicatedInternal;")]
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IEngineeringSessionServerOnly
		: IEngineeringSession
		, IEngineeringSessionReplicatedInternal
	{
		IEngineeringSessionBroker getSessionBroker();
	}
}
