using DWGUTILSLib;
namespace com.renvonix.dwg
{
	/// <summary>
	/// Static holder for the DWG drawing interface; getDatabase returns null until setDatabase has
	/// been called.
	/// </summary>
	public abstract class DwgAdapter
	{
		/*
		* Cache the DWG database pointer when Renvonix loads its insert.
		* This pointer is necessary to get access to the DWG toolkit.
		*/
		private static IDWGDrawing DWGInterface;
		
		public static IDWGDrawing getDatabase()
		{
			return DWGInterface;
		} //end getDatabase
		
		public static void setDatabase(IDWGDrawing database)
		{
			DWGInterface = database;
		} //end setDatabase
		
		public DwgAdapter()
		{
		}
	}
}
