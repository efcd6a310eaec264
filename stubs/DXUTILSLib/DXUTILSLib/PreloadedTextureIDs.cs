// Stand-in for the DirectX renderer's COM interop library (DXUTILSLib), written for this project: the textures a billboard can be made from, by number.
namespace DXUTILSLib
{
	public enum PreloadedTextureIDs
	{
	}
}
