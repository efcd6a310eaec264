// Stand-in for the J# runtime (com.ms.dll, com.ms.com, com.ms.util), written for this project.
namespace com.ms.util
{
	public interface TimerListener
	{
		void timeTriggered(TimerEvent e);
	}
}
