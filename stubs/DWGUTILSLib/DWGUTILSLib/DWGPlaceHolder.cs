// Stand-in for the DWG library's COM interop library (DWGUTILSLib), written for this project: the object handle as the code casts it (the coclass interface of IDWGPlaceHolder).
namespace DWGUTILSLib
{
	public interface DWGPlaceHolder : IDWGPlaceHolder
	{
	}
}
