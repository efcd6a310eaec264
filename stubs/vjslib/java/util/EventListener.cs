// Stand-in for the J# runtime (com.ms.dll, com.ms.com, com.ms.util), written for this project.
namespace java.util
{
	public interface EventListener
	{
	}
}
