/*
 * Holds one named configuration of a design: the sets of suppressed and hidden objects, and
 * override maps for colors, parameter expressions, properties and the configuration chosen for
 * each inclusion. A new configuration starts from a copy of these six collections, taken from an
 * explicit source configuration or else from the design's active configuration. Two cache maps,
 * one keyed by design state, sketch or XYZ sketch and one by slave, hold geometry and dimension
 * snapshots. The update methods fill these caches from the live design, and the restore methods
 * write them back into the live objects. Readers such as getFigureForSketch and
 * getHoleLengthVector serve cached values while this configuration is not the one being evaluated.
 */
using com.ms.vjsharp.lang;
using System;
using java.lang;
using java.util;
using com.renvonix.utils;
using com.renvonix.parametrics;
using com.renvonix.geometry;
using com.renvonix.design.ops;
using com.renvonix.design.sketchXYZ;
namespace com.renvonix.design.server
{
	[com.ms.vjsharp.cor.JavaInterfaces("3;com/renvonix/design/IDesignConfiguration;com/renvonix/utils/INameHolder;com/renvonix/design/IDesignDeletable;")]
	public abstract class DesignConfiguration : com.renvonix.net.collaboration.ReplicatableObject, IDesignConfiguration, com.renvonix.utils.INameHolder, IDesignDeletable
	{
		
		/// <summary>
		/// Flag bits kept in the bits slot of each color override entry; setColorProperties ORs
		/// them together and the static isHideFeatureColorsBitSet and isUsePartColorBitSet test
		/// them, so for example a value of 3 has both flags set.
		/// </summary>
		public static int HIDE_FEATURE_COLORS_BIT = 1;
		public static int USE_PART_COLOR_BIT = 2;
		private java.lang.Integer id;
		private System.String name;
		private Design design;
		private DesignState currentState;
		private bool inDesignTable;
		/// <summary>
		/// Membership in these two sets is tested with get(...) != null throughout, so
		/// setSuppression and setVisibility add or remove the object itself rather than storing a
		/// flag.
		/// </summary>
		private com.fenvovio.jgl.HashSet suppressedItems;
		private com.fenvovio.jgl.HashSet hiddenItems;
		/// <summary>
		/// Each entry maps a member (the design, a state ID as Integer, or another object) to
		/// Pair(Pair(faceColor, edgeColor), Pair(reflectivity, bits)); any of the four Integers may
		/// be null, meaning that slot is not overridden.
		/// </summary>
		private com.fenvovio.jgl.HashMap overridenColorMap;
		/// <summary>
		/// Both maps treat a stored null value as no override, because isParameterOverriden and
		/// isPropertyOverriden test get(...) != null.
		/// </summary>
		private com.fenvovio.jgl.HashMap overridenParamsMap;
		private com.fenvovio.jgl.HashMap overridenPropertiesMap;
		/// <summary>
		/// Each value is Pair(configurationId, Pair(configurationName, availability)), as built by
		/// the setInclusionConfiguration overloads and read back by getInclusionConfiguration and
		/// getInclusionConfigName.
		/// </summary>
		private com.fenvovio.jgl.HashMap overridenInclusionsMap;
		private int localControlSetting;
		private int customLocks = 0;
		private int defaultColor;
		private DesignSectionView currentDesignSectionView;
		/// <summary>
		/// debugDump prints 1 as IN_SYNC_WITH_ACTIVE_CONFIG, 2 as NOT_IN_SYNC_WITH_ACTIVE_CONFIG
		/// and any other value as unknown; resetInSyncWithActiveConfig sets it back to 0.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public int inSyncWithActiveConfig = 0;
		
		private bool dirty;
		
		/// <summary>
		/// Maps a DesignState to its DesignStateInfoBag, and the same bag is also stored under the
		/// state's sketch or XYZ sketch, so lookups by sketch work. updateStateInfoBags replaces it
		/// wholesale.
		/// </summary>
		private com.fenvovio.jgl.HashMap stateInfoBagMap;
		
		/// <summary>
		/// Maps each DesignSlave to a DesignSlaveInfoBag holding its axis, plane and cache extent;
		/// filled by updateSlaveInfoBags and read back by restoreSlaveInformation.
		/// </summary>
		private com.fenvovio.jgl.HashMap slaveInfoBagMap;
		public abstract bool isLocked();
		
		public abstract bool isUnlocked();
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public DesignConfiguration(System.String name, java.lang.Integer configurationId, Design design, bool isInDesignTable, int controlSetting, int customLocks, int defaultColor) : this(name, configurationId, design, isInDesignTable, controlSetting, customLocks, defaultColor, null, 0)
		{
		}
		
		/// <summary>
		/// Creates the eight collections before copying into them, so a new configuration owns its
		/// own containers even when it starts from another's contents. The two info bag maps are
		/// never copied and always start empty.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public DesignConfiguration(System.String name, java.lang.Integer configurationId, Design design, bool isInDesignTable, int controlSetting, int customLocks, int defaultColor, IDesignConfiguration copyFromConfiguration, int inSyncWithActiveConfig)
		{
			suppressedItems = new com.fenvovio.jgl.HashSet();
			hiddenItems = new com.fenvovio.jgl.HashSet();
			overridenColorMap = new com.fenvovio.jgl.HashMap();
			overridenParamsMap = new com.fenvovio.jgl.HashMap();
			overridenPropertiesMap = new com.fenvovio.jgl.HashMap();
			overridenInclusionsMap = new com.fenvovio.jgl.HashMap();
			stateInfoBagMap = new com.fenvovio.jgl.HashMap();
			slaveInfoBagMap = new com.fenvovio.jgl.HashMap();
			this.name = name;
			id = configurationId;
			this.design = design;
			inDesignTable = isInDesignTable;
			localControlSetting = controlSetting;
			this.customLocks = customLocks;
			this.defaultColor = defaultColor;
			
			this.inSyncWithActiveConfig = inSyncWithActiveConfig;
			
			// The cast runs before the null test; casting a null reference succeeds in C#, so a
			// null source simply falls through to the active-configuration branch.
			DesignConfiguration copyFromConfig = (DesignConfiguration) copyFromConfiguration;
			// An explicit source takes precedence. Without one, the active configuration of the
			// design is used. With neither, all six collections stay empty.
			if (copyFromConfiguration != null)
			{
				// NOTE: copy() MUST be a full replaceAll method, see com.renvonix.utils.GeneralHashMap.copy()
				suppressedItems.copy(copyFromConfig.suppressedItems);
				hiddenItems.copy(copyFromConfig.hiddenItems);
				overridenColorMap.copy(copyFromConfig.overridenColorMap);
				overridenParamsMap.copy(copyFromConfig.overridenParamsMap);
				overridenPropertiesMap.copy(copyFromConfig.overridenPropertiesMap);
				overridenInclusionsMap.copy(copyFromConfig.overridenInclusionsMap);
			}
			else if (design != null)
			{
				// When the active configuration is this object's own design configuration under
				// construction elsewhere, or none exists yet, activeConfig is null and nothing is
				// copied.
				DesignConfiguration activeConfig = design.getConfigurationContext().getActiveConfiguration();
				if (activeConfig != null)
				{
					// NOTE: copy() MUST be a full replaceAll method, see com.renvonix.utils.GeneralHashMap.copy()
					suppressedItems.copy(activeConfig.suppressedItems);
					hiddenItems.copy(activeConfig.hiddenItems);
					overridenColorMap.copy(activeConfig.overridenColorMap);
					overridenParamsMap.copy(activeConfig.overridenParamsMap);
					overridenPropertiesMap.copy(activeConfig.overridenPropertiesMap);
					overridenInclusionsMap.copy(activeConfig.overridenInclusionsMap);
				}
			}
		}
		
		/// <summary>
		/// Only a configuration that is not currently active can be deleted, because isActive
		/// compares the design's active configuration to this instance.
		/// </summary>
		public virtual bool canDelete()
		{
			return !isActive();
		}
		
		public virtual IAssemblyExplodedView getAssemblyExplodedView()
		{
			IAssemblyExplodedView result = null;
			return result;
		}
		
		public virtual DesignState getCurrentState()
		{
			DesignState result = currentState;
			return result;
		}
		
		public virtual DesignSectionView getCurrentSectionView()
		{
			DesignSectionView result = currentDesignSectionView;
			return result;
		}
		
		public virtual Design getDesign()
		{
			Design result = design;
			return result;
		}
		
		public virtual com.fenvovio.jgl.Container getHiddenItems()
		{
			com.fenvovio.jgl.Container result = hiddenItems;
			return result;
		}
		
		public virtual com.fenvovio.jgl.Container getOverridenColorMap()
		{
			com.fenvovio.jgl.Container result = overridenColorMap;
			return result;
		}
		
		public virtual com.fenvovio.jgl.Container getOverridenParamsMap()
		{
			com.fenvovio.jgl.Container result = overridenParamsMap;
			return result;
		}
		
		public virtual com.fenvovio.jgl.Container getoverridenPropertiesMap()
		{
			com.fenvovio.jgl.Container result = overridenPropertiesMap;
			return result;
		}
		
		public virtual com.fenvovio.jgl.Container getOverridenInclusionsMap()
		{
			com.fenvovio.jgl.Container result = overridenInclusionsMap;
			return result;
		}
		
		public virtual com.fenvovio.jgl.Container getSuppressedItems()
		{
			com.fenvovio.jgl.Container result = suppressedItems;
			return result;
		}
		
		public virtual com.fenvovio.jgl.Map getSlaveInfoBagMap()
		{
			com.fenvovio.jgl.Map result = slaveInfoBagMap;
			return result;
		}
		
		public virtual com.fenvovio.jgl.Map getStateInfoBagMap()
		{
			com.fenvovio.jgl.Map result = stateInfoBagMap;
			return result;
		}
		
