// Stand-in for the M-Files client API (MFilesAPI), written for this project: a vault server that keeps its objects in memory and their files on disk.
namespace MFilesAPI
{
	/// <summary>Data types of a property value.</summary>
	public enum MFDataType
	{
		MFDatatypeText = 1,
		MFDatatypeDate = 5,
		MFDatatypeBoolean = 8,
		MFDatatypeLookup = 9,
		MFDatatypeMultiSelectLookup = 10,
		MFDatatypeMultiLineText = 13
	}
}
