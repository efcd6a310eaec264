// Stand-in for WFC (com.ms.wfc.core), written for this project: WFC's own messages. Its message table
// is not here: a message is its key with the argument ("InvalidNullArgument: value").
namespace com.ms.wfc.core
{
	public class Sys
	{
		public static string getString(string key, string argument)
		{
			return key + ": " + argument;
		}
	}
}
