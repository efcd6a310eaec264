// Stand-in for WFC (com.ms.wfc.html), written for this project: a browser command (back, forward) that became
// enabled or disabled.
namespace com.ms.wfc.html
{
	public class CommandStateChangeEvent : global::com.ms.wfc.core.Event
	{
		public readonly int Command;

		public readonly bool Enable;

		public CommandStateChangeEvent(int command, bool enable)
		{
			Command = command;
			Enable = enable;
		}
	}
}
