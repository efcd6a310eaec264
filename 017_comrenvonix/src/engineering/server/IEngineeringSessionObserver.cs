/*
 * Declares one callback that receives a session and an untyped object when an engineering session
 * updates.
 */
namespace com.renvonix.engineering.server
{
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IEngineeringSessionObserver
	{
		void updateEngineeringSession(IEngineeringSession session, System.Object @object);
	}
}
