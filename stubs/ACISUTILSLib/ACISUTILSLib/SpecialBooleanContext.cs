// Stand-in for the ACIS geometry kernel's COM interop library (ACISUTILSLib), written for this project: the boolean context as the code casts it (the coclass interface of ISpecialBooleanContext).
namespace ACISUTILSLib
{
	public interface SpecialBooleanContext : ISpecialBooleanContext
	{
	}
}
