// Stand-in for the M-Files client API (MFilesAPI), written for this project: a vault server that keeps its objects in memory and their files on disk.
using System.Runtime.InteropServices;

namespace MFilesAPI
{
	/// <summary>The properties of the objects of a vault.</summary>
	public class VaultObjectPropertyOperations
	{
		private readonly Vault vault;

		internal VaultObjectPropertyOperations(Vault vault)
		{
			this.vault = vault;
		}

		public PropertyValue GetProperty(ObjVer objVer, int propertyDef)
		{
			PropertyValue value = vault.find(objVer.ID).properties.SearchForProperty(propertyDef);
			if (value == null)
				throw new COMException("Not found: property " + propertyDef + " of object " + objVer.ID);
			return value.copy();
		}

		public ObjectVersionAndProperties SetProperty(ObjVer objVer, PropertyValue value)
		{
			VaultObject found = vault.find(objVer.ID);
			found.properties.set(value);
			return found.versionAndProperties();
		}

		public ObjectVersionAndProperties SetAllProperties(ObjVer objVer, bool allowModifyingCheckedInObject, PropertyValues properties)
		{
			VaultObject found = vault.find(objVer.ID);
			found.properties = properties.copy();
			return found.versionAndProperties();
		}
	}
}
