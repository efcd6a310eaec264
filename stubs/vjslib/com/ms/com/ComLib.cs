// Stand-in for the J# runtime (com.ms.com), written for this project: COM object helpers.
namespace com.ms.com
{
	public class ComLib
	{
		/// <summary>Releases a COM object's reference; an object that is not a COM object needs none.</summary>
		public static void release(object comObject)
		{
			if (comObject != null && System.Runtime.InteropServices.Marshal.IsComObject(comObject))
			{
				System.Runtime.InteropServices.Marshal.ReleaseComObject(comObject);
			}
		}
	}
}