		public virtual bool isDirty()
		{
			return dirty;
		}
		
		/// <summary>
		/// True only when the design has at least two configurations and its declassified
		/// configuration ID equals this configuration's id; a sole configuration is never reported,
		/// even if its ID matches.
		/// </summary>
		public virtual bool isDeclassifiedWithPeers()
		{
			bool result;
			if (this.design.configurations.getConfigurationCount() <= 1)
				result = false;
			else if (this.design.getDeclassifiedConfigurationID().Equals(id))
				result = true;
			else
			{
				result = false;
			}
			return result;
		}
		
		/// <summary>
		/// Fills every null argument from the existing override so a caller can change one
		/// attribute without wiping the rest, then always writes a complete entry. Example: for a
		/// part with stored ((5,7),(null,1)), a call with faceColor 9 and all else null gives edge
		/// 7, reflectivity null, and bits 1, so usePartColor is false and hideFeatureColors is
		/// true, storing ((9,7),(null,1)).
		/// </summary>
		public virtual void  setColorProperties(System.Object member, java.lang.Integer faceColor, java.lang.Integer edgeColor, java.lang.Integer reflectivity, java.lang.Boolean hideFeatureColors, java.lang.Boolean usePartColor)
		{
			// if target member == null, then assume this.member == Design
			// this method always overwrites overridenColorMap
			
			if (faceColor == null && edgeColor == null && reflectivity == null && hideFeatureColors == null && usePartColor == null)
				return ;
			
			// A null member falls back to the design, matching the getters, so design-level colors
			// are keyed by the Design object itself.
			if (member == null)
			{
				member = design;
			}
			
			// Integer members are state IDs; their missing values come from getFeatureColor, which
			// returns face, edge, reflectivity and the use-part-color flag in that order.
			if (member is java.lang.Integer)
			{
				com.fenvovio.jgl.Array color = getFeatureColor((java.lang.Integer) member);
				if (color != null)
				{
					if (faceColor == null)
						faceColor = (java.lang.Integer) color.at(0);
					if (edgeColor == null)
						edgeColor = (java.lang.Integer) color.at(1);
					if (reflectivity == null)
						reflectivity = (java.lang.Integer) color.at(2);
					if (usePartColor == null)
						usePartColor = (java.lang.Boolean) color.at(3);
				}
				if (usePartColor == null)
					usePartColor = new java.lang.Boolean(false);
				// For state IDs the hide-feature-colors flag is always forced off, whatever the
				// caller passed, so a feature entry never carries HIDE_FEATURE_COLORS_BIT.
				hideFeatureColors = new java.lang.Boolean(false);
			}
			else
			{
				// Each missing attribute is read from the same stored entry; if no entry exists,
				// the attribute stays null and that slot is stored as not overridden.
				if (faceColor == null)
				{
					com.fenvovio.jgl.Pair data = (com.fenvovio.jgl.Pair) overridenColorMap.get(member);
					if (data != null)
					{
						com.fenvovio.jgl.Pair colorData = (com.fenvovio.jgl.Pair) data.first;
						faceColor = (java.lang.Integer) colorData.first;
					}
				}
				if (edgeColor == null)
				{
					com.fenvovio.jgl.Pair data = (com.fenvovio.jgl.Pair) overridenColorMap.get(member);
					if (data != null)
					{
						com.fenvovio.jgl.Pair colorData = (com.fenvovio.jgl.Pair) data.first;
						edgeColor = (java.lang.Integer) colorData.second;
					}
				}
				if (reflectivity == null)
				{
					com.fenvovio.jgl.Pair data = (com.fenvovio.jgl.Pair) overridenColorMap.get(member);
					if (data != null)
					{
						com.fenvovio.jgl.Pair overriden = (com.fenvovio.jgl.Pair) data.second;
						reflectivity = (java.lang.Integer) overriden.first;
					}
				}
				// Both flags come from the stored bits; when no entry or no bits exist, each
				// missing flag defaults to false. The use-part-color flag is only derived here for
				// members other than the design.
				if (hideFeatureColors == null || usePartColor == null)
				{
					java.lang.Integer bits = null;
					com.fenvovio.jgl.Pair data = (com.fenvovio.jgl.Pair) overridenColorMap.get(member);
					if (data != null)
					{
						com.fenvovio.jgl.Pair overriden = (com.fenvovio.jgl.Pair) data.second;
						bits = (java.lang.Integer) overriden.second;
					}
					if (member != design && usePartColor == null)
					{
						if (bits != null)
							usePartColor = new java.lang.Boolean(isUsePartColorBitSet(bits.intValue()));
						else
						{
							usePartColor = new java.lang.Boolean(false);
						}
					}
					if (hideFeatureColors == null)
					{
						if (bits != null)
							hideFeatureColors = new java.lang.Boolean(isHideFeatureColorsBitSet(bits.intValue()));
						else
						{
							hideFeatureColors = new java.lang.Boolean(false);
						}
					}
				}
				// Running after the fill-in step, this guarantees that a design entry never has
				// USE_PART_COLOR_BIT set, even if the caller passed true.
				if (member == design)
				{
					// we don't use this flag for the Design
					usePartColor = new java.lang.Boolean(false);
				}
			}
			// usePartColor and hideFeatureColors are non-null on every path that reaches this
			// point, so booleanValue() does not see null. For example, usePartColor true and
			// hideFeatureColors false give a bitMask of 2.
			int bitMask = 0;
			if (usePartColor.booleanValue())
				bitMask |= USE_PART_COLOR_BIT;
			if (hideFeatureColors.booleanValue())
				bitMask |= HIDE_FEATURE_COLORS_BIT;
			java.lang.Integer bits2 = new java.lang.Integer(bitMask);
			
			// special case for usePartColor w.r.t. clearing all color/reflectivity overrides in the case when:
			//  1) member is not the design
			//  2) the usePartColor is true
			if (member != design && usePartColor.booleanValue())
			{
				// When a non-design member follows the part color, its own face, edge and
				// reflectivity values are dropped, so only the bits remain stored for it.
				faceColor = null;
				edgeColor = null;
				reflectivity = null;
			}
			
			com.fenvovio.jgl.Pair overrideCell = new com.fenvovio.jgl.Pair(faceColor, edgeColor);
			com.fenvovio.jgl.Pair overriden2 = new com.fenvovio.jgl.Pair(reflectivity, bits2);
			com.fenvovio.jgl.Pair data2 = new com.fenvovio.jgl.Pair(overrideCell, overriden2);
			overridenColorMap.put(member, data2);
		}
		
		public virtual void  setControlSetting(int localSetting)
		{
			localControlSetting = localSetting;
		}
		
		public virtual void  setCustomLocks(int locks)
		{
			customLocks = locks;
		}
		
		public virtual void  setCurrentSectionView(DesignSectionView targetDesignSectionView)
		{
			setCurrentSectionView(targetDesignSectionView, true);
		}
		
		/// <summary>
		/// Bit 2048 of customLocks blocks the change only when ignoreLocks is false; the
		/// one-argument overload passes true, so it always sets the view.
		/// </summary>
		public virtual void  setCurrentSectionView(DesignSectionView targetDesignSectionView, bool ignoreLocks)
		{
			bool lockSection = ((getCustomLocks() & 2048) > 0)?true:false;
			if (ignoreLocks || ! lockSection)
				currentDesignSectionView = targetDesignSectionView;
		}
		
		public virtual void  setCurrentState(DesignState state)
		{
			currentState = state;
		}
		
		public virtual void  setDefaultColor(int defaultColor)
		{
			this.defaultColor = defaultColor;
		}
		
		public virtual void  setDirty(bool dirty)
		{
			this.dirty = dirty;
		}
		
		/// <summary>
		/// Looks up the name from the included design's configuration with that id; the lookup
		/// assumes such a configuration exists. If the inclusion has no included design, the name
		/// is stored as null. Availability is always recorded as UNKNOWN_AVAILABILITY.
		/// </summary>
		public virtual void  setInclusionConfiguration(DesignInclusion inclusion, java.lang.Integer configurationId)
		{
			IDesign iDesign = inclusion.getIncludedDesign();
			System.String configName = null;
			if (iDesign != null)
				configName = iDesign.getConfigurationById(configurationId).getName();
			overridenInclusionsMap.put(inclusion, new com.fenvovio.jgl.Pair(configurationId, new com.fenvovio.jgl.Pair(configName, IDesignConfiguration.UNKNOWN_AVAILABILITY)));
		}
		
		public virtual void  setInclusionConfiguration(DesignInclusion inclusion, java.lang.Integer configurationId, System.String configurationName)
		{
			overridenInclusionsMap.put(inclusion, new com.fenvovio.jgl.Pair(configurationId, new com.fenvovio.jgl.Pair(configurationName, IDesignConfiguration.UNKNOWN_AVAILABILITY)));
		}
		
		public virtual void  setInclusionConfiguration(DesignInclusion inclusion, java.lang.Integer configurationId, System.String configurationName, java.lang.Integer availability)
		{
			overridenInclusionsMap.put(inclusion, new com.fenvovio.jgl.Pair(configurationId, new com.fenvovio.jgl.Pair(configurationName, availability)));
		}
		
		/// <summary>
		/// Stores the caller's pair as is, so it must already have the Pair(id, Pair(name,
		/// availability)) shape that the getters cast to.
		/// </summary>
		public virtual void  setInclusionConfiguration(DesignInclusion inclusion, com.fenvovio.jgl.Pair config_ID_Data_Pair)
		{
			overridenInclusionsMap.put(inclusion, config_ID_Data_Pair);
		}
		
		public virtual void  setIsInSyncWithActiveConfig(int targetVal)
		{
			inSyncWithActiveConfig = targetVal;
		}
		
