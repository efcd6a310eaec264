// Stand-in for the DirectX renderer's COM interop library (DXUTILSLib), written for this project: the z-buffer modes of a frame.
namespace DXUTILSLib
{
	public enum ZBufferDXTypeConstants
	{
		NoZBufferDX,
		AlwaysZBufferDX
	}
}
