namespace com.renvonix.utils
{
	/// <summary> Text constants that the automation part builds its value strings with. </summary>
	public class Text
	{
		public const string kSPACE_STRING = " ";
		public const string kEMPTY_STRING = "";
	}
}