		/// <summary>
		/// A case-insensitive match with the current name is a no-op, so a change of case alone is
		/// never applied. Any other name is applied only if the design's configuration context
		/// accepts it; otherwise it is silently ignored.
		/// </summary>
		public virtual void  setName(System.String target)
		{
			if (name != null && com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(name, target))
				return ;
			if (design.getConfigurationContext().isConfigurationNameValid(target))
			{
				name = target;
			}
		}
		
		public virtual void  setParameterExpression(IParameter parameter, System.Object value)
		{
			overridenParamsMap.put(parameter, value);
		}
		
		public virtual void  setPropertyValue(System.String property, System.Object value)
		{
			overridenPropertiesMap.put(property, value);
		}
		
		public virtual void  setSlaveInfoBagMap(com.fenvovio.jgl.HashMap targetMap)
		{
			slaveInfoBagMap = targetMap;
		}
		
		public virtual void  setStateInfoBagMap(com.fenvovio.jgl.HashMap targetMap)
		{
			stateInfoBagMap = targetMap;
		}
		
		/// <summary>
		/// Idempotent: it adds only when absent and asked to suppress, and removes only when
		/// present and asked to unsuppress. setVisibility follows the same pattern with visible
		/// inverted.
		/// </summary>
		public virtual void  setSuppression(System.Object @object, bool suppress)
		{
			System.Object theObject = suppressedItems.get(@object);
			if (theObject != null)
			{
				// currently suppressed
				if (!suppress)
					suppressedItems.remove(@object);
			}
			else
			{
				if (suppress)
					suppressedItems.add(@object);
			}
		}
		
		public virtual void  setVisibility(System.Object @object, bool visible)
		{
			System.Object theObject = hiddenItems.get(@object);
			if (theObject != null)
			{
				// currently hidden
				if (visible)
					hiddenItems.remove(@object);
			}
			else
			{
				if (!visible)
					hiddenItems.add(@object);
			}
		}
		
		public virtual void  removeColorOverride(System.Object member)
		{
			removeColorOverride(member, true);
		}
		
		/// <summary>
		/// Clears only the face color. If edge color and reflectivity are also null and the bits
		/// are null or 0, the whole entry is dropped when removeEmptyOverrides is true. With false,
		/// an entry of all nulls is written back instead.
		/// </summary>
		public virtual void  removeColorOverride(System.Object member, bool removeEmptyOverrides)
		{
			com.fenvovio.jgl.Pair data = (com.fenvovio.jgl.Pair) overridenColorMap.get(member);
			if (data != null)
			{
				com.fenvovio.jgl.Pair overriden = (com.fenvovio.jgl.Pair) data.second;
				java.lang.Integer reflectivity = (java.lang.Integer) overriden.first;
				java.lang.Integer bits = (java.lang.Integer) overriden.second;
				com.fenvovio.jgl.Pair data2 = (com.fenvovio.jgl.Pair) data.first;
				java.lang.Integer edgeColor = (java.lang.Integer) data2.second;
				// The face color is not part of this test because it is the slot being removed;
				// the edge and reflectivity removers below mirror this with their own slot
				// excluded.
				if (reflectivity == null && edgeColor == null && (bits == null || bits.intValue() == 0))
				{
					if (removeEmptyOverrides)
					{
						overridenColorMap.remove(member);
						return ;
					}
				}
				
				// A fresh outer pair is stored rather than mutating the old one, so a pair already
				// handed out by getOverridenColorMap is not changed.
				com.fenvovio.jgl.Pair data3 = new com.fenvovio.jgl.Pair(new com.fenvovio.jgl.Pair(null, edgeColor), new com.fenvovio.jgl.Pair(reflectivity, bits));
				overridenColorMap.put(member, data3);
			}
		}
		
		public virtual void  removeEdgeColorOverride(System.Object member)
		{
			removeEdgeColorOverride(member, true);
		}
		
		/// <summary>
		/// Same rule as removeColorOverride, but it nulls the edge color and tests whether the face
		/// color, reflectivity and bits are empty.
		/// </summary>
		public virtual void  removeEdgeColorOverride(System.Object member, bool removeEmptyOverrides)
		{
			com.fenvovio.jgl.Pair data = (com.fenvovio.jgl.Pair) overridenColorMap.get(member);
			if (data != null)
			{
				com.fenvovio.jgl.Pair overriden = (com.fenvovio.jgl.Pair) data.second;
				java.lang.Integer reflectivity = (java.lang.Integer) overriden.first;
				java.lang.Integer bits = (java.lang.Integer) overriden.second;
				com.fenvovio.jgl.Pair cell = (com.fenvovio.jgl.Pair) data.first;
				java.lang.Integer faceColor = (java.lang.Integer) cell.first;
				if (reflectivity == null && faceColor == null && (bits == null || bits.intValue() == 0))
				{
					if (removeEmptyOverrides)
					{
						overridenColorMap.remove(member);
						return ;
					}
				}
				
				com.fenvovio.jgl.Pair data2 = new com.fenvovio.jgl.Pair(new com.fenvovio.jgl.Pair(faceColor, null), new com.fenvovio.jgl.Pair(reflectivity, bits));
				overridenColorMap.put(member, data2);
			}
		}
		
		public virtual void  removeParameterOverride(IParameter parameter)
		{
			overridenParamsMap.remove(parameter);
		}
		
		public virtual void  removePropertyOverride(System.String key)
		{
			overridenPropertiesMap.remove(key);
		}
		
		public virtual void  removeReflectivityOverride(System.Object member)
		{
			removeReflectivityOverride(member, true);
		}
		
		/// <summary>
		/// Same rule again, but it nulls reflectivity and keeps the face and edge colors and the
		/// bits.
		/// </summary>
		public virtual void  removeReflectivityOverride(System.Object member, bool removeEmptyOverrides)
		{
			com.fenvovio.jgl.Pair data = (com.fenvovio.jgl.Pair) overridenColorMap.get(member);
			if (data != null)
			{
				com.fenvovio.jgl.Pair cell = (com.fenvovio.jgl.Pair) data.first;
				java.lang.Integer faceColor = (java.lang.Integer) cell.first;
				java.lang.Integer edgeColor = (java.lang.Integer) cell.second;
				com.fenvovio.jgl.Pair overriden = (com.fenvovio.jgl.Pair) data.second;
				java.lang.Integer bits = (java.lang.Integer) overriden.second;
				if (faceColor == null && edgeColor == null && (bits == null || bits.intValue() == 0))
				{
					if (removeEmptyOverrides)
					{
						overridenColorMap.remove(member);
						return ;
					}
				}
				
				com.fenvovio.jgl.Pair data2 = new com.fenvovio.jgl.Pair(new com.fenvovio.jgl.Pair(faceColor, edgeColor), new com.fenvovio.jgl.Pair(null, bits));
				overridenColorMap.put(member, data2);
			}
		}
		
		public virtual void  removeColorProperties(System.Object member)
		{
			overridenColorMap.remove(member);
		}
		
		public virtual void  removeInclusionOverride(IDesignInclusion inclusion)
		{
			overridenInclusionsMap.remove(inclusion);
		}
		
