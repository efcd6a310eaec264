using System.Collections.Generic;
using Microsoft.Win32;

namespace tests
{
	/// <summary>
	/// A registry key as it stood, with its subkeys and values, for a test that removes or changes
	/// it (an uninstall, a start without the key): Restore puts it back as it was, or takes it away
	/// when it was not there.
	/// </summary>
	internal sealed class RegistrySnapshot
	{
		private readonly RegistryKey root;
		private readonly string path;
		private readonly List<object[]> entries = new List<object[]>();

		public RegistrySnapshot(RegistryKey root, string path)
		{
			this.root = root;
			this.path = path;
			using (RegistryKey key = root.OpenSubKey(path))
			{
				if (key != null)
					Save(key, "");
			}
		}

		/// <summary>Each subkey (subkey path, no name) and each of its values (subkey path, name, value, kind).</summary>
		private void Save(RegistryKey key, string subPath)
		{
			entries.Add(new object[] { subPath, null, null, null });
			foreach (string name in key.GetValueNames())
				entries.Add(new object[] { subPath, name, key.GetValue(name), key.GetValueKind(name) });
			foreach (string sub in key.GetSubKeyNames())
			{
				using (RegistryKey subKey = key.OpenSubKey(sub))
					Save(subKey, subPath + "\\" + sub);
			}
		}

		public void Restore()
		{
			root.DeleteSubKeyTree(path, false);
			foreach (object[] entry in entries)
			{
				using (RegistryKey key = root.CreateSubKey(path + entry[0]))
				{
					if (entry[1] != null)
						key.SetValue((string)entry[1], entry[2], (RegistryValueKind)entry[3]);
				}
			}
		}
	}
}
