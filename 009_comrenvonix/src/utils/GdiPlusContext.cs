/*
 * Lazily creates one shared IGPContext on the first getSingleton call and returns that instance on
 * every later call.
 */
using com.ms.vjsharp;
using GDIPLUSUTILSLib;
namespace com.renvonix.utils
{
	public class GdiPlusContext
	{
		private static IGPContext singleton;
		
		/// <summary>  Gets the singleton this class.
		/// </summary>
		public static IGPContext getSingleton()
		{
			if (singleton == null)
			{
				singleton = new GPContextClass();
			}
			
			return singleton;
		}
		
		private GdiPlusContext()
		{
		}
	}
}
