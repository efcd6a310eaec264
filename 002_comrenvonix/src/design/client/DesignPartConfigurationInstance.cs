/*
 * Configuration instance for a part that, besides what the base keeps, holds the parent part
 * instance and the source configuration as their part-specific types.
 */
using com.renvonix.design.server;

namespace com.renvonix.design.client
{
	public class DesignPartConfigurationInstance : DesignConfigurationInstance
	{
		/// <summary>
		/// Typed copies of the constructor arguments also passed to the base; only the
		/// configuration has a getter here.
		/// </summary>
		private PartInstance partInstance;
		private IDesignPartConfiguration partConfiguration;

		public DesignPartConfigurationInstance(PartInstance parentPartInstance, IDesignPartConfiguration sourceConfiguration) : base(parentPartInstance, sourceConfiguration)
		{
			partInstance = parentPartInstance;
			partConfiguration = sourceConfiguration;
		}

		public virtual IDesignPartConfiguration getPartConfiguration()
		{
			return partConfiguration;
		}
	}
}
