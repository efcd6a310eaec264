/*
 * Creates assembly configurations, registers each under its id, and coordinates them for the
 * assembly that owns this context. When the active configuration is switched, the new
 * configuration's saved transforms are restored onto the assembly and its flexible inclusions are
 * then reapplied. Layer data and legacy hidden data go only to the active configuration, while
 * inclusion override updates are pushed to every configuration. Every configuration must be a
 * DesignAssemblyConfiguration for the casts to succeed.
 */
namespace com.renvonix.design.server
{
	using com.renvonix.design;
	using com.renvonix.utils;
	using com.renvonix.engineering.server;

	using com.fenvovio.jgl;

	public class DesignAssemblyConfigurationContext : DesignConfigurationContext
	{
		private DesignAssembly designAssembly;

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public DesignAssemblyConfigurationContext(DesignAssembly owner) : base(owner)
		{
			designAssembly = owner;
		}

		/// <summary>
		/// This shorter overload passes 0 for inSyncWithActiveConfig, so the new configuration
		/// reports that it is not in sync.
		/// </summary>
		public virtual DesignConfiguration newConfiguration(System.String name, java.lang.Integer configurationId, int controlSetting, int customLocks, bool isInTable, int defaultColor, com.renvonix.design.IDesignConfiguration copyFromConfiguration)
		{
			DesignConfiguration retConfig = newConfiguration(name, configurationId, controlSetting, customLocks, isInTable, defaultColor, copyFromConfiguration, 0);

			return retConfig;
		}

		public override DesignConfiguration newConfiguration(System.String name, java.lang.Integer configurationId, int controlSetting, int customLocks, bool isInTable, int defaultColor, com.renvonix.design.IDesignConfiguration copyFromConfiguration, int inSyncWithActiveConfig)
		{
			DesignConfiguration retConfig = null;

			retConfig = new DesignAssemblyConfiguration(name, configurationId, designAssembly, isInTable, controlSetting, customLocks, defaultColor, copyFromConfiguration, inSyncWithActiveConfig);

			// The new configuration is registered in this context under configurationId before it
			// is returned.
			if (retConfig != null)
				addConfiguration(configurationId, retConfig);

			return retConfig;
		}

        public override void importLayerInformation(com.renvonix.engineering.server.ConfigurationContext layerContext)
        {
            DesignAssemblyConfiguration activeConfiguration = (com.renvonix.design.server.DesignAssemblyConfiguration) getActiveConfiguration();

            // With no active configuration, the layer data is dropped.
            if (activeConfiguration == null)
                return;

            activeConfiguration.importLayerInformation(layerContext);
        }

        public override void importLegacyHiddenInformation()
        {
            // The base handling runs first. Then every member that is not visible is hidden in the
            // active configuration, which must exist whenever some member is invisible, because it
            // is used without a check.
            base.importLegacyHiddenInformation();

            Sequence members = designAssembly.getAllMembers(true);
            DesignConfiguration activeConfiguration = getActiveConfiguration();
            ForwardIterator cursor = members.start();

            while (cursor.hasMoreElements())
            {
                DesignMember member = (DesignMember) cursor.get();

                if (!member.isVisible())
                    activeConfiguration.setVisibility(member, false);

                cursor.advance();
            }
        }

        public override bool setActiveConfiguration(DesignConfiguration configuration)
        {
            DesignConfiguration oldActive = getActiveConfiguration();
            bool retVal = true;

            // If the base refuses the switch, false is returned and no transforms are touched.
            retVal = base.setActiveConfiguration(configuration);

            if (!retVal)
                return retVal;

            // On the first activation there is no earlier configuration, so the assembly keeps its
            // current transforms and flexibility.
            if (oldActive == null)
                return true;

            DesignAssemblyConfiguration newAssemblyConfig = (DesignAssemblyConfiguration) configuration;

            // Transforms are restored before flexibility is applied. Only non-suppressed flexible
            // inclusions are passed on, and the call is skipped when there are none.
            newAssemblyConfig.restoreTransforms();

            Sequence flexibleInclusions = newAssemblyConfig.getFlexibleInclusions(true);

            if (flexibleInclusions.size() > 0)
                designAssembly.setFlexible(flexibleInclusions, true);

            return true;
        }