		// cache world positions of slaves
		public virtual void  updateSlaveInfoBags()
		{
			// Rebuilds the map from scratch, so slaves no longer in the design lose their entries.
			// The axis and plane references are stored as returned, without copying.
			slaveInfoBagMap.clear();
			com.fenvovio.jgl.HashSet slaves = this.design.getSlaves();
			com.fenvovio.jgl.ForwardIterator si = slaves.start();
			while (si.hasMoreElements())
			{
				DesignSlave slave = (DesignSlave) si.get();
				AxisXYZ axis = slave.getAxis();
				PlaneXYZ plane = slave.getPlane();
				DesignSlaveCache cache = slave.getCache();
				// A slave without a cache gets a null extent; restoreSlaveInformation then skips
				// the extent for a slave that still has no cache.
				ExtentXYZ extent = null;
				if (cache != null)
				{
					extent = cache.getExtent();
				}
				DesignSlaveInfoBag slaveInfoBag = new DesignSlaveInfoBag(axis, plane, extent);
				slaveInfoBagMap.add(slave, slaveInfoBag);
				si.advance();
			}
		}
		// cache history of active configuration
		public virtual void  updateStateInfoBags()
		{
			// Builds a new map from every state in the design, sized at twice the state count with
			// a 0.75 load factor. The previous map is only dropped at the end, so lookups during
			// the loop still see the old data.
			com.fenvovio.jgl.Sequence states = design.getAllStates();
			com.fenvovio.jgl.HashMap newStateInfoMap = new com.fenvovio.jgl.HashMap(new com.fenvovio.jgl.predicates.EqualTo(), states.size() * 2, .75f);
			com.fenvovio.jgl.ForwardIterator stateIt = states.start();
			while (stateIt.hasMoreElements())
			{
				DesignState state = (DesignState) stateIt.get();
				int stateID = state.getStateID();
				IGeometryXYZ refGeometry = null;
				System.Object geomDisplayCache = null;
				// The code assumes each state has an operation, because getDimensions is called on
				// it below without a null check.
				IDesignOperation stOp = state.getOperation();
				// Reference planes keep their extents and axes keep their display line as a
				// display cache; points have none. DesignStateInfoBag copies only ExtentUV and
				// LineXYZ display values.
				if (stOp is com.renvonix.design.ops.DesignGeometryOperation)
				{
					com.renvonix.design.ops.DesignGeometryOperation dgStOp = (com.renvonix.design.ops.DesignGeometryOperation) stOp;
					IDesignReferenceGeometry curDesignRefGeom = dgStOp.getGeometry();
					if (curDesignRefGeom is IDesignPlane)
					{
						refGeometry = ((IDesignPlane) curDesignRefGeom).getPlane();
						geomDisplayCache = ((IDesignPlane) curDesignRefGeom).getExtents();
					}
					else if (curDesignRefGeom is IDesignAxis)
					{
						refGeometry = ((IDesignAxis) curDesignRefGeom).getAxis();
						geomDisplayCache = ((IDesignAxis) curDesignRefGeom).getLine();
					}
					else if (curDesignRefGeom is IDesignPoint)
					{
						refGeometry = ((IDesignPoint) curDesignRefGeom).getPoint();
					}
				}
				
				// hole ops
				com.fenvovio.jgl.Sequence holeNodes = null;
				VectorXYZ holeLength = null;
				VectorXYZ threadLength = null;
				// The hole center nodes and length vectors are stored as returned; only
				// restoreStateInformation writes the vectors back into the operation.
				if (stOp is HoleOperation)
				{
					HoleOperation op = (HoleOperation) stOp;
					holeNodes = op.getHoleCenterNodes();
					holeLength = op.getHoleLengthVector();
					threadLength = op.getThreadLengthVector();
				}
				
				// sketch ops
				PlaneXYZ plane = null;
				IDesignSketch sketch = null;
				FigureUV figure = null;
				com.fenvovio.jgl.Sequence sketchDimensionCopies = null;
				// Sketch dimensions are copied one by one, so later edits to the live sketch do
				// not change the snapshot. The array is trimmed to its final size.
				if (stOp is DefineSketchOperation)
				{
					DefineSketchOperation sketchOp = (DefineSketchOperation) stOp;
					sketch = sketchOp.getDefinedSketch();
					plane = sketch.getPlane();
					figure = sketch.getFigure();
					sketchDimensionCopies = new com.fenvovio.jgl.Array();
					com.fenvovio.jgl.Sequence sketchDims = sketch.getDimensions();
					com.fenvovio.jgl.ForwardIterator dimIt = sketchDims.start();
					while (dimIt.hasMoreElements())
					{
						DesignDimension sketchDim = (DesignDimension) dimIt.nextElement();
						sketchDimensionCopies.add(sketchDim.copy());
					}
					((com.fenvovio.jgl.Array) sketchDimensionCopies).trimToSize();
				}
				
				// design dimensions
				com.fenvovio.jgl.Sequence designDimensions = stOp.getDimensions();
				// Stays null when the operation has no dimensions, so restoreStateInformation then
				// leaves the operation's dimensions untouched.
				com.fenvovio.jgl.Sequence customCopies = null;
				if (designDimensions.size() > 0)
				{
					customCopies = new com.fenvovio.jgl.Array();
					com.fenvovio.jgl.ForwardIterator cit = designDimensions.start();
					while (cit.hasMoreElements())
					{
						DesignDimension cur = (DesignDimension) cit.nextElement();
						DesignDimension customCopy = cur.copy();
						// copy() alone does not carry the dimension's driver, so copyDriver is
						// applied to the copy's inner dimension from the original.
						customCopy.getDimension().copyDriver(cur.getDimension());
						customCopies.add(customCopy);
					}
				}
				
				com.renvonix.design.sketchXYZ.IDesignSketchXYZ ixyz = null;
				FigureXYZ figxyz = null;
				if (stOp is com.renvonix.design.ops.DefineSketchXYZOperation)
				{
					com.renvonix.design.ops.DefineSketchXYZOperation op = (com.renvonix.design.ops.DefineSketchXYZOperation) stOp;
					ixyz = op.getDefinedSketchXYZ();
					figxyz = ixyz.getFigureXYZ();
				}
				
				ExternalCosmeticThreadInfoBag externalCosmeticThreadInfoBag = null;
				if (stOp is com.renvonix.design.ops.ExternalCosmeticThreadOperation)
				{
					externalCosmeticThreadInfoBag = ((com.renvonix.design.ops.ExternalCosmeticThreadOperation) stOp).getThreadInfoBag();
				}
				
				// The errors and warnings are cast to Array, so the state must return Array
				// instances. The thread info bag is copied inside the constructor.
				DesignStateInfoBag stateInfoBag = new DesignStateInfoBag((com.fenvovio.jgl.Array) state.getErrors(), (com.fenvovio.jgl.Array) state.getWarnings(), refGeometry, geomDisplayCache, plane, figure, figxyz, sketchDimensionCopies, holeNodes, holeLength, threadLength, customCopies, externalCosmeticThreadInfoBag);
				
				// Registering the same bag under the sketch and XYZ sketch lets
				// getFigureForSketch, getDimensionsForSketch and getFigureForSketchXYZ find it by
				// sketch object.
				newStateInfoMap.add(state, stateInfoBag);
				if (sketch != null)
				{
					newStateInfoMap.add(sketch, stateInfoBag);
				}
				if (ixyz != null)
				{
					newStateInfoMap.add(ixyz, stateInfoBag);
				}
				stateIt.advance();
			}
			// The old map object is emptied before being replaced, so any caller still holding it
			// from getStateInfoBagMap sees an empty map.
			stateInfoBagMap.clear();
			stateInfoBagMap = newStateInfoMap;
		}
		
		/// <summary>
		/// Removes cached slave entries; slaves absent from the map are ignored.
		/// </summary>
		public virtual void  removeSlaveInformation(com.fenvovio.jgl.Sequence slavesToBeRemoved)
		{
			com.fenvovio.jgl.ForwardIterator removedIt = slavesToBeRemoved.start();
			while (removedIt.hasMoreElements())
			{
				DesignSlave slave = (DesignSlave) removedIt.get();
				slaveInfoBagMap.remove(slave);
				removedIt.advance();
			}
		}
		
		/// <summary>
		/// Walks the design's current slaves, not the map keys, so cached entries for slaves no
		/// longer in the design are not applied, and slaves without a cached entry are left
		/// unchanged.
		/// </summary>
		public virtual void  restoreSlaveInformation()
		{
			com.fenvovio.jgl.HashSet slaves = this.design.getSlaves();
			com.fenvovio.jgl.ForwardIterator si = slaves.start();
			while (si.hasMoreElements())
			{
				DesignSlave slave = (DesignSlave) si.get();
				System.Object bagObj = slaveInfoBagMap.get(slave);
				if (bagObj != null)
				{
					DesignSlaveInfoBag bag = (DesignSlaveInfoBag) bagObj;
					slave.setAxis(bag.axis);
					slave.setPlane(bag.plane);
					
					DesignSlaveCache cache = slave.getCache();
					if (cache != null)
					{
						cache.setExtent(bag.extent);
					}
				}
				si.advance();
			}
		}
		
		// when the active configuration refreshes, restore state information
		public virtual void  restoreStateInformation()
		{
			// Writes cached values back into the live states and operations. Which cast is made
			// depends on which bag fields are set, so each state's operation must still be of the
			// type it had when updateStateInfoBags ran.
			com.fenvovio.jgl.Sequence states = design.getAllStates();
			com.fenvovio.jgl.ForwardIterator stateIt = states.start();
			while (stateIt.hasMoreElements())
			{
				DesignState state = (DesignState) stateIt.get();
				System.Object infoObj = stateInfoBagMap.get(state);
				if (infoObj != null)
				{
					DesignStateInfoBag info = (DesignStateInfoBag) infoObj;
					state.setErrors(info.errors);
					state.setWarnings(info.warnings);
					// A DesignPlane or DesignAxis whose cached display value is missing or of
					// another type gets null extents or a null line, rather than keeping its
					// current one.
					if (info.refGeometry != null)
					{
						// Reference geometry
						com.renvonix.design.ops.DesignGeometryOperation geomOp = null;
						geomOp = (com.renvonix.design.ops.DesignGeometryOperation) state.getOperation();
						IDesignReferenceGeometry geom = geomOp.getGeometry();
						if (geom is DesignPlane)
						{
							((DesignPlane) geom).setPlane((PlaneXYZ) info.refGeometry);
							if (info.refGeometryDisplay is ExtentUV)
							{
								((DesignPlane) geom).setExtents((ExtentUV) info.refGeometryDisplay);
							}
							else
							{
								((DesignPlane) geom).setExtents(null);
							}
						}
						else if (geom is DesignAxis)
						{
							((DesignAxis) geom).setAxis((AxisXYZ) info.refGeometry);
							if (info.refGeometryDisplay is LineXYZ)
							{
								((DesignAxis) geom).setLine((LineXYZ) info.refGeometryDisplay);
							}
							else
							{
								((DesignAxis) geom).setLine(null);
							}
						}
						else if (geom is DesignPoint)
						{
							((DesignPoint) geom).setPoint((PointXYZ) info.refGeometry);
						}
					}
					// Only the sketch plane is pushed back, through
					// updatePlaneForConfigurationActivation; the cached UV figure and dimensions
					// stay in the map and are served by getFigureForSketch and
					// getDimensionsForSketch.
					if (info.sketchPlane != null)
					{
						// Sketch
						com.renvonix.design.ops.DefineSketchOperation sketchOp = (com.renvonix.design.ops.DefineSketchOperation) state.getOperation();
						DesignSketch sketch = (DesignSketch) sketchOp.getDefinedSketch();
						sketch.updatePlaneForConfigurationActivation(info.sketchPlane);
					}
					// The hole and thread vectors are restored independently, so a hole with only
					// one vector cached keeps its current value for the other.
					if (info.holeLengthVector != null)
					{
						HoleOperation holeOp = (HoleOperation) state.getOperation();
						holeOp.setHoleLengthVector(info.holeLengthVector);
					}
					if (info.threadLengthVector != null)
					{
						HoleOperation holeOp = (HoleOperation) state.getOperation();
						holeOp.setThreadLengthVector(info.threadLengthVector);
					}
					// Assigns the copied dimension sequence itself, so the restored operation and
					// the cache bag share that sequence from then on.
					if (info.designDimensions != null)
					{
						com.renvonix.design.ops.DesignOperation desOp = (com.renvonix.design.ops.DesignOperation) state.getOperation();
						desOp.setDimensions(info.designDimensions);
					}
					if (info.threadInfoBag != null)
					{
						com.renvonix.design.ops.ExternalCosmeticThreadOperation op = (com.renvonix.design.ops.ExternalCosmeticThreadOperation) state.getOperation();
						op.setThreadInfoBag(info.threadInfoBag);
					}
				}
				stateIt.advance();
			}
		}
		
