// Stand-in for the M-Files client API (MFilesAPI), written for this project: a vault server that keeps its objects in memory and their files on disk.
using System.Collections.Generic;

namespace MFilesAPI
{
	/// <summary>Object versions, indexed from 1.</summary>
	public class ObjectVersions
	{
		private readonly List<ObjectVersion> items;

		internal ObjectVersions(List<ObjectVersion> items)
		{
			this.items = items;
		}

		public int Count
		{
			get { return items.Count; }
		}

		public ObjectVersion this[int index]
		{
			get { return items[index - 1]; }
		}
	}
}
