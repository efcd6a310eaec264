namespace com.renvonix.rose
{
	public sealed class RoseAcisBodyTranslator:RoseAdapter
	{
		
        /// <summary>
        /// Holds a map that newDesign creates fresh and saveDesign drops, so each new design starts
        /// with an empty map.
        /// </summary>
        private static com.fenvovio.jgl.HashMap solidBodyRoseObjectMap = null;
		
		
		private RoseAcisBodyTranslator():base(0, null, null)
		{
		}
		
		
		public static void  clear()
		{
			solidBodyRoseObjectMap = null;
		}

		public static void  initialize()
		{
			solidBodyRoseObjectMap = new com.fenvovio.jgl.HashMap();
		}
	}
}
