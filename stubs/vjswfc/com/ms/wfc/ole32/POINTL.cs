// Stand-in for WFC (com.ms.wfc.ole32), written for this project: the OLE POINTL structure (a point of two 32-bit
// coordinates), with the interop copy (OLE32Lib.POINTL) that platform-invoke and COM calls take.
namespace com.ms.wfc.ole32
{
	public class POINTL
	{
		public int x;

		public int y;

		/// <summary>A new POINTL holding the interop copy's values.</summary>
		public static object toJavaStruct(object urtStruct)
		{
			POINTL result = new POINTL();
			result.copyToJavaStruct(urtStruct);
			return result;
		}

		/// <summary>The interop copy of this point.</summary>
		public object getUrtStruct()
		{
			global::OLE32Lib.POINTL helper = new global::OLE32Lib.POINTL();
			helper.x = x;
			helper.y = y;
			return helper;
		}

		/// <summary>Takes back the values of an interop copy.</summary>
		public void copyToJavaStruct(object urtStruct)
		{
			global::OLE32Lib.POINTL helper = (global::OLE32Lib.POINTL)urtStruct;
			x = helper.x;
			y = helper.y;
		}
	}
}
