namespace com.renvonix.utils
{
	using com.ms.wfc.app;
	using com.ms.vjsharp.lang;

	public partial class Configurator
	{
		/// <summary>
		/// Reads the named properties of one server configuration again from the registry, so a
		/// running server picks up values changed there since it started (BackupManager does this
		/// before each backup check). A configuration's values live under the product's
		/// machine key, in Configurations\&lt;configuration&gt;. Each entry of
		/// <paramref name="names"/> is a pattern that may hold * and ? (matched without regard to
		/// case, as keys are): every value of the configuration key it matches becomes a registry
		/// property. A pattern that matches no value removes the registry property of that name
		/// (the pattern without its wildcards), so a value deleted from the registry is dropped
		/// rather than kept from before. Runtime and file properties still hide registry ones.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void refreshConfigurationProperties(string configuration, string[] names)
		{
			if (configuration == null || names == null)
			{
				return;
			}
			RegistryKey configurationKey = null;
			RegistryKey machineKey = null;
			try
			{
				machineKey = ApplicationContext.getRenvonixRegistryKeyFromLocalMachine(true);
			}
			catch (System.Exception)
			{
				// No product key: the configuration has no values, so the patterns only clear.
			}
			if (machineKey != null)
			{
				configurationKey = machineKey.getSubKey(ConfigurationProperties.CONFIGURATIONS_KEY + "\\" + configuration, true);
			}
			string[] valueNames = (configurationKey != null) ? configurationKey.getValueNames() : new string[0];
			StringSearchConsort matcher = new StringSearchConsort();
			for (int i = 0; i < names.Length; i++)
			{
				string pattern = StringImpl.toLowerCase(names[i]);
				bool found = false;
				for (int j = 0; j < valueNames.Length; j++)
				{
					if (valueNames[j] == null || !matcher.isPatternMatched(StringImpl.toLowerCase(valueNames[j]), pattern))
					{
						continue;
					}
					object value = configurationKey.getValue(valueNames[j]);
					if (value != null)
					{
						addRegistryProperty(valueNames[j], value.ToString());
						found = true;
					}
				}
				if (!found)
				{
					string plainName = pattern.Replace("*", "").Replace("?", "");
                    registryProperties.remove(plainName);
				}
			}
			if (configurationKey != null)
			{
				configurationKey.close();
			}
			if (machineKey != null)
			{
				machineKey.close();
			}
		}
	}
}
