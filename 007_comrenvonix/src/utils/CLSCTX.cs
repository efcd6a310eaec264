namespace com.renvonix.utils
{
	/// <summary>
	/// Where ole32 may run a COM class that is created (CoCreateInstance's context).
	/// </summary>
	[System.Flags]
	public enum CLSCTX : uint
	{
		CLSCTX_INPROC_SERVER = 0x1,
	}
}
