// Stand-in for the DirectX renderer's COM interop library (DXUTILSLib), written for this project: the ways a rotation is added to a frame.
namespace DXUTILSLib
{
	public enum RotationDXTypeConstants
	{
		RotationAxisDX
	}
}