		/// <summary>
		/// Returns the stored face color for the member, or for the design when the member is null;
		/// null means no override. getEdgeColor below does the same for the edge slot.
		/// </summary>
		public virtual java.lang.Integer getColor(System.Object member)
		{
			if (member == null)
			{
				member = this.design;
			}
			java.lang.Integer color = null;
			com.fenvovio.jgl.Pair data = (com.fenvovio.jgl.Pair) overridenColorMap.get(member);
			if (data != null)
			{
				com.fenvovio.jgl.Pair colorData = (com.fenvovio.jgl.Pair) data.first;
				color = (java.lang.Integer) colorData.first;
			}
			return color;
		}
		
		public virtual java.lang.Integer getEdgeColor(System.Object member)
		{
			if (member == null)
			{
				member = this.design;
			}
			java.lang.Integer color = null;
			com.fenvovio.jgl.Pair data = (com.fenvovio.jgl.Pair) overridenColorMap.get(member);
			if (data != null)
			{
				com.fenvovio.jgl.Pair colorData = (com.fenvovio.jgl.Pair) data.first;
				color = (java.lang.Integer) colorData.second;
			}
			return color;
		}
		
		/// <summary>
		/// Takes the state ID as a key with no null-to-design fallback. It returns [face, edge,
		/// reflectivity, usePartColor], where usePartColor is false when the bits are null, or null
		/// when there is no entry. setColorProperties relies on this order.
		/// </summary>
		public virtual com.fenvovio.jgl.Array getFeatureColor(java.lang.Integer stateID)
		{
			com.fenvovio.jgl.Pair data = (com.fenvovio.jgl.Pair) overridenColorMap.get(stateID);
			if (data != null)
			{
				com.fenvovio.jgl.Pair colorData = (com.fenvovio.jgl.Pair) data.first;
				java.lang.Integer faceColor = (java.lang.Integer) colorData.first;
				java.lang.Integer edgeColor = (java.lang.Integer) colorData.second;
				com.fenvovio.jgl.Pair overriden = (com.fenvovio.jgl.Pair) data.second;
				java.lang.Integer reflectivity = (java.lang.Integer) overriden.first;
				java.lang.Integer bits = (java.lang.Integer) overriden.second;
				java.lang.Boolean usePartColor = new java.lang.Boolean(bits != null && isUsePartColorBitSet(bits.intValue()));
				return new com.fenvovio.jgl.Array(new System.Object[]{faceColor, edgeColor, reflectivity, usePartColor});
			}
			return null;
		}
		
		/// <summary>
		/// Appends one row per Integer-keyed entry to the four caller-supplied arrays, keeping them
		/// index-aligned. Entries keyed by other objects are skipped. The order follows the hash
		/// map's iteration order.
		/// </summary>
		public virtual void  getFeatureColors(com.fenvovio.jgl.Array stateIDs, com.fenvovio.jgl.Array faceColors, com.fenvovio.jgl.Array edgeColors, com.fenvovio.jgl.Array reflectivities, bool excludeSurfaces)
		{
			com.fenvovio.jgl.HashMapIterator hii = overridenColorMap.begin();
			while (hii.hasMoreElements())
			{
				System.Object key = hii.key();
				if (key is java.lang.Integer)
				{
					java.lang.Integer aKey = (java.lang.Integer) key;
					com.fenvovio.jgl.Pair cData = (com.fenvovio.jgl.Pair) hii.value();
					com.fenvovio.jgl.Pair colorData = (com.fenvovio.jgl.Pair) cData.first;
					java.lang.Integer faceColor = (java.lang.Integer) colorData.first;
					java.lang.Integer edgeColor = (java.lang.Integer) colorData.second;
					com.fenvovio.jgl.Pair overridden = (com.fenvovio.jgl.Pair) cData.second;
					java.lang.Integer reflectivity = (java.lang.Integer) overridden.first;
					
					bool addInfoForState = true;
					// With excludeSurfaces set, states whose operation inserts a surface are left
					// out; IDs that resolve to no state are still included.
					if (excludeSurfaces)
					{
						IDesignState state = this.design.getStateForID(aKey.intValue());
						if (state != null && (state.getOperation() is IInsertSurfaceOperation))
						{
							addInfoForState = false;
						}
					}
					if (addInfoForState)
					{
						// The reported ID is the absolute value of the key, so for example a key
						// of -12 is pushed as 12.
						aKey = new java.lang.Integer(java.lang.Math.abs(aKey.intValue()));
						stateIDs.pushBack(aKey);
						faceColors.pushBack(faceColor);
						edgeColors.pushBack(edgeColor);
						reflectivities.pushBack(reflectivity);
					}
				}
				hii.advance();
			}
		}
		
		/// <summary>
		/// Splits the non-suppressed candidate states into two pairs of parallel sequences,
		/// according to whether the thread operation creates a chamfer. Each ID and its bag are
		/// appended together, so their indexes match.
		/// </summary>
		public virtual void  getExternalCosmeticThreadInformation(com.fenvovio.jgl.Sequence candidateDesignStates, com.fenvovio.jgl.Sequence chamferCreatingStateIds, com.fenvovio.jgl.Sequence chamferCreatingThreadInfoBags, com.fenvovio.jgl.Sequence nonChamferCreatingStateIds, com.fenvovio.jgl.Sequence nonChamferCreatingThreadInfoBags)
		{
			java.util.Enumeration it = candidateDesignStates.elements();
			while (it.hasMoreElements())
			{
				DesignState state = (DesignState) it.nextElement();
				if (suppressedItems.get(state) == null)
				{
					// Every candidate must carry an ExternalCosmeticThreadOperation locally, or
					// this cast throws.
					com.renvonix.design.ops.ExternalCosmeticThreadOperation op = (com.renvonix.design.ops.ExternalCosmeticThreadOperation) state.getOperationLocal();
					ExternalCosmeticThreadInfoBag threadInfoBag = null;
					// The active configuration reads the live operation. Any other configuration
					// reads the bag saved by updateStateInfoBags, so that map must hold an entry
					// for each candidate or stateBag is null.
					if (isActive())
					{
						threadInfoBag = op.getThreadInfoBag();
					}
					else
					{
						// get thread bag from state information bag map
						DesignStateInfoBag stateBag = (DesignStateInfoBag) stateInfoBagMap.get(state);
						threadInfoBag = stateBag.threadInfoBag;
					}
					
					if (op.getCreateChamfer())
					{
						chamferCreatingStateIds.add(new java.lang.Integer(state.getStateID()));
						chamferCreatingThreadInfoBags.add(threadInfoBag);
					}
					else
					{
						nonChamferCreatingStateIds.add(new java.lang.Integer(state.getStateID()));
						nonChamferCreatingThreadInfoBags.add(threadInfoBag);
					}
				}
			}
		}
		
		public virtual int getControlSetting()
		{
			int result = localControlSetting;
			return result;
		}
		
		public virtual int getCustomLocks()
		{
			int result = customLocks;
			return result;
		}
		
		public virtual int getDefaultColor()
		{
			int result = defaultColor;
			return result;
		}
		
		/// <summary>
		/// Looks up by the sketch object, which works because updateStateInfoBags stores each bag
		/// under its sketch as well as its state; the result is null when nothing is cached.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence getDimensionsForSketch(DesignSketch targetSketch)
		{
			com.fenvovio.jgl.Sequence result = null;
			System.Object dimObj = null;
			dimObj = stateInfoBagMap.get(targetSketch);
			if (dimObj != null)
			{
				DesignStateInfoBag info = (DesignStateInfoBag) dimObj;
				result = info.sketchDimensions;
			}
			return result;
		}
		
		public virtual FigureUV getFigureForSketch(DesignSketch targetSketch)
		{
			FigureUV result = null;
			System.Object figObj = null;
			figObj = stateInfoBagMap.get(targetSketch);
			if (figObj != null)
			{
				DesignStateInfoBag info = (DesignStateInfoBag) figObj;
				result = info.sketchDisplayFigure;
			}
			return result;
		}
		
		public virtual IGeometryXYZ getGeometryXYZForState(IDesignState targetDesignState)
		{
			IGeometryXYZ result = null;
			System.Object geomObj = null;
			geomObj = stateInfoBagMap.get(targetDesignState);
			if (geomObj != null)
			{
				DesignStateInfoBag info = (DesignStateInfoBag) geomObj;
				result = info.refGeometry;
			}
			return result;
		}
		
		/// <summary>
		/// Removes both keys that point to the same bag, so neither the sketch nor its defining
		/// state keeps serving the old snapshot.
		/// </summary>
		public virtual void  clearFigureForSketch(DesignSketch targetSketch, IDesignState defineSketchState)
		{
			stateInfoBagMap.remove(targetSketch);
			stateInfoBagMap.remove(defineSketchState);
		}
		
		public virtual FigureXYZ getFigureForSketchXYZ(com.renvonix.design.server.sketchXYZ.DesignSketchXYZ targetSketch)
		{
			FigureXYZ result = null;
			System.Object figObj = null;
			figObj = stateInfoBagMap.get(targetSketch);
			if (figObj != null)
			{
				DesignStateInfoBag info = (DesignStateInfoBag) figObj;
				result = info.sketchXYZDisplayFigure;
			}
			return result;
		}
		
