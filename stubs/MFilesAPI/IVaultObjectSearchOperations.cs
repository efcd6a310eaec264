// Stand-in for the M-Files client API (MFilesAPI), written for this project: a vault server that keeps its objects in memory and their files on disk.
namespace MFilesAPI
{
	/// <summary>Searches for the objects of a vault.</summary>
	public interface IVaultObjectSearchOperations
	{
		ObjectSearchResults SearchForObjectsByConditions(SearchConditions conditions, MFSearchFlags flags, bool sortResults);
	}
}
