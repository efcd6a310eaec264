// Stand-in for the M-Files client API (MFilesAPI), written for this project: a vault server that keeps its objects in memory and their files on disk.
namespace MFilesAPI
{
	/// <summary>The items of the value lists of a vault.</summary>
	public interface IVaultValueListItemOperations
	{
		ValueListItemSearchResults SearchForValueListItems(int valueList, SearchConditions conditions, bool updateFromServer, MFExternalDBRefreshType refreshType);

		ValueListItem AddValueListItem(int valueList, ValueListItem item, bool administrative);
	}
}
