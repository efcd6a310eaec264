// Stand-in for the HTML help/tutorial library's COM interop library (TUTORIALUTILSLib), written for this project: the HTML help context; the code calls none of its members.
namespace TUTORIALUTILSLib
{
	public interface IHHContext
	{
	}
}
