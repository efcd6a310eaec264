// Stand-in for the DirectX renderer's COM interop library (DXUTILSLib), written for this project: the device preference constants.
namespace DXUTILSLib
{
	public static class Constants
	{
		public const int MK_HardwareAccelerated = 1;
	}
}
