// Stand-in for the M-Files client API (MFilesAPI), written for this project: a vault server that keeps its objects in memory and their files on disk.
namespace MFilesAPI
{
	/// <summary>A version of a vault object; -1 is the latest.</summary>
	public class ObjVer
	{
		public int Type;
		public int ID;
		public int Version = -1;

		public ObjID ObjID
		{
			get
			{
				ObjID result = new ObjIDClass();
				result.SetIDs(Type, ID);
				return result;
			}
		}
	}
}
