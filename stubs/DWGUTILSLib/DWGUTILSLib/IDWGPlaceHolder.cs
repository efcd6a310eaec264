// Stand-in for the DWG library's COM interop library (DWGUTILSLib), written for this project: the handle of an object of the drawing (block, layer, line type, entity).
namespace DWGUTILSLib
{
	public interface IDWGPlaceHolder
	{
	}
}
