// Stand-in for WFC (com.ms.wfc.app) written for this project: a registry key over
// Microsoft.Win32.RegistryKey (under Mono, its registry files). DWORD values travel as
// java.lang.Integer, binary ones as byte[].
namespace com.ms.wfc.app
{
	public class RegistryKey
	{
		private readonly Microsoft.Win32.RegistryKey key;

		public RegistryKey(Microsoft.Win32.RegistryKey key)
		{
			this.key = key;
		}

		private static RegistryKey wrap(Microsoft.Win32.RegistryKey key)
		{
			return key == null ? null : new RegistryKey(key);
		}

		/// <summary>An existing subkey opened for writing, or null.</summary>
		public virtual RegistryKey getSubKey(string name)
		{
			return getSubKey(name, false);
		}

		/// <summary>An existing subkey, opened for reading only when readOnly is true, or null.</summary>
		public virtual RegistryKey getSubKey(string name, bool readOnly)
		{
			try
			{
				return wrap(key.OpenSubKey(name, !readOnly));
			}
			catch (System.Security.SecurityException)
			{
				return readOnly ? null : wrap(key.OpenSubKey(name, false));
			}
		}

		/// <summary>The subkey opened for writing, made first when it is absent; null when that fails.</summary>
		public virtual RegistryKey createSubKey(string name)
		{
			try
			{
				return wrap(key.CreateSubKey(name));
			}
			catch (System.Exception)
			{
				return null;
			}
		}

		public virtual object getValue(string name)
		{
			return getValue(name, null);
		}

		public virtual object getValue(string name, object defaultValue)
		{
			object value = key.GetValue(name, null);
			if (value is int)
			{
				return new java.lang.Integer((int)value);
			}
			return value ?? defaultValue;
		}

		/// <summary>Writes a string, an Integer (as a DWORD) or a byte array; null removes the value.</summary>
		public virtual void setValue(string name, object value)
		{
			if (value == null)
			{
				key.DeleteValue(name, false);
			}
			else if (value is java.lang.Integer)
			{
				key.SetValue(name, ((java.lang.Integer)value).intValue(), Microsoft.Win32.RegistryValueKind.DWord);
			}
			else
			{
				key.SetValue(name, value);
			}
		}

		/// <summary>A value that is not there is no error (callers delete values that may be absent, e.g. MRUHelper, OfflineIdentityManager).</summary>
		public virtual void deleteValue(string name)
		{
			key.DeleteValue(name, false);
		}

		public virtual void deleteSubKeyTree(string name)
		{
			key.DeleteSubKeyTree(name);
		}

		public virtual string[] getSubKeyNames()
		{
			return key.GetSubKeyNames();
		}

		public virtual string[] getValueNames()
		{
			return key.GetValueNames();
		}

		public virtual void close()
		{
			key.Close();
		}

		public override string ToString()
		{
			return key.Name;
		}
	
		/// <summary>How many values the key holds.</summary>
		public virtual int getValueCount()
		{
			return getValueNames().Length;
		}

		/// <summary>How many subkeys the key holds.</summary>
		public virtual int getSubKeyCount()
		{
			return key.SubKeyCount;
		}
}
}
