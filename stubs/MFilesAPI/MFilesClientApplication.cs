// Stand-in for the M-Files client API (MFilesAPI), written for this project: a vault server that keeps its objects in memory and their files on disk.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace MFilesAPI
{
	/// <summary>
	/// The M-Files client on this machine. Its vaults are the folders under the folder that the
	/// environment variable MFILES_VAULTS names; without that folder there is no client, as on a
	/// machine without M-Files, and creating one throws.
	/// </summary>
	public class MFilesClientApplication
	{
		private static readonly Dictionary<string, Vault> vaults = new Dictionary<string, Vault>(StringComparer.OrdinalIgnoreCase);
		private readonly string root;

		public MFilesClientApplication()
		{
			root = Environment.GetEnvironmentVariable("MFILES_VAULTS");
			if (string.IsNullOrEmpty(root) || !Directory.Exists(root))
				throw new COMException("Class not registered: M-Files client");
		}

		public string GetDriveLetter()
		{
			return "M";
		}

		public VaultConnections GetVaultConnections()
		{
			List<VaultConnection> connections = new List<VaultConnection>();
			foreach (string folder in Directory.GetDirectories(root))
				connections.Add(new VaultConnection(this, Path.GetFileName(folder)));
			return new VaultConnections(connections);
		}

		public VaultConnection GetVaultConnection(string name)
		{
			if (!Directory.Exists(Path.Combine(root, name)))
				throw new COMException("Not found: vault connection " + name);
			return new VaultConnection(this, name);
		}

		internal Vault bind(string name)
		{
			lock (vaults)
			{
				string folder = Path.Combine(root, name);
				Vault vault;
				if (!vaults.TryGetValue(folder, out vault))
					vaults[folder] = vault = new Vault(folder);
				return vault;
			}
		}
	}
}
