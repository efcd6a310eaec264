/*
 * Keeps the parent assembly instance and its assembly configuration under their assembly-specific
 * types, next to the general references passed to DesignConfigurationInstance.
 */
using com.renvonix.server;
using com.renvonix.utils;

namespace com.renvonix.design.client
{
	public class DesignAssemblyConfigurationInstance: DesignConfigurationInstance
	{
		AssemblyInstance assemblyInstance;
		IDesignAssemblyConfiguration assemblyConfiguration;

		public DesignAssemblyConfigurationInstance(AssemblyInstance parentAssemblyInstance, IDesignAssemblyConfiguration sourceConfiguration):
			base(parentAssemblyInstance, sourceConfiguration)
		{
			this.assemblyInstance = parentAssemblyInstance;
			this.assemblyConfiguration = sourceConfiguration;
		}
		public virtual IDesignAssemblyConfiguration getAssemblyConfiguration()
		{
			return assemblyConfiguration;
		}
	}
}
