// Stand-in for the M-Files client API (MFilesAPI), written for this project: a vault server that keeps its objects in memory and their files on disk.
using System.Collections.Generic;

namespace MFilesAPI
{
	/// <summary>The files of a vault object, indexed from 1.</summary>
	public class ObjectFiles : IObjectFiles
	{
		private readonly List<ObjectFile> items;

		internal ObjectFiles(List<ObjectFile> items)
		{
			this.items = items;
		}

		public int Count
		{
			get { return items.Count; }
		}

		public ObjectFile this[int index]
		{
			get { return items[index - 1]; }
		}
	}
}
