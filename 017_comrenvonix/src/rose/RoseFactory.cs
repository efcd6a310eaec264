namespace com.renvonix.rose
{
	public sealed class RoseFactory:RoseAdapter
	{
		/// <summary>
		/// Flag sent to the engine at the next design initialization; enableErrorReporter(bool)
		/// alone has no immediate effect.
		/// </summary>
		private static bool ava = false;
		
		
		private RoseFactory():base(0, "ROSEFACTORY", null)
		{
		}
		
		
		public static void  enableErrorReporter(bool value)
		{
			ava = value;
		}
		
		
		public static void  enableErrorReporter()
		{
			ROSE.initializeErrorReporter(!ava?0:1);
		}
	}
}