		public virtual void  clearFigureForSketchXYZ(com.renvonix.design.server.sketchXYZ.DesignSketchXYZ targetSketch)
		{
			stateInfoBagMap.remove(targetSketch);
		}
		
		public virtual com.fenvovio.jgl.Sequence getHoleCenterNodes(IDesignState targetDesignState)
		{
			com.fenvovio.jgl.Sequence result = null;
			System.Object holeNodes = null;
			holeNodes = stateInfoBagMap.get(targetDesignState);
			if (holeNodes != null)
			{
				DesignStateInfoBag info = (DesignStateInfoBag) holeNodes;
				result = info.holeCenterNodes;
			}
			return result;
		}
		
		public virtual DesignSlaveInfoBag getInfoBagForSlave(DesignSlave targetSlave)
		{
			DesignSlaveInfoBag bag = (DesignSlaveInfoBag) slaveInfoBagMap.get(targetSlave);
			return bag;
		}
		
		public virtual VectorXYZ getHoleLengthVector(IDesignState targetDesignState)
		{
			VectorXYZ result = null;
			System.Object holeLength = null;
			holeLength = stateInfoBagMap.get(targetDesignState);
			if (holeLength != null)
			{
				DesignStateInfoBag info = (DesignStateInfoBag) holeLength;
				result = info.holeLengthVector;
			}
			return result;
		}
		
		public virtual VectorXYZ getThreadLengthVector(IDesignState targetDesignState)
		{
			VectorXYZ result = null;
			System.Object threadLength = null;
			threadLength = stateInfoBagMap.get(targetDesignState);
			if (threadLength != null)
			{
				DesignStateInfoBag info = (DesignStateInfoBag) threadLength;
				result = info.threadLengthVector;
			}
			return result;
		}
		
		public virtual void  clearStateInfoBagForDesignState(IDesignState targetState)
		{
			stateInfoBagMap.remove(targetState);
		}
		
		public virtual java.lang.Integer getId()
		{
			java.lang.Integer result = id;
			return result;
		}
		
		/// <summary>
		/// Without an override, the inclusion's default configuration ID is used, which requires
		/// the inclusion to be a DesignInclusion.
		/// </summary>
		public virtual java.lang.Integer getInclusionConfiguration(IDesignInclusion inclusion)
		{
			com.fenvovio.jgl.Pair configData = (com.fenvovio.jgl.Pair) overridenInclusionsMap.get(inclusion);
			java.lang.Integer result;
			if (configData == null)
				result = ((DesignInclusion) inclusion).getDefaultDesignConfigurationId();
			else
			{
				result = (java.lang.Integer) configData.first;
			}
			return result;
		}
		
		public virtual System.Object getInclusionOverrideConfigData(IDesignInclusion inclusion)
		{
			System.Object result = overridenInclusionsMap.get(inclusion);
			return result;
		}
		
		public virtual System.String getInclusionConfigName(IDesignInclusion inclusion)
		{
			// The name comes from the inner pair's first slot, so an override stored with a null
			// name returns null rather than the default name.
			com.fenvovio.jgl.Pair configData = (com.fenvovio.jgl.Pair) overridenInclusionsMap.get(inclusion);
			System.String result;
			if (configData == null)
				result = ((DesignInclusion) inclusion).getDefaultDesignConfigurationName();
			else
			{
				result = (System.String) ((com.fenvovio.jgl.Pair) configData.second).first;
			}
			return result;
		}
		
		public virtual System.String getName()
		{
			System.String result = name;
			return result;
		}
		
		/// <summary>
		/// The return type depends on the case: the stored override as is, a
		/// DrivenParameterDataHolder for externally driven parameters, the plain value when there
		/// is no equation, or Pair(equation, expression).
		/// </summary>
		public virtual System.Object getParameterExpression(IParameter parameter)
		{
			System.Object result = overridenParamsMap.get(parameter);
			if (result == null)
			{
				if (parameter.isExternallyDriven())
				{
					result = new DrivenParameterDataHolder(parameter.getValue(), parameter.getExternalDriver());
				}
				else
				{
					System.String equation = parameter.getEquation();
					if (equation == null)
						result = parameter.getValue();
					else
					{
						System.String expression = parameter.getExpression();
						result = new com.fenvovio.jgl.Pair(equation, expression);
					}
				}
			}
			return result;
		}
		
		public virtual Profile getStandardDesignProperties()
		{
			// determine the current set of design properties as contained in the overriden properties table
			Profile props = (Profile)design.getOwner().getProperty("standardDesignProperties");
			// The standard properties are read from the design owner's "standardDesignProperties"
			// property and cast to Profile.
			Profile returnProps;
			// With no overrides, the owner's own Profile object is returned, and it may be null.
			// Otherwise a MemberwiseClone of it, or a new Profile, receives the overrides, so the
			// owner's profile itself is not modified.
			if (overridenPropertiesMap.size() == 0)
				returnProps = props;
			else
			{
				Profile modifiedProps = null;
				if (props == null)
				{
					modifiedProps = new Profile();
				}
				else
				{
					modifiedProps = (Profile) props.MemberwiseClone();
				}
				
				// change the existing values
				com.fenvovio.jgl.ForwardIterator it = overridenPropertiesMap.start();
				while (it.hasMoreElements())
				{
					// Iterating this map yields Pair(key, value) elements, which is why each
					// element is split into first and second.
					com.fenvovio.jgl.Pair element = (com.fenvovio.jgl.Pair) it.get();
					System.String key = (System.String) element.first;
					System.Object value = element.second;
					modifiedProps.setValue(key, value);
					it.advance();
				}
				returnProps = modifiedProps;
			}
			return returnProps;
		}
		
		public virtual java.lang.Integer getReflectivity(System.Object member)
		{
			if (member == null)
			{
				member = this.design;
			}
			java.lang.Integer reflectivity = null;
			com.fenvovio.jgl.Pair data = (com.fenvovio.jgl.Pair) overridenColorMap.get(member);
			if (data != null)
			{
				com.fenvovio.jgl.Pair overriden = (com.fenvovio.jgl.Pair) data.second;
				reflectivity = (java.lang.Integer) overriden.first;
			}
			return reflectivity;
		}
		
		/// <summary>
		/// Returns the raw flag bits, or null when there is no entry; the two overloads below test
		/// single flags and return false for a missing entry or null bits.
		/// </summary>
		public virtual java.lang.Integer getColorPropertyBits(System.Object member)
		{
			if (member == null)
			{
				member = this.design;
			}
			java.lang.Integer bits = null;
			com.fenvovio.jgl.Pair data = (com.fenvovio.jgl.Pair) overridenColorMap.get(member);
			if (data != null)
			{
				com.fenvovio.jgl.Pair overriden = (com.fenvovio.jgl.Pair) data.second;
				bits = (java.lang.Integer) overriden.second;
			}
			return bits;
		}
		
		public virtual bool isHideFeatureColorsBitSet(System.Object member)
		{
			if (member == null)
			{
				member = this.design;
			}
			com.fenvovio.jgl.Pair data = (com.fenvovio.jgl.Pair) overridenColorMap.get(member);
			if (data != null)
			{
				com.fenvovio.jgl.Pair overriden = (com.fenvovio.jgl.Pair) data.second;
				java.lang.Integer bits = (java.lang.Integer) overriden.second;
				if (bits != null)
					return isHideFeatureColorsBitSet(bits.intValue());
			}
			return false;
		}
		
		public virtual bool isUsePartColorBitSet(System.Object member)
		{
			if (member == null)
			{
				member = this.design;
			}
			com.fenvovio.jgl.Pair data = (com.fenvovio.jgl.Pair) overridenColorMap.get(member);
			if (data != null)
			{
				com.fenvovio.jgl.Pair overriden = (com.fenvovio.jgl.Pair) data.second;
				java.lang.Integer bits = (java.lang.Integer) overriden.second;
				if (bits != null)
					return isUsePartColorBitSet(bits.intValue());
			}
			return false;
		}
		
		/// <summary>
		/// Reference comparison with the design's active configuration; a configuration with no
		/// design is never active.
		/// </summary>
		public virtual bool isActive()
		{
			bool result;
			if (this.design == null)
				result = false;
			else if (this.design.getActiveConfiguration() == this)
				result = true;
			else
			{
				result = false;
			}
			return result;
		}
		
		public virtual bool isInDesignTable()
		{
			return inDesignTable;
		}
		
		public virtual bool isObjectSuppressed(System.Object @object)
		{
			bool result;
			if (suppressedItems.get(@object) != null)
				result = true;
			else
				result = false;
			return result;
		}
		
		/// <summary>
		/// Geometry and surfaces can be hidden indirectly, so for those two types the hidden set is
		/// scanned for states whose geometry or insert-surface operation produced the object. The
		/// scan compares by reference.
		/// </summary>
		public virtual bool isObjectHidden(System.Object @object)
		{
			bool result;
			if (hiddenItems.get(@object) != null)
				// explicitly hidden
				result = true;
			else if (!(@object is DesignReferenceGeometry) && !(@object is DesignSurface))
				result = false;
			else
			{
				// if the item is geometry, then it might only be hidden as a result of a state being hidden
				java.util.Enumeration it = hiddenItems.elements();
				while (it.hasMoreElements())
				{
					System.Object theObject = it.nextElement();
					if (theObject is DesignState)
					{
						// or some state
						DesignState state = (DesignState) theObject;
						IDesignOperation op = state.getOperation();
						if (op is com.renvonix.design.ops.DesignGeometryOperation)
						{
							com.renvonix.design.ops.DesignGeometryOperation dgOp = (com.renvonix.design.ops.DesignGeometryOperation) op;
							if (@object == dgOp.getGeometry())
							{
								return true;
							}
						}
						else if (op is InsertSurfaceOperation)
						{
							if (((IInsertSurfaceOperation) op).getSurface() == @object)
							{
								return true;
							}
						}
					}
				}
				result = false;
			}
			return result;
		}
		
