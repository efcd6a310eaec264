// Stand-in for the J# runtime (com.ms.dll, com.ms.com, com.ms.util), written for this project.
namespace com.ms.util
{
	/// <summary>A com.ms.util.Timer went off.</summary>
	public class TimerEvent : java.util.EventObject
	{
		public TimerEvent(Timer source) : base(source) { }
	}
}
