/*
 * Creates and holds the configurations of one design part. Each configuration built here is a
 * DesignPartConfiguration tied to the same part and is registered under its id. Layer import goes
 * only to the active configuration, while a forced regeneration reaches the change recorder of
 * every configuration. The shorter newConfiguration overload passes zero as the in-sync flag,
 * which DesignPartConfiguration treats as not yet computed and works out on its first query.
 */
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.fenvovio.jgl;

namespace com.renvonix.design.server
{
	/// <summary>
	/// DesignPartConfigurationContext
	/// </summary>
	//------------------------------------------------------------------------------
	public class DesignPartConfigurationContext : DesignConfigurationContext
	{
		public DesignPart designPart;
		
		//-------------------------------------------------------------------------------
		// constructor
		//-------------------------------------------------------------------------------
		public DesignPartConfigurationContext(DesignPart owner) : base(owner)
		{
			// The same part object is also handed to the base constructor; newConfiguration passes
			// this field to every configuration it builds.
			designPart = owner;
		}	

		//-------------------------------------------------------------------------------
		// newConfiguration
		//-------------------------------------------------------------------------------
		/// <summary>
		/// newConfiguration
		/// Creates a new design configuration 
		/// </summary>
		/// <returns>
		/// The design configuration
		/// </returns>
		//-------------------------------------------------------------------------------
		public virtual DesignConfiguration newConfiguration(string name, java.lang.Integer configurationId, 
				int controlSetting, int customLocks, bool isInTable, int defaultColor, IDesignConfiguration copyFromConfiguration) 
		{
			// Delegates with an in-sync value of 0, so a new configuration starts with its sync
			// status unknown rather than in sync.
			DesignConfiguration configuration = newConfiguration(name, configurationId,
				controlSetting, customLocks, isInTable, defaultColor, copyFromConfiguration, 0);
			return(configuration);
		}
		//-------------------------------------------------------------------------------
		// newConfiguration
		//-------------------------------------------------------------------------------
		/// <summary>
		/// newConfiguration
		/// Creates a new design configuration 
		/// </summary>
		/// <returns>
		/// The design configuration
		/// </returns>
		//-------------------------------------------------------------------------------
		public override DesignConfiguration newConfiguration(string name, java.lang.Integer configurationId, 
			int controlSetting, int customLocks, bool isInTable, int defaultColor, IDesignConfiguration copyFromConfiguration, int inSyncWithActiveConfig) 
		{
			//---------------------------------------------
			DesignConfiguration configuration = new DesignPartConfiguration(name, 
				configurationId, designPart, isInTable, controlSetting, 
				customLocks,  defaultColor, copyFromConfiguration, inSyncWithActiveConfig);
			
			if (configuration != null)
			{
				// Registration happens only after the constructor has finished, so the
				// constructor's colour setup and recorder creation are done before the context
				// lists the configuration.
				addConfiguration(configurationId, configuration);
			}
			return(configuration);
			//---------------------------------------------
		}

		//-------------------------------------------------------------------------------
		// importLayerInformation
		//-------------------------------------------------------------------------------
		public override void importLayerInformation(ConfigurationContext layerContext)
		{
			//----------------------------------------------
			DesignPartConfiguration activeConfig = (DesignPartConfiguration) getActiveConfiguration();
			
			// With no active configuration the layer data is dropped, and no state is renamed or
			// suppressed.
			if (activeConfig == null)
				return;
			
			activeConfig.importLayerInformation(layerContext);
			//----------------------------------------------
		}

		public override void forceRegeneration()
		{
			Sequence configs = getConfigurations();
			ForwardIterator it = configs.start();
			while (it.hasMoreElements())
			{
				// The cast relies on every configuration in this context being a
				// DesignPartConfiguration, which holds for those created by newConfiguration.
				DesignPartConfiguration config = (DesignPartConfiguration) it.get();
				// Resets the configuration's in-sync flag and counts one more modification on the
				// recorder at index 0, so each configuration, the active one included, is seen as
				// changed.
				config.getDesignChangeRecorder().forceRegenerate();
				it.advance();
			}
		}
	}
}
