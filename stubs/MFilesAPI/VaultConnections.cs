// Stand-in for the M-Files client API (MFilesAPI), written for this project: a vault server that keeps its objects in memory and their files on disk.
using System.Collections.Generic;

namespace MFilesAPI
{
	/// <summary>The vault connections of this client, indexed from 1.</summary>
	public class VaultConnections
	{
		private readonly List<VaultConnection> items;

		internal VaultConnections(List<VaultConnection> items)
		{
			this.items = items;
		}

		public int Count
		{
			get { return items.Count; }
		}

		public VaultConnection this[int index]
		{
			get { return items[index - 1]; }
		}
	}
}
