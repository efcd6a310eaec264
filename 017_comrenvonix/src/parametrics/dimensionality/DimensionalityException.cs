/*
 * Signals a dimension mismatch, passing a fixed message key and a flag to the LException base.
 */
using LException = com.renvonix.executive.locale.LException;
namespace com.renvonix.parametrics.dimensionality
{
	public class DimensionalityException:LException
	{
		
		public DimensionalityException()
			: base("SERVER_DIMENSIONA_MISMATCH", true)
		{
		}
	}
}
