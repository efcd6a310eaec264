// Stand-in for WFC (com.ms.wfc.core), written for this project: a value that is not one of an enumeration's.
namespace com.ms.wfc.core
{
	public class WFCInvalidEnumException : WFCException
	{
		public WFCInvalidEnumException(string argumentName, int value, global::java.lang.Class enumClass) : base("The value " + value + " of argument '" + argumentName + "' is not valid for " + enumClass.getName())
		{
		}
	}
}