		/// <summary>
		/// Each of these checks tests one slot for non-null; an entry whose slots are all null
		/// counts as not overridden.
		/// </summary>
		public virtual bool isColorOverriden(System.Object member)
		{
			com.fenvovio.jgl.Pair data = (com.fenvovio.jgl.Pair) overridenColorMap.get(member);
			if (data == null)
				return false;
			com.fenvovio.jgl.Pair cell = (com.fenvovio.jgl.Pair) data.first;
			java.lang.Integer faceColor = (java.lang.Integer) cell.first;
			return (faceColor != null);
		}
		
		public virtual bool isEdgeColorOverriden(System.Object member)
		{
			com.fenvovio.jgl.Pair data = (com.fenvovio.jgl.Pair) overridenColorMap.get(member);
			if (data == null)
				return false;
			com.fenvovio.jgl.Pair cell = (com.fenvovio.jgl.Pair) data.first;
			java.lang.Integer edgeColor = (java.lang.Integer) cell.second;
			return (edgeColor != null);
		}
		
		public virtual bool isReflectivityOverriden(System.Object member)
		{
			com.fenvovio.jgl.Pair data = (com.fenvovio.jgl.Pair) overridenColorMap.get(member);
			if (data == null)
				return false;
			com.fenvovio.jgl.Pair overriden = (com.fenvovio.jgl.Pair) data.second;
			java.lang.Integer reflectivity = (java.lang.Integer) overriden.first;
			return (reflectivity != null);
		}
		
		/// <summary>
		/// Null bits and 0 both count as not set, matching the emptiness test in the remove
		/// methods.
		/// </summary>
		public virtual bool areColorPropertyBitsSet(System.Object member)
		{
			com.fenvovio.jgl.Pair data = (com.fenvovio.jgl.Pair) overridenColorMap.get(member);
			if (data == null)
				return false;
			com.fenvovio.jgl.Pair overriden = (com.fenvovio.jgl.Pair) data.second;
			java.lang.Integer bits = (java.lang.Integer) overriden.second;
			if (bits == null || bits.intValue() == 0)
				return false;
			else
			{
				return true;
			}
		}
		
		public virtual bool isInclusionOverriden(IDesignInclusion inclusion)
		{
			bool result = (overridenInclusionsMap.get(inclusion) != null)?true:false;
			return result;
		}
		
		public virtual bool isParameterOverriden(IParameter parameter)
		{
			bool result = (overridenParamsMap.get(parameter) != null)?true:false;
			return result;
		}
		
		public virtual bool isPropertyOverriden(System.String property)
		{
			bool result = (overridenPropertiesMap.get(property) != null)?true:false;
			return result;
		}
		
