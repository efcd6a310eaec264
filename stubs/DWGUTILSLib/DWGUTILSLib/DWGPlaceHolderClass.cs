// Stand-in for the DWG library's COM interop library (DWGUTILSLib), written for this project: the handle that the drawing hands back for each object added to it.
namespace DWGUTILSLib
{
	public class DWGPlaceHolderClass : DWGPlaceHolder
	{
	}
}
