// Stand-in for WFC (com.ms.wfc.ui), written for this project: a key going down or up.
namespace com.ms.wfc.ui
{
	public class KeyEvent : global::com.ms.wfc.core.Event
	{
		/// <summary>The key code with the modifier bits (Shift 0x10000, Control 0x20000, Alt 0x40000).</summary>
		public readonly int keyData;

		public bool handled;

		public KeyEvent(int keyData)
		{
			this.keyData = keyData;
		}

		public virtual int getKeyCode()
		{
			return keyData & 0xFFFF;
		}

		public virtual int getModifiers()
		{
			return keyData & ~0xFFFF;
		}

		public virtual bool getShift()
		{
			return (keyData & 0x10000) != 0;
		}

		public virtual bool getControl()
		{
			return (keyData & 0x20000) != 0;
		}

		/// <summary>The character of the key, as the key code's low byte (letters upper case unless Shift is up).</summary>
		public virtual char getKeyChar()
		{
			char c = (char)(keyData & 0xFF);
			return char.IsLetter(c) && (keyData & 0x10000) == 0 ? char.ToLowerInvariant(c) : c;
		}

	}
}
