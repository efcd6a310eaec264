// Stand-in for WFC (com.ms.wfc.ui), written for this project: a character typed.
namespace com.ms.wfc.ui
{
	public class KeyPressEvent : global::com.ms.wfc.core.Event
	{
		public readonly char keyChar;

		public bool handled;

		public KeyPressEvent(char keyChar)
		{
			this.keyChar = keyChar;
		}

		public virtual char getKeyChar() => keyChar;
	}
}
