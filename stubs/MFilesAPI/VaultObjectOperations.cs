// Stand-in for the M-Files client API (MFilesAPI), written for this project: a vault server that keeps its objects in memory and their files on disk.
using System.IO;

namespace MFilesAPI
{
	/// <summary>Creates, checks out and checks in the objects of a vault.</summary>
	public class VaultObjectOperations
	{
		private readonly Vault vault;

		internal VaultObjectOperations(Vault vault)
		{
			this.vault = vault;
		}

		/// <summary>
		/// A new document with one empty file, checked out to the caller.
		/// </summary>
		public ObjectVersionAndProperties CreateNewEmptySingleFileDocument(PropertyValues properties, string title, string extension, object accessControlList)
		{
			VaultObject created = vault.newObject(0, 0);
			created.properties = properties.copy();
			if (created.properties.SearchForProperty((int) MFBuiltInPropertyDefs.MFBuiltInPropertyDefName) == null)
				created.properties.set(Vault.textValue((int) MFBuiltInPropertyDefs.MFBuiltInPropertyDefName, title));
			string path = Path.Combine(vault.folder, title + " (ID " + created.id + ")" + (string.IsNullOrEmpty(extension) ? "" : "." + extension));
			File.WriteAllBytes(path, new byte[0]);
			created.files.Add(path);
			created.checkedOut = true;
			return created.versionAndProperties();
		}

		/// <summary>
		/// A new object of the given type, checked out to the caller.
		/// </summary>
		public ObjectVersionAndProperties CreateNewObject(int objectType, PropertyValues properties, SourceObjectFiles sourceFiles, object accessControlList)
		{
			VaultObject created = vault.newObject(objectType, 0);
			created.properties = properties.copy();
			PropertyValue name = created.properties.SearchForProperty((int) MFBuiltInPropertyDefs.MFBuiltInPropertyDefName);
			foreach (string source in sourceFiles.paths)
			{
				string title = name != null ? name.TypedValue.DisplayValue : Path.GetFileNameWithoutExtension(source);
				string path = Path.Combine(vault.folder, title + " (ID " + created.id + ")" + Path.GetExtension(source));
				File.Copy(source, path, true);
				created.files.Add(path);
			}
			created.checkedOut = true;
			return created.versionAndProperties();
		}

		public ObjectVersion CheckIn(ObjVer objVer)
		{
			VaultObject found = vault.find(objVer.ID);
			if (found.checkedOut)
				found.version++;
			found.checkedOut = false;
			return found.objectVersion();
		}

		public ObjectVersionAndProperties CheckOut(ObjID objID)
		{
			VaultObject found = vault.find(objID.ID);
			found.checkedOut = true;
			return found.versionAndProperties();
		}

		public ObjectVersionAndProperties GetLatestObjectVersionAndProperties(ObjID objID, bool allowCheckedOut, bool updateFromServer)
		{
			return vault.find(objID.ID).versionAndProperties();
		}

		public ObjVer GetLatestObjVer(ObjID objID, bool allowCheckedOut, bool updateFromServer)
		{
			return vault.find(objID.ID).objVer();
		}

		/// <summary>
		/// No card is shown here: the user is taken to accept the card as it stands.
		/// </summary>
		public ObjectWindowResult ShowNewObjectWindow(uint parentWindow, MFObjectWindowMode mode, ObjectCreationInfo creationInfo)
		{
			return ShowPrefilledNewObjectWindow(parentWindow, mode, creationInfo, new PropertyValuesClass(), null);
		}

		public ObjectWindowResult ShowPrefilledNewObjectWindow(uint parentWindow, MFObjectWindowMode mode, ObjectCreationInfo creationInfo, PropertyValues prefilledProperties, object accessControlList)
		{
			ObjectWindowResult result = new ObjectWindowResult();
			result.Result = MFObjectWindowResultCode.MFObjectWindowResultCodeSelected;
			result.Properties = prefilledProperties != null ? prefilledProperties.copy() : new PropertyValuesClass();
			if (creationInfo.title != null && result.Properties.SearchForProperty((int) MFBuiltInPropertyDefs.MFBuiltInPropertyDefName) == null)
				result.Properties.set(Vault.textValue((int) MFBuiltInPropertyDefs.MFBuiltInPropertyDefName, creationInfo.title.DisplayValue));
			return result;
		}

		public ObjectWindowResult ShowBasicEditObjectWindow(uint parentWindow, ObjVer objVer)
		{
			ObjectWindowResult result = new ObjectWindowResult();
			result.Result = MFObjectWindowResultCode.MFObjectWindowResultCodeSelected;
			result.Properties = vault.find(objVer.ID).properties.copy();
			return result;
		}
	}
}
