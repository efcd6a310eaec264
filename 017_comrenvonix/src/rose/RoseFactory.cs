/*
 * Holds the error-reporter switch: the bool overload only records it, and the parameterless one
 * sends it to ROSE as 1 or 0. Set the switch before a design opens.
 */
namespace com.renvonix.rose
{
	public sealed class RoseFactory:RoseAdapter
	{
		private static bool errorReporterEnabled = false;
		
		
		private RoseFactory():base(0, "ROSEFACTORY", null)
		{
		}
		
		
		public static void  enableErrorReporter(bool value)
		{
			errorReporterEnabled = value;
		}
		
		
		public static void  enableErrorReporter()
		{
			ROSE.initializeErrorReporter(!errorReporterEnabled?0:1);
		}
	}
}
