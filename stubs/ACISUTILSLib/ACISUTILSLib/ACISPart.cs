// Stand-in for the ACIS geometry kernel's COM interop library (ACISUTILSLib), written for this project: the part as the code casts it (the coclass interface of IACISPart).
namespace ACISUTILSLib
{
	public interface ACISPart : IACISPart
	{
	}
}
