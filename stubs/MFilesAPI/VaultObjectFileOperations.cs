// Stand-in for the M-Files client API (MFilesAPI), written for this project: a vault server that keeps its objects in memory and their files on disk.
using System.Collections.Generic;

namespace MFilesAPI
{
	/// <summary>The files of the objects of a vault.</summary>
	public class VaultObjectFileOperations
	{
		private readonly Vault vault;

		internal VaultObjectFileOperations(Vault vault)
		{
			this.vault = vault;
		}

		public ObjectFiles GetFiles(ObjVer objVer)
		{
			VaultObject found = vault.find(objVer.ID);
			List<ObjectFile> files = new List<ObjectFile>();
			for (int i = 0; i < found.files.Count; i++)
			{
				ObjectFile file = new ObjectFile();
				file.FileVer = new FileVer();
				file.FileVer.ID = i + 1;
				file.FileVer.Version = found.version;
				file.path = found.files[i];
				files.Add(file);
			}
			return new ObjectFiles(files);
		}

		/// <summary>
		/// The file's path in the vault's folder.
		/// </summary>
		public string GetPathInDefaultView(ObjID objID, int objVersion, int fileID, int fileVersion, MFLatestSpecificBehavior behavior, bool updateFromServer)
		{
			return vault.find(objID.ID).files[fileID - 1];
		}
	}
}
