// Stand-in for the J# runtime's DirectX helpers (com.ms.directX), written for this project: the DirectX
// renderer is not here (its stand-in is DXUTILSLib), so a DirectX constant is named by its value.
namespace com.ms.directX
{
	public class DirectXUtils
	{
		/// <summary>The string that names the DirectX constant for the renderer's device calls.</summary>
		public static string getEnumConstString(int constant)
		{
			return constant.ToString();
		}
	}
}
