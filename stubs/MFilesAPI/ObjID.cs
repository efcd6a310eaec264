// Stand-in for the M-Files client API (MFilesAPI), written for this project: a vault server that keeps its objects in memory and their files on disk.
namespace MFilesAPI
{
	/// <summary>The type and ID of a vault object.</summary>
	public class ObjID
	{
		public int Type;
		public int ID;

		public void SetIDs(int objType, int id)
		{
			Type = objType;
			ID = id;
		}
	}
}
