// Stand-in for the ACIS geometry kernel's COM interop library (ACISUTILSLib), written for this project: an identifier type of the library that two files alias; nothing of it is used.
namespace ACISUTILSLib
{
	public enum CID
	{
	}
}
