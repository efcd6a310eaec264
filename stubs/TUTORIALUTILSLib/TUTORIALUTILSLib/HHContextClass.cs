// Stand-in for the HTML help/tutorial library's COM interop library (TUTORIALUTILSLib), written for this project: the HTML help context.
namespace TUTORIALUTILSLib
{
	public class HHContextClass : IHHContext
	{
	}
}
