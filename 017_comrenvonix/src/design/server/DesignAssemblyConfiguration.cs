/*
 * Holds the per-configuration state of an assembly: a map from inclusions and members to their
 * saved transforms, and a set of inclusions marked flexible. updateInclusionTransforms fills the
 * map from the live assembly, setObjectTransform writes single entries, and restoreTransforms
 * pushes the saved entries back onto the assembly's inclusions and members. Inclusion overrides
 * kept by the base class have the shape (inclusion, (configId, (name, status))).
 * updateInclusionOverrides re-resolves them against a map of available configurations through
 * getUpdatedConfigIDAndName. Layer data can also be folded in, which renames matings and
 * suppresses objects that sit on hidden layers.
 */
namespace com.renvonix.design.server
{
	using com.renvonix.design;
	using com.renvonix.engineering.server;

	using com.fenvovio.jgl;
	using com.renvonix.constraint.server;
	using com.renvonix.geometry;
	using com.renvonix.utils;

	using System;

	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/IDesignAssemblyConfiguration;")]
	public class DesignAssemblyConfiguration : DesignConfiguration, com.renvonix.design.IDesignAssemblyConfiguration
	{
		private DesignAssembly designAssembly;
		/// <summary>
		/// Keys are DesignInclusion or DesignMember objects and values are their TransformXYZ.
		/// restoreTransforms treats every key that is not an inclusion as a member.
		/// </summary>
		private com.fenvovio.jgl.HashMap inclusionTransformsMap;
		/// <summary>
		/// Holds the inclusions marked flexible in this configuration. Membership is tested by
		/// comparing find against end.
		/// </summary>
		private com.fenvovio.jgl.HashSet flexibleInclusions;
        private IAssemblyExplodedView assemblyExplodedView;

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public DesignAssemblyConfiguration(System.String name, java.lang.Integer configurationId, DesignAssembly design, bool isInDesignTable, int controlSetting, int customLocks, int defaultColor) : this(name, configurationId, design, isInDesignTable, controlSetting, customLocks, defaultColor, null, 0)
		{
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public DesignAssemblyConfiguration(System.String name, java.lang.Integer configurationId, DesignAssembly design, bool isInDesignTable, int controlSetting, int customLocks, int defaultColor, com.renvonix.design.IDesignConfiguration copyFromConfiguration, int inSyncWithActiveConfig) : base(name, configurationId, design, isInDesignTable, controlSetting, customLocks, defaultColor, copyFromConfiguration, inSyncWithActiveConfig)
		{
			inclusionTransformsMap = new com.fenvovio.jgl.HashMap();
			flexibleInclusions = new com.fenvovio.jgl.HashSet();
			designAssembly = design;

			// When copying, the source must be a DesignAssemblyConfiguration, otherwise the cast
			// below throws.
			if (copyFromConfiguration != null)
			{
				DesignAssemblyConfiguration assemblyCR = (DesignAssemblyConfiguration) copyFromConfiguration;

				// For an inactive source, its saved map is used. For the active source, the
				// transforms are read from the live assembly's inclusions and members instead of
				// from the source's map.
				if (!copyFromConfiguration.isActive())
				{
					com.fenvovio.jgl.HashMap map = assemblyCR.inclusionTransformsMap;
                    // A new HashMap is built from the source's map rather than assigning the
                    // source's field, and the flexible set below is handled the same way.
                    inclusionTransformsMap = new com.fenvovio.jgl.HashMap(map);
				}
				else
				{
					updateInclusionTransforms();
				}

                flexibleInclusions = new com.fenvovio.jgl.HashSet(assemblyCR.flexibleInclusions);
			}
		}

        public override IAssemblyExplodedView getAssemblyExplodedView()
        {
            return assemblyExplodedView;
        }

        public virtual Sequence getFlexibleInclusions()
        {
            Sequence retSequence = getFlexibleInclusions(false);

            return retSequence;
        }

        /// <summary>
        /// Builds a new Array on each call, in the set's enumeration order. With excludeSuppressed
        /// true, inclusions suppressed in this configuration are left out; with false, every
        /// flexible inclusion is returned.
        /// </summary>
        public virtual Sequence getFlexibleInclusions(bool excludeSuppressed)
        {
            Sequence retSequence = new com.fenvovio.jgl.Array();
            java.util.Enumeration flexEnum = flexibleInclusions.elements();

            while (flexEnum.hasMoreElements())
            {
                DesignInclusion inclusion = (DesignInclusion) flexEnum.nextElement();

                if (!excludeSuppressed || !isObjectSuppressed(inclusion))
					retSequence.add(inclusion);
            }

            return retSequence;
        }

        public virtual com.renvonix.geometry.TransformXYZ getInclusionTransform(DesignInclusion inclusion)
        {
            com.renvonix.geometry.TransformXYZ retXForm = null;
            // Returns null when the inclusion has no saved entry, for instance before
            // updateInclusionTransforms has run on this configuration.
            retXForm = (com.renvonix.geometry.TransformXYZ) inclusionTransformsMap.get(inclusion);

            return retXForm;
        }

        /// <summary>
        /// Returns the field itself, so changes the caller makes to the map alter this
        /// configuration's saved transforms.
        /// </summary>
        public virtual com.fenvovio.jgl.HashMap getInclusionTransformsMap()
        {
            com.fenvovio.jgl.HashMap retMap = inclusionTransformsMap;

            return retMap;
        }

        /// <summary>
        /// Members share the inclusion map. A member has an entry only if it had an independent
        /// transform when updateInclusionTransforms ran, or if one was stored through
        /// setObjectTransform; otherwise this returns null.
        /// </summary>
        public virtual com.renvonix.geometry.TransformXYZ getMemberTransform(DesignMember member)
        {
            com.renvonix.geometry.TransformXYZ retXForm = null;
            retXForm = (com.renvonix.geometry.TransformXYZ) inclusionTransformsMap.get(member);

            return retXForm;
        }

        /// <summary>
        /// Replaces the map with the caller's own object, so later puts through setObjectTransform
        /// go into that same object.
        /// </summary>
        public virtual void setInclusionTransformMap(com.fenvovio.jgl.HashMap targetMap)
        {
            inclusionTransformsMap = targetMap;
        }

        public virtual bool isInclusionFlexible(DesignInclusion inclusion)
        {
			bool retVal;

            // find yields an iterator equal to end when the inclusion is not in the set.
            if (flexibleInclusions.find(inclusion).Equals(flexibleInclusions.end()))
                retVal = false;
            else
                retVal = true;

			return retVal;
        }

        public virtual void setAssemblyExplodedView(IAssemblyExplodedView targetExplodedView)
        {
            assemblyExplodedView = targetExplodedView;
        }

		public virtual void setInclusionFlexibility(DesignInclusion inclusion, bool isFlexible)
		{
            if (isFlexible)
                flexibleInclusions.add(inclusion);
            else
                flexibleInclusions.remove(inclusion);
		}

        public virtual void setFlexibleInclusions(com.fenvovio.jgl.HashSet targetSet)
        {
			flexibleInclusions = targetSet;
        }

		/// <summary>
		/// A member's transform is recorded only when its owning inclusion is in the flexible set;
		/// for a member of a rigid inclusion the call does nothing. Any other object, including an
		/// inclusion, is always stored under that object.
		/// </summary>
		public virtual void setObjectTransform(System.Object transformedObject, com.renvonix.geometry.TransformXYZ transform)
		{
			if (transformedObject is DesignMember)
			{
				DesignMember member = (DesignMember) transformedObject;
				DesignInclusion memberInclusion = (DesignInclusion) member.getInclusion();

				if (!flexibleInclusions.find(memberInclusion).Equals(flexibleInclusions.end()))
					inclusionTransformsMap.put(transformedObject, transform);
			}
			else
				inclusionTransformsMap.put(transformedObject, transform);
		}

        /// <summary>
        /// Each layer configuration is processed in turn. Matings get the layer name appended in
        /// brackets, so a mating named Mate1 on layer Top becomes Mate1[Top], and inclusions are
        /// tagged with the layer name. Objects on a hidden layer are also suppressed in this
        /// configuration. Inhabitants of any other type are passed over.
        /// </summary>
        public virtual void importLayerInformation(com.renvonix.engineering.server.ConfigurationContext layerContext)
        {
            Sequence layerConfigs = layerContext.getConfigurations();
            ForwardIterator cursor = layerConfigs.start();

            while (cursor.hasMoreElements())
            {
                Configuration layerConfig = (Configuration) cursor.get();
                bool isHidden = layerConfig.isHidden();
                System.String layerName = layerConfig.getName();
                Sequence layerInhabitants = layerConfig.getInhabitants();
                ForwardIterator leiCursor = layerInhabitants.start();

                while (leiCursor.hasMoreElements())
                {
                    System.Object layerObject = leiCursor.get();
                    
                    if (layerObject is DesignMating)
                    {
                        DesignMating mating = (DesignMating) layerObject;
                        System.String matingName = mating.getName();
                        System.String editMatingName = matingName + "[" + layerName + "]";

                        mating.setName(editMatingName);

                        if (isHidden)
                            setSuppression(mating, true);
                    }
                    else if (layerObject is DesignInclusion)
                    {
                        DesignInclusion inclusion = (DesignInclusion) layerObject;

                        inclusion.setLayerName(layerName);

                        if (isHidden)
                            setSuppression(inclusion, true);
                    }

                    leiCursor.advance();
                }

                cursor.advance();
            }
        }

        public override bool isInSyncWithActiveConfig()
        {
            bool retBool;

            // The int flag counts as in sync only when it is exactly 1. Configurations made
            // through the shorter constructor pass 0, so they report false.
            if (inSyncWithActiveConfig == 1)
                retBool = true;
            else
                retBool = false;

            return retBool;
        }

        public override bool isLocked()
        {
            bool retBool;

            // Only the exact value 3326 counts as locked, and only 0 counts as unlocked, so any
            // other custom lock value makes both isLocked and isUnlocked return false.
            if (getCustomLocks() == 3326)
                retBool = true;
            else
                retBool = false;

            return retBool;
        }
		
        public override bool isUnlocked()
        {
            bool retBool;

            if (getCustomLocks() == 0)
                retBool = true;
            else
                retBool = false;

            return retBool;
        }

        /// <summary>
        /// Each override whose inclusion still belongs to the assembly is re-resolved against
        /// availableConfigurationsMap. Overrides for inclusions no longer in the assembly are
        /// gathered and removed only after the loop, so the container is not changed while its
        /// cursor walks it. An inclusion with no included design keeps its override unchanged.
        /// </summary>
        public virtual void updateInclusionOverrides(com.fenvovio.jgl.HashMap availableConfigurationsMap)
        {
            Container inclOverrideMap = getOverridenInclusionsMap();
            Sequence designInclusions = designAssembly.getAllInclusions();
            Sequence removableOverrides = new com.fenvovio.jgl.Array();

            ForwardIterator cursor = inclOverrideMap.start();

            while (cursor.hasMoreElements())
            {
                Pair inclusionOverride = (Pair) cursor.get();
                DesignInclusion overridenInclusion = (DesignInclusion) inclusionOverride.first;
                Pair inclConfigPair = (Pair) inclusionOverride.second;

                if (designInclusions.contains(overridenInclusion))
                {
                    IDesign includedDesign = overridenInclusion.getIncludedDesign();

                    if (includedDesign != null)
                    {
                        Pair availableConfigPair = getUpdatedConfigIDAndName(includedDesign, inclConfigPair, availableConfigurationsMap);

                        // getUpdatedConfigIDAndName hands back the very same Pair object when
                        // nothing changed, so a reference comparison is enough to skip the update.
                        if (availableConfigPair != inclConfigPair)
                            setInclusionConfiguration(overridenInclusion, availableConfigPair);
                    }
                }
                else
                    removableOverrides.add(overridenInclusion);

                cursor.advance();
            }

            cursor = removableOverrides.start();

            while (cursor.hasMoreElements())
            {
                DesignInclusion overridenInclusion = (DesignInclusion) cursor.get();

                removeInclusionOverride(overridenInclusion);

                cursor.advance();
            }
        }

        /// <summary>
        /// Matches the stored (configId, (name, status)) against the (id, name) Pairs stored under
        /// includedDesign. One candidate matching both id and name keeps the old values, marked
        /// AVAILABLE. Any name match returns at once with that candidate's id, even if another
        /// candidate matched the id. An id match alone takes the candidate's current name. No match
        /// marks it NOT_AVAILABLE. Example: old (7, (Bolt, NOT_AVAILABLE)) against candidate (7,
        /// Bolt) gives (7, (Bolt, AVAILABLE)); against (9, Bolt) it gives (9, (Bolt, AVAILABLE)).
        /// </summary>
        public static Pair getUpdatedConfigIDAndName(IDesign includedDesign, Pair old_Config_ID_Data_Pair, com.fenvovio.jgl.HashMap availableConfigurationsMap)
        {
            java.util.Enumeration configEnum = availableConfigurationsMap.values(includedDesign);
            Pair matchedNameConfigInfoPair = null;
            Pair matchedIDConfigInfoPair = null;

            java.lang.Integer old_Config_ID = (java.lang.Integer)old_Config_ID_Data_Pair.first;
            Pair old_Config_Data_Pair = (Pair) old_Config_ID_Data_Pair.second;
            System.String old_Config_Name = (System.String) old_Config_Data_Pair.first;
            java.lang.Integer old_EnumStatus = (java.lang.Integer) old_Config_Data_Pair.second;

            while (configEnum.hasMoreElements())
            {
                Pair potentialMatch = (Pair) configEnum.nextElement();

                if (old_Config_ID.Equals(potentialMatch.first))
                    matchedIDConfigInfoPair = potentialMatch;

                // A null stored name never matches, so such an override can only be resolved by
                // id.
                if ((old_Config_Name != null) && old_Config_Name.Equals(potentialMatch.second))
                    matchedNameConfigInfoPair = potentialMatch;

                if ((matchedNameConfigInfoPair != null) && (matchedIDConfigInfoPair == matchedNameConfigInfoPair))
                {
                    // When the status is already AVAILABLE, the original Pair is returned
                    // unchanged, which updateInclusionOverrides relies on to detect that nothing
                    // changed.
                    if (old_EnumStatus.Equals(IDesignConfiguration.AVAILABLE))
                        return old_Config_ID_Data_Pair;
                    else
                        return new Pair(old_Config_ID, new Pair(old_Config_Name, IDesignConfiguration.AVAILABLE));
                }
                else if (matchedNameConfigInfoPair != null)
                {
                    return new Pair(matchedNameConfigInfoPair.first, new Pair(matchedNameConfigInfoPair.second, IDesignConfiguration.AVAILABLE));
                }
            }

            if (matchedIDConfigInfoPair != null)
                return new Pair(matchedIDConfigInfoPair.first, new Pair(matchedIDConfigInfoPair.second, IDesignConfiguration.AVAILABLE));
            else if (old_EnumStatus.Equals(IDesignConfiguration.NOT_AVAILABLE))
                return old_Config_ID_Data_Pair;
            else
                return new Pair(old_Config_ID, new Pair(old_Config_Name, IDesignConfiguration.NOT_AVAILABLE));
        }


        /// <summary>
        /// Discards all saved entries and recaptures the assembly's current state: each inclusion's
        /// transform, plus each member's independent transform only where it is non-null.
        /// </summary>
        public virtual void updateInclusionTransforms()
        {
            inclusionTransformsMap.clear();
            Sequence includusions = designAssembly.getAllInclusions();
            ForwardIterator cursor = includusions.start();

            while (cursor.hasMoreElements())
            {
                DesignInclusion inclusion = (DesignInclusion) cursor.get();
                com.renvonix.geometry.TransformXYZ xform = inclusion.getTransform();

                inclusionTransformsMap.add(inclusion, xform);
				
				Sequence inclusionMembers = inclusion.getMembers();
				ForwardIterator memberCursor = inclusionMembers.start();
				
				while (memberCursor.hasMoreElements())
				{
					DesignMember member = (DesignMember) memberCursor.get();
                    com.renvonix.geometry.TransformXYZ indepTransform = member.getIndependentTransform();
					
					if (indepTransform != null)
						inclusionTransformsMap.add(member, indepTransform);
					
					memberCursor.advance();
				}

                cursor.advance();
            }
        }

        /// <summary>
        /// Works in two passes. The first clears every member's independent transform, so members
        /// without a saved entry end up with none. The second applies the saved entries, skipping
        /// inclusions no longer in the assembly and members no longer listed by their inclusion;
        /// such stale entries stay in the map.
        /// </summary>
        public virtual void restoreTransforms()
        {
            Sequence includusions = designAssembly.getAllInclusions();
            ForwardIterator cursor = includusions.start();

            while (cursor.hasMoreElements())
            {
                DesignInclusion inclusion = (DesignInclusion) cursor.get();
				Sequence inclusionMembers = inclusion.getMembers();
				ForwardIterator indMemberCursor = inclusionMembers.start();

				while (indMemberCursor.hasMoreElements())
				{
					DesignMember member = (DesignMember) indMemberCursor.get();
					
					member.setIndependentTransform(null);
					
					indMemberCursor.advance();
				}

                cursor.advance();
			}

            java.util.Enumeration mapEnum = inclusionTransformsMap.keys();

            while (mapEnum.hasMoreElements())
            {
                System.Object inclusionOrMember = mapEnum.nextElement();

                if (inclusionOrMember is DesignInclusion)
                {
                    DesignInclusion inclusion = (DesignInclusion) inclusionOrMember;

                    if (includusions.contains(inclusion))
                    {
                        com.renvonix.geometry.TransformXYZ xMap = (com.renvonix.geometry.TransformXYZ) inclusionTransformsMap.get(inclusion);
                        inclusion.setTransform(xMap);
                    }
                }
                else
                {
                    DesignMember member = (DesignMember) inclusionOrMember;
                    DesignInclusion memberInclusion = (DesignInclusion) member.getInclusion();
                    
                    if (includusions.contains(memberInclusion) && memberInclusion.getMembers().contains(member))
                    {
                        com.renvonix.geometry.TransformXYZ xMap = (com.renvonix.geometry.TransformXYZ) inclusionTransformsMap.get(member);
                        
                        member.setIndependentTransform(xMap);
                    }
                }
            }
        }

        /// <summary>
        /// Override data has the shape (configId, (name, status)). The result is true only when an
        /// override exists and its status equals NOT_AVAILABLE.
        /// </summary>
        public virtual bool inclusionHasMissingConfigOverride(DesignInclusion inclusion)
        {
            System.Object inclOverride = getInclusionOverrideConfigData(inclusion);
            bool retBool;

            if (inclOverride == null)
                retBool = false;
            else
            {
                Pair inclOverridePair = (Pair) ((Pair) inclOverride).second;
                java.lang.Integer enumInfo = (java.lang.Integer) inclOverridePair.second;

                if (enumInfo.Equals(IDesignConfiguration.NOT_AVAILABLE))
                    retBool = true;
                else
                    retBool = false;
            }

            return retBool;
        }
	}
}
