// Stand-in for the ACIS geometry kernel's COM interop library (ACISUTILSLib), written for this project: the context of a sheet-metal boolean that a tool-body call hands back.
namespace ACISUTILSLib
{
	public interface ISpecialBooleanContext
	{
	}
}