        public virtual void updateInclusionOverrides(com.fenvovio.jgl.HashMap availableConfigInfoMap)
        {
            Sequence allConfigs = getConfigurations();
            ForwardIterator cursor = allConfigs.start();

            while (cursor.hasMoreElements())
            {
                DesignAssemblyConfiguration designConfiguration = (DesignAssemblyConfiguration) cursor.get();

                designConfiguration.updateInclusionOverrides(availableConfigInfoMap);

                cursor.advance();
            }
        }

        /// <summary>
        /// For every configuration, and for each candidate inclusion that has an override there,
        /// actionCode picks the rule. 0 marks overrides whose id equals targetConfig's id as
        /// NOT_AVAILABLE with targetConfig's name. 1 rebinds overrides whose stored name equals
        /// targetConfig's name to its id as AVAILABLE. 2 does the same as 1, falling back to an id
        /// match when the name differs. Any other code changes nothing.
        /// </summary>
        public virtual void updateInclusionConfigurationInfo(IDesign modifiedDesign, IDesignConfiguration targetConfig, int actionCode, Sequence candidateInclusions)
        {
            Sequence allConfigs = getConfigurations();
            ForwardIterator cursor = allConfigs.start();

            while (cursor.hasMoreElements())
            {
                DesignAssemblyConfiguration designConfiguration = (DesignAssemblyConfiguration) cursor.get();
                ForwardIterator inclusionCursor = candidateInclusions.start();

                while (inclusionCursor.hasMoreElements())
                {
                    DesignInclusion inclusion = (DesignInclusion) inclusionCursor.get();
                    System.Object inclusionConfigData = designConfiguration.getInclusionOverrideConfigData(inclusion);

                    if (inclusionConfigData != null)
                    {
                        Pair inclCfgDataPair = (Pair) inclusionConfigData;

                        if (actionCode == 0)
                        {
                            java.lang.Integer inclOverrideID = (java.lang.Integer) inclCfgDataPair.first;

                            if (inclOverrideID.Equals(targetConfig.getId()))
                                designConfiguration.setInclusionConfiguration(inclusion, inclOverrideID, targetConfig.getName(), IDesignConfiguration.NOT_AVAILABLE);
                        }
                        else if (actionCode == 1)
                        {
                            Pair cfgNameDataPair = (Pair) inclCfgDataPair.second;
                            System.String inclOverrideName = (System.String) cfgNameDataPair.first;

                            // An override whose stored name is null is skipped here, like the
                            // null-checked name in getUpdatedConfigIDAndName.
                            if (inclOverrideName != null && inclOverrideName.Equals(targetConfig.getName()))
                                designConfiguration.setInclusionConfiguration(inclusion, targetConfig.getId(), targetConfig.getName(), IDesignConfiguration.AVAILABLE);
                        } 
                        else if (actionCode == 2)
                        {
                            Pair cfgNameDataPair = (Pair) inclCfgDataPair.second;
                            System.String inclOverrideName = (System.String) cfgNameDataPair.first;

                            if (inclOverrideName != null && inclOverrideName.Equals(targetConfig.getName()))
                                designConfiguration.setInclusionConfiguration(inclusion, targetConfig.getId(), targetConfig.getName(), IDesignConfiguration.AVAILABLE);
                            else
                            {
                                java.lang.Integer inclOverrideID = (java.lang.Integer) inclCfgDataPair.first;

                                if (inclOverrideID.Equals(targetConfig.getId()))
                                    designConfiguration.setInclusionConfiguration(inclusion, targetConfig.getId(), targetConfig.getName(), IDesignConfiguration.AVAILABLE);
                            }
                        }
                    }

                    inclusionCursor.advance();
                }

                cursor.advance();
            }
        }

	}
}
