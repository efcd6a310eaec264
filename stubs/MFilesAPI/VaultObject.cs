// Stand-in for the M-Files client API (MFilesAPI), written for this project: a vault server that keeps its objects in memory and their files on disk.
using System.Collections.Generic;

namespace MFilesAPI
{
	/// <summary>An object that a vault holds: its properties, state and files.</summary>
	internal sealed class VaultObject
	{
		internal int type;
		internal int id;
		internal int version = 1;
		internal bool checkedOut;
		internal bool deleted;
		internal PropertyValues properties = new PropertyValuesClass();
		internal readonly List<string> files = new List<string>();

		internal ObjVer objVer()
		{
			ObjVer result = new ObjVerClass();
			result.Type = type;
			result.ID = id;
			result.Version = version;
			return result;
		}

		internal ObjectVersionAndProperties versionAndProperties()
		{
			ObjectVersionAndProperties result = new ObjectVersionAndProperties();
			result.ObjVer = objVer();
			result.VersionData = objectVersion();
			result.Properties = properties.copy();
			return result;
		}

		internal ObjectVersion objectVersion()
		{
			ObjectVersion result = new ObjectVersion();
			result.ObjVer = objVer();
			result.ThisVersionCheckedOut = checkedOut;
			return result;
		}
	}
}
