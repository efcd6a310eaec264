using com.renvonix.executive.locale;

namespace com.renvonix.utils
{
	/// <summary>
	/// Reads a string of the program's resources by its key, in the user's language.
	/// </summary>
	public sealed class ResourceAccessor
	{
		private ResourceAccessor()
		{
		}

		public static string getString(string key)
		{
			return LString.getLocalizedString(key);
		}
	}
}