		public virtual bool isInSyncWithActiveConfig()
		{
			bool result = true;
			return result;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void  resetInSyncWithActiveConfig()
		{
			inSyncWithActiveConfig = 0;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual int getCurrentLocks()
		{
			// The active configuration always gets 0. Otherwise the global setting decides: 1
			// gives 0; 2 gives 0 for members of the unlocked subset; 3 gives 0 for a local setting
			// of 1 and customLocks for a local setting of 2.
			DesignConfigurationContext configCtx = this.design.getConfigurationContext();
			if (configCtx.getActiveConfiguration() == this)
				return 0; // active configuration is never locked
			int lockCtrl = configCtx.getGlobalControlSetting();
			switch (lockCtrl)
			{
				
				case 1: 
					return 0;
				
				case 2: 
					if (configCtx.getUnlockedConfigurationsSubset().get(this) != null)
						return 0;
					break;
				
				case 3: 
					if (localControlSetting == 1)
						return 0;
					else if (localControlSetting == 2)
						return customLocks;
					break;
				}
			// Every case not handled above, including unlisted global settings, falls through to
			// 65535.
			return 65535;
		}
		
		/// <summary>
		/// Fits a string to a fixed width for the dump tables. Null prints as "null". A longer
		/// string is cut to targetLength-3 characters plus "...", so "ABCDEFGHIJ" at 8 becomes
		/// "ABCDE...". A shorter one is padded from the filler, so the margin cannot exceed the
		/// filler's length.
		/// </summary>
		private System.String padString(System.String target, int targetLength)
		{
			System.String filler = "                                                                           ";
			// don't pass "null" string, treat "null" null
			if (target == null)
				target = "null";
			if (target.Length > targetLength)
			{
				return target.Substring(0, (targetLength - 3) - (0)) + "...";
			}
			else if (target.Length < targetLength)
			{
				int margin = targetLength - target.Length;
				return target + (filler.Substring(0, (margin) - (0)));
			}
			return target;
		}
		
		/// <summary>
		/// Writes this configuration's ID, name, current state, sync value and override tables to
		/// standard output, then the state info cache table.
		/// </summary>
		public virtual void  debugDump()
		{
			java.lang.System.@out.println("                         id = " + id);
			java.lang.System.@out.println("                       name = " + name);
			if (currentState != null)
				java.lang.System.@out.println("   curentState.getStateID() = " + currentState.getStateID());
			else
				java.lang.System.@out.println("   currentState = null");
			
			isInSyncWithActiveConfig();
			System.String isInSyncWithActiveConfigStr;
			if (inSyncWithActiveConfig == 1)
			{
				isInSyncWithActiveConfigStr = "IN_SYNC_WITH_ACTIVE_CONFIG";
			}
			else if (inSyncWithActiveConfig == 2)
			{
				isInSyncWithActiveConfigStr = "NOT_IN_SYNC_WITH_ACTIVE_CONFIG";
			}
			else
			{
				isInSyncWithActiveConfigStr = "UNKNOWN_SYNC_WITH_ACTIVE_CONFIG";
			}
			java.lang.System.@out.println("   inSyncWithActiveConfig = " + isInSyncWithActiveConfigStr);
			
			int paramsPreSize = overridenParamsMap.size();
			java.lang.System.@out.println(" ");
			java.lang.System.@out.println("   Overridden Parameters : " + paramsPreSize + " (total)");
			if (paramsPreSize > 0)
			{
				java.util.Enumeration keys = overridenParamsMap.keys();
				java.lang.System.@out.println("      Parameter             Parameter               Parameter                           Override                       ");
				java.lang.System.@out.println("         Name             .getEquation()        .getUserExpression()                      Value                    Type ");
				java.lang.System.@out.println("    --------------- ------------------------- ------------------------- ---------------------------------------- --------");
				while (keys.hasMoreElements())
				{
					IParameter key = (IParameter) keys.nextElement();
					System.Object data = overridenParamsMap.get(key);
					System.String type;
					// Parameter type codes are mapped to fixed-width labels so the column stays
					// aligned; codes outside 0 to 3 print as UNKNOWN.
					int paramType = key.getType();
					if (paramType == 1)
						type = "ANGLE   ";
					else if (paramType == 0)
						type = "DISTANCE";
					else if (paramType == 2)
						type = "INTEGER ";
					else if (paramType == 3)
						type = "SCALE   ";
					else
						type = "UNKNOWN ";
					
					java.lang.System.@out.println("    " + padString(key.getName(), 15) + " " + padString(key.getEquation(), 25) + " " + padString(key.getUserExpression(), 25) + " " + padString(data.ToString(), 40) + " " + type);
				}
			}
			
			int inclusionPreSize = overridenInclusionsMap.size();
			java.lang.System.@out.println(" ");
			java.lang.System.@out.println("   Overridden Inclusions : " + inclusionPreSize + " (total)");
			if (inclusionPreSize > 0)
			{
				java.util.Enumeration keys = overridenInclusionsMap.keys();
				java.lang.System.@out.println("      Config ID         Config Name           Availability             Inclusion <key>");
				java.lang.System.@out.println("    --------------- ------------------------- ------------- ----------------------------------------");
				while (keys.hasMoreElements())
				{
					IDesignInclusion key = (IDesignInclusion) keys.nextElement();
					// Each inclusion value is cast to the Pair(id, Pair(name, availability))
					// shape, so an entry stored through the raw-pair overload must keep that shape
					// for the dump to work.
					com.fenvovio.jgl.Pair data = (com.fenvovio.jgl.Pair) overridenInclusionsMap.get(key);
					com.fenvovio.jgl.Pair availabilityData = (com.fenvovio.jgl.Pair) data.second;
					System.String availabilityStr = "UNKNOWN";
					if (availabilityData.second.Equals(IDesignConfiguration.AVAILABLE))
						availabilityStr = "AVAILABLE";
					else if (availabilityData.second.Equals(IDesignConfiguration.AVAILABLE))
						availabilityStr = "NOT AVAILABLE";
					java.lang.System.@out.println("    " + ApplicationContext.padString((java.lang.Integer) data.first, 15) + " " + ApplicationContext.padString((System.String) availabilityData.first, 25) + " " + ApplicationContext.padString(availabilityStr, 13) + " " + ApplicationContext.padString(ApplicationContext.getShortClassNameAndHash(key), 40));
				}
			}
			
			int propertyPreSize = overridenPropertiesMap.size();
			java.lang.System.@out.println(" ");
			java.lang.System.@out.println("   Overridden Properties : " + propertyPreSize + " (total)");
			if (propertyPreSize > 0)
			{
				java.util.Enumeration keys = overridenPropertiesMap.keys();
				java.lang.System.@out.println("      Property Name                Value           ");
				java.lang.System.@out.println("    ---------------------------------------- -------------------------------------- ");
				while (keys.hasMoreElements())
				{
					System.String key = (System.String) keys.nextElement();
					System.Object overriddenValue = overridenPropertiesMap.get(key);
					System.String value = null;
					// Integers, doubles and strings print their value; any other value prints as
					// its short class name and hash.
					if (overriddenValue is java.lang.Integer || overriddenValue is java.lang.Double || overriddenValue is System.String)
					{
						value = overriddenValue.ToString();
					}
					else
					{
						value = ApplicationContext.getShortClassNameAndHash(overriddenValue);
					}
					java.lang.System.@out.println("    " + ApplicationContext.padString(key, 40) + " " + ApplicationContext.padString(value, 40));
				}
			}
			dumpStateInfoBagMap();
		}
		
		/// <summary>
		/// Prints one row per state key, with "X" or a count where a field is set and "..." where
		/// it is null.
		/// </summary>
		public virtual void  dumpStateInfoBagMap()
		{
			java.lang.System.@out.println(" ");
			java.lang.System.@out.println("     stateInfoBagMap.size () = " + stateInfoBagMap.size());
			if (stateInfoBagMap.size() > 0)
			{
				java.util.Enumeration keys = stateInfoBagMap.keys();
				java.lang.System.@out.println("                                               Ref           Sketch Sketch              Thread       ");
				java.lang.System.@out.println("         State                                 Geom   Sketch  UV     XYZ   Sketch Hole  Length Design");
				java.lang.System.@out.println("         Name     errors warnings refGeometry Display Plane  Figure Figure  Dims  Nodes Vector  Dims ");
				java.lang.System.@out.println("     ------------ ------ -------- ----------- ------- ------ ------ ------ ------ ----- ------ ------");
				while (keys.hasMoreElements())
				{
					System.Object key = keys.nextElement();
					// Sketch keys share bags with their states and are skipped, so each bag is
					// printed once under its state; the key is then cast to DesignState.
					if (key is IDesignState)
					{
						System.String designStateName = ((DesignState)key).getName();
						DesignStateInfoBag info = (DesignStateInfoBag) stateInfoBagMap.get(key);
						System.String errs = "...";
						if (info.errors != null)
						{
							errs = ApplicationContext.padString(info.errors.size(), 7);
						}
						System.String warns = "...";
						if (info.warnings != null)
						{
							warns = ApplicationContext.padString(info.warnings.size(), 9);
						}
						System.String refgeom = "...";
						if (info.refGeometry != null)
						{
							if (info.refGeometry is PlaneXYZ)
							{
								refgeom = "PlaneXYZ";
							}
							else if (info.refGeometry is AxisXYZ)
							{
								refgeom = "AxisXYZ";
							}
							else if (info.refGeometry is PointXYZ)
							{
								refgeom = "PointXYZ";
							}
						}
						System.String geomDisplay = "...";
						if (info.refGeometryDisplay != null)
						{
							geomDisplay = "X";
						}
						System.String sketchPlane = "...";
						if (info.sketchPlane != null)
						{
							sketchPlane = "X";
						}
						System.String sketchFigUV = "...";
						if (info.sketchDisplayFigure != null)
						{
							sketchFigUV = "X";
						}
						System.String sketchFigXYZ = "...";
						if (info.sketchXYZDisplayFigure != null)
						{
							sketchFigXYZ = "X";
						}
						System.String sketchDims = "...";
						if (info.sketchDimensions != null)
						{
							sketchDims = ApplicationContext.padString(info.sketchDimensions.size(), 7);
						}
						System.String holeNodes = "...";
						if (info.holeCenterNodes != null)
						{
							holeNodes = ApplicationContext.padString(info.holeCenterNodes.size(), 6);
						}
						System.String holeVec = "...";
						if (info.holeLengthVector != null)
						{
							holeVec = "X";
						}
						System.String threadVec = "...";
						if (info.threadLengthVector != null)
						{
							threadVec = "X";
						}
						System.String designDimsStr = "...";
						if (info.designDimensions != null)
						{
							designDimsStr = ApplicationContext.padString(info.designDimensions.size(), 7);
						}
						
						java.lang.System.@out.println("     " + ApplicationContext.padString(designStateName, 13) + 
							ApplicationContext.padString(errs, 7) + ApplicationContext.padString(warns, 9) + 
							ApplicationContext.padString(refgeom, 12) + ApplicationContext.padString(geomDisplay, 8) + 
							ApplicationContext.padString(sketchPlane, 7) + ApplicationContext.padString(sketchFigUV, 7) + 
							ApplicationContext.padString(sketchFigXYZ, 7) + ApplicationContext.padString(sketchDims, 7) + 
							ApplicationContext.padString(holeNodes, 6) + ApplicationContext.padString(holeVec, 7) + 
							ApplicationContext.padString(threadVec, 7) + ApplicationContext.padString(designDimsStr, 7));
					}
				}
			}
		}
		
		/// <summary>
		/// Returns the current state's ID, or -1 when no current state is set.
		/// </summary>
		public virtual int getValidTopologyStateForCurrentState()
		{
			DesignState curState = getCurrentState();
			int result;
			if (curState != null)
				result = curState.getStateID();
			else
				result = - 1;
			return result;
		}
		
		public static bool isHideFeatureColorsBitSet(int targetBits)
		{
			bool result = ((targetBits & HIDE_FEATURE_COLORS_BIT) > 0)?true:false;
			return result;
		}
		
		public static bool isUsePartColorBitSet(int targetBits)
		{
			bool result = ((targetBits & USE_PART_COLOR_BIT) > 0)?true:false;
			return result;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public override System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
		
		/// <summary>
		/// Snapshot of one state's evaluation results for this configuration. Fields that do not
		/// apply to the state's operation type stay null, and restoreStateInformation uses those
		/// nulls to decide which operation casts to make.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(41)]
		public class DesignStateInfoBag
		{
			public com.fenvovio.jgl.Array errors;
			public com.fenvovio.jgl.Array warnings;
			public IGeometryXYZ refGeometry;
			public System.Object refGeometryDisplay;
			public PlaneXYZ sketchPlane;
			public FigureUV sketchDisplayFigure;
			public FigureXYZ sketchXYZDisplayFigure;
			public com.fenvovio.jgl.Sequence sketchDimensions;
			public com.fenvovio.jgl.Sequence holeCenterNodes;
			public VectorXYZ holeLengthVector;
			public VectorXYZ threadLengthVector;
			public com.fenvovio.jgl.Sequence designDimensions;
			public ExternalCosmeticThreadInfoBag threadInfoBag; //< may be null
			
			/// <summary>
			/// Most arguments are stored by reference, including the caller's errors and warnings
			/// arrays, so the caller must not reuse them.
			/// </summary>
			public DesignStateInfoBag(com.fenvovio.jgl.Array targetErrors, com.fenvovio.jgl.Array targetWarnings, IGeometryXYZ targetRefGeometry, System.Object targetGeomDisplayCache, PlaneXYZ targetSketchPlane, FigureUV targetSketchDisplayFigure, FigureXYZ targetSketchXYZDisplayFigure, com.fenvovio.jgl.Sequence targetSketchDimensions, com.fenvovio.jgl.Sequence targetHoleCenterNodes, VectorXYZ targetHoleLengthVector, VectorXYZ targetThreadLengthVector, com.fenvovio.jgl.Sequence targetDesignDimensions, ExternalCosmeticThreadInfoBag targetThreadInfoBag)
			{
				errors = new com.fenvovio.jgl.Array();
				warnings = new com.fenvovio.jgl.Array();
				refGeometry = null;
				refGeometryDisplay = null;
				sketchPlane = null;
				sketchDisplayFigure = null;
				sketchXYZDisplayFigure = null;
				sketchDimensions = null;
				holeCenterNodes = null;
				holeLengthVector = null;
				threadLengthVector = null;
				designDimensions = null;
				threadInfoBag = null;
				
				errors = targetErrors;
				warnings = targetWarnings;
				refGeometry = targetRefGeometry;
				// Only ExtentUV and LineXYZ display caches are copied into new objects; any other
				// type leaves refGeometryDisplay null.
				if (targetGeomDisplayCache is ExtentUV)
				{
					ExtentUV ex = (ExtentUV) targetGeomDisplayCache;
					refGeometryDisplay = new ExtentUV(ex.upper, ex.lower);
				}
				else if (targetGeomDisplayCache is LineXYZ)
				{
					LineXYZ ln = (LineXYZ) targetGeomDisplayCache;
					refGeometryDisplay = new LineXYZ(ln.getStart(), ln.getEnd());
				}
				sketchPlane = targetSketchPlane;
				sketchDisplayFigure = targetSketchDisplayFigure;
				sketchXYZDisplayFigure = targetSketchXYZDisplayFigure;
				sketchDimensions = targetSketchDimensions;
				holeCenterNodes = targetHoleCenterNodes;
				holeLengthVector = targetHoleLengthVector;
				threadLengthVector = targetThreadLengthVector;
				designDimensions = targetDesignDimensions;
				// The thread info bag is copied through its copy constructor, so later changes to
				// the operation's bag do not reach the snapshot.
				if (targetThreadInfoBag != null)
				{
					threadInfoBag = new ExternalCosmeticThreadInfoBag(targetThreadInfoBag);
				}
			}
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>
		/// Per-slave snapshot of axis, plane and extent. The references are stored as given, so the
		/// snapshot reflects later changes made to those same objects.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(41)]
		public class DesignSlaveInfoBag
		{
			public AxisXYZ axis;
			public PlaneXYZ plane;
			public ExtentXYZ extent;
			
			public DesignSlaveInfoBag(AxisXYZ targetAxis, PlaneXYZ targetPlane, ExtentXYZ targetExtent)
			{
				axis = targetAxis;
				plane = targetPlane;
				extent = targetExtent;
			}
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
}
