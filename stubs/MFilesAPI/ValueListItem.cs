// Stand-in for the M-Files client API (MFilesAPI), written for this project: a vault server that keeps its objects in memory and their files on disk.
namespace MFilesAPI
{
	/// <summary>An item of a value list.</summary>
	public class ValueListItem
	{
		public int ID;
		public string Name;
		public int ValueListID;
	}
}
