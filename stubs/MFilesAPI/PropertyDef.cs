// Stand-in for the M-Files client API (MFilesAPI), written for this project: a vault server that keeps its objects in memory and their files on disk.
namespace MFilesAPI
{
	/// <summary>A property definition of a vault.</summary>
	public class PropertyDef
	{
		public int ID;
		public string Name;
		public int ValueList;
	}
}
