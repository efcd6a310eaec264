using System;
using System.Collections.Generic;

using com.renvonix.engineering.server;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.design.ops;
using com.renvonix.parametrics.server;
using com.fenvovio.jgl;

using Array = com.fenvovio.jgl.Array;
using Boolean = java.lang.Boolean;
using Integer = java.lang.Integer;
using Enumeration = java.util.Enumeration;


namespace com.renvonix.design.server
{
	[Serializable()]
	public abstract partial class DesignConfigurationContext
	{
		/// <summary>
		/// The design whose states, parameters and workspace this context reads and writes; set
		/// once by the constructor.
		/// </summary>
		Design owner;
		/// <summary>
		/// Maps a configuration id to its DesignConfiguration. Every on... handler walks all values
		/// of this map, so a configuration not added here never receives propagated changes.
		/// </summary>
		HashMap configurationsMap = new HashMap();
		DesignConfiguration activeConfiguration;
		/// <summary>
		/// Set from outside while a configuration is being activated; onTransformChanging returns
		/// at once while it is true.
		/// </summary>
		bool activatingConfiguration;
		/// <summary>
		/// Only the value 2 is given meaning here: with it, unlockedConfigurations is filled and
		/// returned by getUnlockedConfigurationsSubset.
		/// </summary>
		int globalControlSetting = 3;
		/// <summary>
		/// Filled only by setGlobalControlSetting when the global setting is 2, and kept in step by
		/// removeConfiguration and its restorer.
		/// </summary>
		HashSet unlockedConfigurations = new HashSet();
		
		public static int DO_PARAMETER_CHANGES = 1;
		public static int UNDO_PARAMETER_CHANGES = 2;
		public static int IGNORE_PARAMETER_CHANGES = 3;
		/// <summary>
		/// Read only by onModifyDesignStateParameter: DO replays the change in each change
		/// recorder, UNDO reverses it and IGNORE skips the handler.
		/// </summary>
		int parameterChangeStatus = DO_PARAMETER_CHANGES;
		
		// cachedParameterValues maps configurationIds to HashMap's which 
		// map parameters to their cached values
		public HashMap cachedParameterValues = new HashMap();
		
		public abstract void importLayerInformation(ConfigurationContext layerContext);
		/// <summary>
		/// Subclasses create the configuration; this class only stores and propagates into it
		/// through addConfiguration and the on... handlers.
		/// </summary>
		public abstract DesignConfiguration newConfiguration(string name, Integer configurationId, int controlSetting, int customLocks,
															  bool isInTable, int defaultColor, IDesignConfiguration copyFromConfiguration,
															  int inSyncWithActiveConfig);
		
		public DesignConfigurationContext (Design owner)
		{
			this.owner = owner;
		}

		/// <summary>
		/// Returns null when the id is unknown. It does the same lookup as getConfiguration.
		/// </summary>
		public virtual DesignConfiguration findConfigurationById(Integer configurationId)
		{
			return (DesignConfiguration) configurationsMap.get(configurationId);
		}
		
		public virtual DesignConfiguration getActiveConfiguration()
		{
			return activeConfiguration;
		}
		
		public virtual bool getActivatingConfiguration()
		{
			return activatingConfiguration;
		}

		public virtual DesignConfiguration getConfiguration(Integer configID)
		{
			return (DesignConfiguration) configurationsMap.get(configID);
		}
		
		public virtual int getConfigurationCount()
		{
			return configurationsMap.size();
		}
		
		public virtual Sequence getConfigurations()
		{
			return getConfigurations(false);
		}
		
		/// <summary>
		/// A name is valid only if it is not null, not blank after trimming, and not equal,
		/// ignoring case, to the name of any existing configuration. For example " Default " is
		/// rejected when "default" exists.
		/// </summary>
		public virtual bool isConfigurationNameValid(string name)
		{
			if (name == null)
			{
				return false;
			}
			
			string testName = name;
			testName = testName.Trim();
			if ( testName == "" )
			{
				return false;
			}
			Sequence allConfigs = getConfigurations(false);
			ForwardIterator iter = allConfigs.start();
			while (iter.hasMoreElements())
			{
				string currentConfigName = ((IDesignConfiguration) iter.get()).getName();
				// Only the candidate name is trimmed before comparing, so an existing name with
				// surrounding spaces will not match a trimmed candidate.
				if (currentConfigName.ToLower() == testName.ToLower())
				{
					return false;
				}
				iter.advance();
			}
			
			return true;
		}

		/// <summary>
		/// Returns a new Array each call, in the map's enumeration order, so callers may change it
		/// freely. With nonTableEntriesOnly true, configurations marked as in the design table are
		/// left out.
		/// </summary>
		public virtual Sequence getConfigurations(bool nonTableEntriesOnly)
		{
			Array configArray = new Array();
			Enumeration enumerator = configurationsMap.elements();
			while (enumerator.hasMoreElements())
			{
				DesignConfiguration configuration = (DesignConfiguration) enumerator.nextElement();
				
				// nonTableEntriesOnly == true means that we only retrieve configurations
				// that are NOT marked as being in the Configuration Table rather than
				// *all* configurations.
				if (nonTableEntriesOnly && configuration.isInDesignTable())
				{
					continue;
				}
				
				configArray.add(configuration);
			}
			return configArray;
		}
		
		public virtual int getGlobalControlSetting()
		{
			return globalControlSetting;
		}
		
		//--------------------------------------------------------------------------
		//              Operations dealing with Configuration Information
		//--------------------------------------------------------------------------
		public virtual void importLegacyHiddenInformation()
		{
			// Copies the legacy hidden flags of reference geometry and inserted surfaces into the
			// active configuration only; other configurations are not touched.
			Sequence refObjects = owner.getAllReferenceGeometry(true);
			DesignConfiguration currentConfig = getActiveConfiguration();
			ForwardIterator iter = refObjects.start();
			while(iter.hasMoreElements())
			{
				DesignState designState = (DesignState) iter.get();
				IDesignOperation designOp = designState.getOperation();
				if (designOp is DesignGeometryOperation)
				{
					DesignGeometryOperation currentOp = (DesignGeometryOperation) designOp;
					DesignReferenceGeometry currentRefGeom = (DesignReferenceGeometry) currentOp.getGeometry();
					// Only hidden items are recorded; visible ones are left as they are in the
					// configuration.
					if (!currentRefGeom.getLegacyVisibility())
						currentConfig.setVisibility(designState, false);
				} 
				else if (designOp is InsertSurfaceOperation)
				{
					InsertSurfaceOperation currentOp = (InsertSurfaceOperation) designOp;
					DesignSurface insertedSurface = (DesignSurface) currentOp.getSurface();
					if (!insertedSurface.getLegacyVisibility())
						currentConfig.setVisibility(designState, false);
				}
				iter.advance();
			}
		}
		
		// By default, we don't force a regeneration.  This feature is needed only when we are saving
		// as an old version of the part file and we need to force a regeneration until we are ready
		// to regen
		public virtual void forceRegeneration()
		{
		}
		
		/// <summary>
		/// Sets the edge colour of each target in every configuration whose 1024 lock bit is clear,
		/// and records the previous value per configuration and target so the restorer can undo it.
		/// A single object is wrapped in a one-element sequence first.
		/// </summary>
		public virtual Restorer onEdgeColorChanging(Object targetObject, int color)
		{
			Array undoValueHolder = new Array();
			
			Sequence targetSequence = null;
			if (targetObject is Sequence)
				targetSequence = (Sequence) targetObject;
			else
			{
				targetSequence = new Array();
				targetSequence.add(targetObject);
			}

			Integer colorForQueries = new Integer(color);
			
			// Look through all configurations.  For those into which it makes sense to propagate this
			// change (i.e., those who are allowed to), do so.  However, works slightly differently
			// for configurations in the configuration table.
			Enumeration enumerator = configurationsMap.elements();
			while (enumerator.hasMoreElements())
			{
				DesignConfiguration currentConfig = (DesignConfiguration) enumerator.nextElement();
				int currentLocks = currentConfig.getCurrentLocks();
				// Lock bit 1024 keeps a configuration's colours out of reach of these changes; the
				// colour, reflectivity, hide-feature-colours, use-part-colour and feature-colour
				// handlers all test the same bit.
				if ((currentLocks & 1024) != 1024)
				{
					ForwardIterator iter = targetSequence.start();
					while (!iter.atEnd())
					{
						Object target = iter.nextElement();
						Integer previousColor = currentConfig.getEdgeColor(target);
						// The previous value is stored before the change is made, so the restorer
						// can put back a null value by removing the override.
						undoValueHolder.add(new Pair(currentConfig, new Pair(target, previousColor)));
						currentConfig.setColorProperties(target,
														 null, colorForQueries, null, null, null);
					}
				} 
			}
			
			return new DesignConfigurationContext.EdgeColorRestorer(this, undoValueHolder, colorForQueries);
		}

		/// <summary>
		/// Same as onEdgeColorChanging, but for the face colour in the first slot of
		/// setColorProperties.
		/// </summary>
		public virtual Restorer onColorChanging(Object targetObject, int color)
		{
			Array undoValueHolder = new Array();
			
			Sequence targetSequence = null;
			if (targetObject is Sequence)
				targetSequence = (Sequence) targetObject;
			else
			{
				targetSequence = new Array();
				targetSequence.add(targetObject);
			}
			
			Integer colorForQueries = new Integer(color);
			// Look through all configurations.  For those into which it makes sense to propagate this
			// change (i.e., those who are allowed to), do so.  However, works slightly differently
			// for configurations in the configuration table.
			Enumeration enumerator = configurationsMap.elements();
			while (enumerator.hasMoreElements())
			{
				DesignConfiguration currentConfig = (DesignConfiguration) enumerator.nextElement();
				int currentLocks = currentConfig.getCurrentLocks();
				if ((currentLocks & 1024) != 1024)
				{
					ForwardIterator iter = targetSequence.start();
					while (!iter.atEnd())
					{
						Object target = iter.nextElement();
						Integer previousColor = currentConfig.getColor(target);
						undoValueHolder.add(new Pair(currentConfig, new Pair(target, previousColor)));
						currentConfig.setColorProperties(target,
														 colorForQueries, null, null, null, null);
					}
				} 
			}
			
			return new DesignConfigurationContext.ColorRestorer(this, undoValueHolder, colorForQueries);
		}

		/// <summary>
		/// Removes every per-configuration record of the item that is being deleted and keeps each
		/// removed value in its own list, so that DeleteRestorer can put back exactly what existed.
		/// Parameters are handled on their own; any other item goes through every check below.
		/// </summary>
		public virtual Restorer onDelete(Object item)
		{
			Array suppressedList = new Array();
			Array visibilityList = new Array();
			Array flexibilityList = new Array();
			Array colorList = new Array();
			Array inclusionSectionList = new Array();
			Array inclusionList = new Array();
			Array dependencyList = new Array();
			Array recorderList = new Array();
			Array activeCurrentStateList = new Array();
			Array currentSectionViewList = new Array();
			Array explodedViewList = new Array();

			// For deleting a design state, its index is useful in the state recorder, so precalculate it here
			int deletedItemIndex = (item is IDesignState) ? owner.findStateIndex((DesignState) item) : -1;

			bool isParameter = item is IParameter;
			// The cached values of every configuration may refer to this parameter, so the whole
			// cache is dropped and not only the entries for this parameter.
			if (isParameter)
				cachedParameterValues.clear();
			
			resetConfigurationsSyncFlag();

			// Have to go through all configurations
			Enumeration enumerator = configurationsMap.elements();
			
			while (enumerator.hasMoreElements())
			{
				DesignConfiguration currentConfig = (DesignConfiguration) enumerator.nextElement();
				if (isParameter)
				{
					if (currentConfig.isParameterOverriden((IParameter) item))
					{
						Object expression = currentConfig.getParameterExpression((IParameter) item);
						currentConfig.removeParameterOverride((IParameter) item);
						dependencyList.add(new Pair(currentConfig, expression));
					}
				}
				else
				{
					// We need to diff this configuration's changerecorder if it isn't the active
					// configuration
					if((item is IDesignState) && 
						(currentConfig is IDesignPartConfiguration))
					{
						DesignPartConfiguration configuration = (DesignPartConfiguration) currentConfig;
						bool currentSuppressFlag = currentConfig.isObjectSuppressed(item);
						// The active configuration has no recorded differences to remove; only the
						// other part configurations keep a change recorder in step with the state
						// list.
						if (configuration != activeConfiguration)
						{
							DesignPartConfiguration.DesignChangeRecorder recorder = configuration.getDesignChangeRecorder();
							DesignState currentState = configuration.getCurrentState();
							// If the deleted state was this configuration's current state, move
							// its current state back: to null when the recorder reports a topology
							// state at that index, otherwise to the previous state. The
							// configuration is listed so that undo can restore the current state.
							if (currentState == item)
							{
								activeCurrentStateList.add(configuration);
								bool previousStateIsTopologyState = recorder.designStateHasTopologyState(deletedItemIndex);
								if (previousStateIsTopologyState)
								{
									configuration.setCurrentState(null);
								}
								else
								{
									DesignState previousState = (DesignState) currentState.getPrevious();
									configuration.setCurrentState(previousState);
								}
							}
							// The recorder entry is removed after the checks above, because
							// designStateHasTopologyState reads the entry at the same index.
							recorder.removeDesignState(deletedItemIndex);
							recorderList.add(new Pair(configuration, new Boolean(currentSuppressFlag)));
						}
					}
					
					// Suppression and hiding are cleared rather than left behind, and each
					// configuration is recorded so undo can set them again.
					if (currentConfig.isObjectSuppressed(item))
					{
						currentConfig.setSuppression(item, false);
						suppressedList.add(currentConfig);
					}
					if (currentConfig.isObjectHidden(item))
					{
						currentConfig.setVisibility(item, true);
						visibilityList.add(currentConfig);
					}
					if (item is DesignInclusion)
					{
						// Casts without a type check, so this assumes that every configuration
						// holding an inclusion is an assembly configuration.
						DesignAssemblyConfiguration assemblyConfiguration = (DesignAssemblyConfiguration) currentConfig;
						bool inclusionIsFlexible = assemblyConfiguration.isInclusionFlexible((DesignInclusion) item);
						if (inclusionIsFlexible)
						{
							assemblyConfiguration.setInclusionFlexibility((DesignInclusion) item, false);
							flexibilityList.add(assemblyConfiguration);
						}
					}
					
					bool colorIsOverriden     = currentConfig.isColorOverriden(item);
					bool edgeColorIsOverriden = currentConfig.isEdgeColorOverriden(item);
					bool reflectivityIsOverriden = currentConfig.isReflectivityOverriden(item);
					bool colorPropertyBitsAreSet = currentConfig.areColorPropertyBitsSet(item);
					// The colour overrides are saved only if at least one is set. Colours that are
					// not overridden are stored as null, and the bits are always saved, so the
					// restorer can rebuild the flags.
					if (colorIsOverriden || edgeColorIsOverriden || reflectivityIsOverriden || colorPropertyBitsAreSet)
					{
						Integer overriddenColor     = colorIsOverriden     ? currentConfig.getColor(item)          : null;
						Integer overriddenEdgeColor = edgeColorIsOverriden ? currentConfig.getEdgeColor(item)      : null;
						Integer overriddenReflVal   = reflectivityIsOverriden ? currentConfig.getReflectivity(item) : null;
						Integer overriddenBits      = currentConfig.getColorPropertyBits(item);
						
						currentConfig.removeColorProperties(item);
						
						colorList.add(new Pair(currentConfig,
											   new Pair(new Pair(overriddenColor, overriddenEdgeColor),
														new Pair(overriddenReflVal, overriddenBits))));
					}
					
					if ((item is IDesignInclusion) && currentConfig.isInclusionOverriden((IDesignInclusion) item))
					{
						Object previousOverrideVal = currentConfig.getInclusionOverrideConfigData((IDesignInclusion) item);
						currentConfig.removeInclusionOverride((IDesignInclusion) item);
						inclusionSectionList.add(new Pair(currentConfig, previousOverrideVal));
					}
					
					// Deleting a pattern mating also clears the inclusion overrides of every
					// inclusion it generated, together with the values needed to put them back.
					if (item is IPatternMating)
					{
						PatternMating pMating = (PatternMating ) item;
						Sequence inclusionElements = pMating.getInclusions();
						ForwardIterator eIter = inclusionElements.start();
						while (eIter.hasMoreElements())
						{
							IDesignInclusion element = (IDesignInclusion) eIter.get();
							if (currentConfig.isInclusionOverriden(element))
							{
								Object overrideVal = currentConfig.getInclusionOverrideConfigData(element);
								currentConfig.removeInclusionOverride(element);
								inclusionList.add(new Pair(currentConfig, new Pair(element, overrideVal)));
							}
							eIter.advance();
						}
					}
					// Compared with Equals, so the item is on the left and a null current section
					// view does not throw.
					if (item.Equals(currentConfig.getCurrentSectionView()))
					{
						currentConfig.setCurrentSectionView(null, true);
						currentSectionViewList.add(currentConfig);
					}

					if (item == currentConfig.getAssemblyExplodedView())
					{
						((DesignAssemblyConfiguration) currentConfig).setAssemblyExplodedView(null);
						explodedViewList.add(currentConfig);
					}
				}
			}
			
			return new DesignConfigurationContext.DeleteRestorer (this, isParameter, dependencyList, item, recorderList, deletedItemIndex, activeCurrentStateList, suppressedList, visibilityList, flexibilityList, colorList, inclusionSectionList, inclusionList, currentSectionViewList, explodedViewList);
		}

		/// <summary>
		/// Brings the inclusion's configuration choice into every configuration. Configurations
		/// with lock bit 32 follow the inclusion default unless they have their own override.
		/// Overrides that end up pointing at the new id, or that belong to configurations without
		/// the lock, are dropped.
		/// </summary>
		public virtual Restorer onInclusionConfigurationChanging(DesignInclusion targetInclusion,
																 Integer newConfigID)
		{
			Array selectionHolder = new Array();
	
			resetConfigurationsSyncFlag();
			
			// Have to go through all configurations, setting new configuration where available
			Enumeration enumerator = configurationsMap.elements();
			while (enumerator.hasMoreElements())
			{
				DesignConfiguration currentConfig = (DesignConfiguration) enumerator.nextElement();
				int locks = currentConfig.getCurrentLocks();
			
				// if this configuration is in the configuration table 
				//      AND
				// it does not already have its own settings for the inclusion configuration
				// THEN unconditionally set it to what it is in the active configuration
				if ((locks & 32) == 32)
				{
					// This config has always followed the active configuration
					if (!currentConfig.isInclusionOverriden(targetInclusion)) 
					{
						// Set this configuration to current configuration name available
						Integer defaultName         = targetInclusion.getDefaultDesignConfigurationId();
						string defaultConfig        = targetInclusion.getDefaultDesignConfigurationName();
						Integer defaultAvailability = targetInclusion.getDefaultDesignConfigurationAvailability();
						currentConfig.setInclusionConfiguration(targetInclusion, defaultName, defaultConfig, defaultAvailability);
						// for saved previous config data we put the new id in the first position
						object previousConfigData = new Pair( newConfigID, null);
						selectionHolder.add(new Pair(currentConfig, new Pair(previousConfigData, null)));
					}
					// whether we overrode or not, if the previous configuration has the same ID as new
					// i.e., overridden with the table id, then remove the override and let it go back to the table
					else 
					{
						Integer previousConfig = currentConfig.getInclusionConfiguration(targetInclusion);
						// previousConfig is assumed not to be null, since an override exists on
						// this branch.
						if (previousConfig.Equals(newConfigID))
						{
							// We don't save the availability type because it would be the table value
							// so when undoing just reinstate the override from the table id
							object previousOverrideConfigData = currentConfig.getInclusionOverrideConfigData(targetInclusion);
							currentConfig.removeInclusionOverride(targetInclusion);
							// Here first is null, so redo removes the override again and undo
							// brings back the stored override data.
							selectionHolder.add(new Pair(currentConfig, new Pair(null, previousOverrideConfigData)));
						}
					}
				}
				else
				if (currentConfig.isInclusionOverriden(targetInclusion))
				{
					// This is for configurations that don't ever follow the global configuration
					// We simply remove the overrides on them since they won't take on the new
					// global value
					
					// We don't save the availability type because it would be the table value
					// so when undoing just reinstate the override
					object previousOverrideConfigData = currentConfig.getInclusionOverrideConfigData(targetInclusion);
					currentConfig.removeInclusionOverride(targetInclusion);
					selectionHolder.add(new Pair(currentConfig, new Pair(null, previousOverrideConfigData)));
				}
			}

			return new DesignConfigurationContext.InclusionConfigurationRestorer(this, selectionHolder, targetInclusion);
		}

		// This method is for creating a new Design State
		public virtual Restorer onNewDesignState(DesignState state)
		{
			Array suppressedList = new Array();
			Array dirtyList = new Array();
			Array recorderList = new Array();
			// The index is read once, before any configuration changes, and the restorer reuses
			// it.
			int newStateIndex = owner.findStateIndex(state);

			resetConfigurationsSyncFlag();

			// Have to go through all configurations
			Enumeration enumerator = configurationsMap.elements();
			while (enumerator.hasMoreElements())
			{
				DesignConfiguration currentConfig = (DesignConfiguration) enumerator.nextElement();
				int currentLocks = currentConfig.getCurrentLocks();
				bool lockObjects = ((currentLocks & 1) > 0);
				bool isActiveConfig = (currentConfig == activeConfiguration);
				
				if (lockObjects)
				{
					suppressedList.add(currentConfig);
					currentConfig.setSuppression(state, true);
				}
				else if (!isActiveConfig && !currentConfig.isDirty())
				{
					// Only configurations that were clean are listed, so undo does not clear a
					// dirty flag that was already set before this change.
					currentConfig.setDirty(true);
					dirtyList.add(currentConfig);
				}
				
				// Okay - we need to have a change recorder in the configuration so that we can propagate features in that
				// configuration as virtual.
				if ((currentConfig is DesignPartConfiguration) && !isActiveConfig)
				{
					DesignPartConfiguration configuration = (DesignPartConfiguration) currentConfig;
					// if lockObjects is true, we should add the design state as suppressed in that 
					// configuration rather than virtual.
					if (lockObjects)
					{
						configuration.getDesignChangeRecorder().addDesignState(newStateIndex, true);
						recorderList.add(new Pair(configuration, new Boolean(true)));
					}
					else
					{
						configuration.getDesignChangeRecorder().addDesignState(newStateIndex, false);
						recorderList.add(new Pair(configuration, new Boolean(false)));
					}
				}
			}

			DesignConfigurationContext.NewDesignStateRestorer result = new DesignConfigurationContext.NewDesignStateRestorer (this, suppressedList, state,
																				   dirtyList, recorderList, newStateIndex);
			return result;
		}

		// This method is for creating a new Mating
		public virtual Restorer onNewMatings(Sequence matings)
		{
			Sequence matingRestorers = new Array();
			
			ForwardIterator matingsIter = matings.start();
			while (!matingsIter.atEnd())
			{
				Mating mating = (Mating) ( matingsIter.nextElement() );
				
				matingRestorers.add( onNewMating(mating) );
			}
			DesignConfigurationContext.NewMatingsRestorer restorer = new DesignConfigurationContext.NewMatingsRestorer(this, matingRestorers);
			return restorer;
		}

		/// <summary>
		/// Registers a new mating in every configuration. For a component pattern it also sets the
		/// seed's configuration on every pattern element, and suppresses elements that lie outside
		/// each configuration's own dimensions or that follow lock bit 2.
		/// </summary>
		public virtual Restorer onNewMating(Mating mating)
		{
			DesignConfigurationContext ms = this;
			Array suppressedList = new Array();
			Array virtualList    = new Array();
			Array inclusionList  = new Array();
			Array dirtyList      = new Array();
			
			resetConfigurationsSyncFlag();
			
			HashMap patternDimensionsMap = null;
			int nXMax = 0, nYMax = 0, nZMax = 0, nSuppXMax = 0;
			ComponentPatternElement[][][][] compPatternElements = null;
			
			// If this is a component pattern include all the inclusions we'll need
			ComponentPatternOperation cpo = null;
			if (mating.getOperation() is ComponentPatternOperation)
			{
				cpo = (ComponentPatternOperation) mating.getOperation();
				compPatternElements = cpo.getComponentPatternElementArray();
				Sequence activePatternDimensions = cpo.getCachedPatternDimensionsForAllConfigs();
				Sequence maxDimensions = cpo.getElementDimensions();
				// The element dimension sequence holds four counts: X, Y and Z sizes, then the
				// number of slots per cell. The four-level loop below walks exactly these bounds.
				nXMax = ((Integer) maxDimensions.at(0)).intValue();
				nYMax = ((Integer) maxDimensions.at(1)).intValue();
				nZMax = ((Integer) maxDimensions.at(2)).intValue();
				nSuppXMax = ((Integer) maxDimensions.at(3)).intValue();
				
				patternDimensionsMap = new HashMap();
				ForwardIterator iter = activePatternDimensions.start();
				while (iter.hasMoreElements())
				{
					Pair keyValuePair = (Pair) iter.get();
					Integer key = (Integer) keyValuePair.first;
					Sequence val = (Sequence) keyValuePair.second;
					// Maps a configuration id to its cached X/Y/Z pattern sizes, so each
					// configuration can be looked up in the loop below.
					patternDimensionsMap.add(key, val);
					iter.advance();
				}
			}

			// Have to go through all configurations
			Enumeration enumerator = configurationsMap.elements();
			while (enumerator.hasMoreElements())
			{
				DesignConfiguration currentConfig = (DesignConfiguration) enumerator.nextElement();
				int currentLocks = currentConfig.getCurrentLocks();
				bool lockObjects = ((currentLocks & 4) > 0);
				bool createVirtual = ((currentLocks & 2) > 0);
				bool isActiveConfig = (currentConfig == activeConfiguration);
				
				// A pattern mating is never suppressed as a whole; its elements are suppressed one
				// by one further down.
				if (lockObjects && cpo == null)
				{
					suppressedList.add(currentConfig);
					currentConfig.setSuppression(mating, true);
				}
				else if (!isActiveConfig && !currentConfig.isDirty())
				{
					currentConfig.setDirty(true);
					dirtyList.add(currentConfig);
				}
				
				if (cpo != null)
				{
					IDesignInclusion topLeftInclusion = cpo.getSeedInclusion();
					Integer idealConfigID = currentConfig.getInclusionConfiguration(topLeftInclusion);
					
					// Get the pattern dimensions we'll use to detect pattern start/end for this configuration
					Sequence activePatternDimensions = (Sequence) patternDimensionsMap.get(currentConfig.getId());
					int[] curXYZ = ms.extractDims(activePatternDimensions);
					int nCurX = curXYZ[0], nCurY = curXYZ[1], nCurZ = curXYZ[2];

					for (int nX = 0; nX < nXMax; nX++)
					{
						for (int nY = 0; nY < nYMax; nY++)
						{
							for (int nZ = 0; nZ < nZMax; nZ++)
							{
								// Suppress inclusions not represented within the current pattern, share the ID 
								// of the seed inclusion for those that are
								for (int nSq = 0; nSq < nSuppXMax; nSq++)
								{
									ComponentPatternElement cpElement = compPatternElements[nX][nY][nZ][nSq];
									// Cells in the element array may be empty, and an element may
									// have no inclusion; both are skipped.
									if (cpElement != null)
									{
										IDesignInclusion cpInclusion = cpElement.getInclusion();
										if (cpInclusion != null)
										{
											currentConfig.setInclusionConfiguration((DesignInclusion) cpInclusion, idealConfigID);
											inclusionList.add(new Pair(currentConfig, new Pair(cpInclusion, idealConfigID)));
											// If this pattern element lies outside of the dimensions active for 
											// the current configuration, set it to be suppressed
											if (nX >= nCurX || nY >= nCurY || nZ >= nCurZ)
											{
												currentConfig.setSuppression((DesignInclusion) cpInclusion, true);
												virtualList.add(new Pair(currentConfig, cpInclusion));
											}
											else
											{
												// If this inclusion is to be the same across configurations, force
												// it to be suppressed in all but the active configuration.
												if (createVirtual)
												{
													currentConfig.setSuppression(cpInclusion, true);
													virtualList.add(new Pair(currentConfig, cpInclusion));
												}
											}
										}
									}
								} // end for(nSq)
							} // end for(nZ)
						} // end for(nY)
					} // end for(nX)
				} // end if (cpo != null)
			} // end while configurationsMap
			
			DesignConfigurationContext.NewMatingRestorer restorer = new DesignConfigurationContext.NewMatingRestorer (this, suppressedList, mating,
			                                                                         dirtyList, virtualList, inclusionList );
			return restorer;
		}
		
		/// <summary>
		/// Turns a sequence of up to three sizes into an X/Y/Z array, using 1 for missing or null
		/// entries, so [4] gives {4,1,1}. More than three entries would overflow the array.
		/// </summary>
		private int[] extractDims(Sequence dimensions)
		{
			int[] extractedDims = new int[3];
			extractedDims[0] = 1;
			extractedDims[1] = 1;
			extractedDims[2] = 1;
			if (dimensions != null)
			{
				int dimIndex = 0;
				ForwardIterator iter = dimensions.start();
				while (iter.hasMoreElements())
				{
					int dimVal = ((Integer) iter.get()).intValue();
					extractedDims[dimIndex] = dimVal;
					dimIndex++;
					iter.advance();
				}
			}
			return extractedDims;
		}
		
		/// <summary>
		/// Changes pattern elements after the pattern dimensions are edited, by comparing each
		/// configuration's old and new X/Y/Z sizes. No restorer is returned.
		/// </summary>
		public virtual void onModifyPatternMating(Mating mating, Sequence oldPatternDimensions)
		{
			// The mating's operation must be a ComponentPatternOperation; the cast throws
			// otherwise.
			ComponentPatternOperation cpo = (ComponentPatternOperation) mating.getOperation();
			
			// Configurations will not be in table for these operations unless they treat this mating as virtual... 
			// So we don't have to filter for configs in the table or not
			Sequence activePatternDimensions = cpo.getCachedPatternDimensionsForAllConfigs();
			Sequence maxDimensions = cpo.getElementDimensions();
			int nXMax = ((Integer) maxDimensions.at(0)).intValue();
			int nYMax = ((Integer) maxDimensions.at(1)).intValue();
			int nZMax = ((Integer) maxDimensions.at(2)).intValue();
			int nSuppXMax = ((Integer) maxDimensions.at(3)).intValue();

			// Collect pattern dimension maps before and after the pattern change				
			HashMap oldPatternDimensionsMap = new HashMap();
			ForwardIterator iter = oldPatternDimensions.start();
			while (iter.hasMoreElements())
			{
				Pair keyValuePair = (Pair) iter.get();
				Integer key = (Integer) keyValuePair.first;
				Sequence val = (Sequence) keyValuePair.second;
				oldPatternDimensionsMap.add(key, val);
				iter.advance();
			}
			HashMap activePatternDimensionsMap = new HashMap();
			iter = activePatternDimensions.start();
			while (iter.hasMoreElements())
			{
				Pair keyValuePair = (Pair) iter.get();
				Integer key = (Integer) keyValuePair.first;
				Sequence val = (Sequence) keyValuePair.second;
				activePatternDimensionsMap.add(key, val);
				iter.advance();
			}
			
			// Get the inclusion elements after the pattern change
			ComponentPatternElement[][][][] compPatternElements = cpo.getComponentPatternElementArray();
			
			// Have to go through all configurations
			Enumeration enumerator = configurationsMap.elements();
			while (enumerator.hasMoreElements())
			{
				DesignConfiguration currentConfig = (DesignConfiguration) enumerator.nextElement();
				int currentLocks = currentConfig.getCurrentLocks();
				// Here lock bit 2 is tested, while onNewMating tests bit 4 for mating suppression
				// and bit 2 for virtual elements.
				bool lockObjects = ((currentLocks & 2) > 0);
				IDesignInclusion topLeftInclusion = cpo.getSeedInclusion();
				Integer configID = currentConfig.getInclusionConfiguration(topLeftInclusion);
				
				// Get the pattern dimensions we'll use to detect pattern start/end for this configuration
				Sequence oldPatternDimensions2 = (Sequence) oldPatternDimensionsMap.get(currentConfig.getId());
				int[] oldXYZ = extractDims(oldPatternDimensions2);
				int nOldX = oldXYZ[0], nOldY = oldXYZ[1], nOldZ = oldXYZ[2];
				
				Sequence curPatternDimensions = (Sequence) activePatternDimensionsMap.get(currentConfig.getId());
				int[] curXYZ = extractDims(curPatternDimensions);
				int nCurX = curXYZ[0], nCurY = curXYZ[1], nCurZ = curXYZ[2];

				// Suppress or Unsuppress, and set config ids onthe individual pattern elements per config
				for (int nX = 0; nX < nXMax; nX++)
				{
					for (int nY = 0; nY < nYMax; nY++)
					{
						for (int nZ = 0; nZ < nZMax; nZ++)
						{
							for (int nSq = 0; nSq < nSuppXMax; nSq++)
							{
								ComponentPatternElement cpElement = compPatternElements[nX][nY][nZ][nSq];
								if (cpElement != null)
								{
									IDesignInclusion cpInclusion = cpElement.getInclusion();
									if (cpInclusion != null)
									{
										// This pattern element is beyond the new dimensions, so suppress it 
										if (nX >= nCurX || nY >= nCurY || nZ >= nCurZ)
										{
											currentConfig.setSuppression((DesignInclusion) cpInclusion, true);
										}
										// This pattern element is within the new dimensions while the previous 
										// arrangement extended beyond the new dimension, so unsuppress it 
										else if (nX >= nOldX || nY >= nOldY || nZ >= nOldZ)
										{
											currentConfig.setInclusionConfiguration((DesignInclusion) cpInclusion, configID);
											// if this pattern will be the same in all configs, set all but the active 
											// configuration to be suppressed
											if (lockObjects)
											{
												currentConfig.setSuppression(cpInclusion, true);
											}
											else
											{
												currentConfig.setSuppression(cpInclusion, false);
											}
										}
									} // end if (cpInclusion != null)
								} // end if (cpElement != null)
								
							} // end for(nSq)
						} // end for(nZ)
					} // end for(nY)
				} // end for(nX)
			} // end while configurationsMap
			
			// end onModifyPatternMating()
		}
		
		/// <summary>
		/// Passes a change in a state's parameter to the change recorder of every part
		/// configuration other than the active one, unless that configuration has lock bit 8 set.
		/// It creates no restorer: the caller undoes it by calling again with the status set to
		/// UNDO_PARAMETER_CHANGES.
		/// </summary>
		public virtual void onModifyDesignStateParameter(DesignState state)
		{
			// noop if we are ignorign dependencies
			if (parameterChangeStatus == IGNORE_PARAMETER_CHANGES)
				return;
			
			resetConfigurationsSyncFlag();
			int stateIndex = owner.findStateIndex(state);
			
			// Have to go through all configurations
			Enumeration enumerator = configurationsMap.elements();
			while (enumerator.hasMoreElements())
			{
				DesignConfiguration currentConfig = (DesignConfiguration) enumerator.nextElement();
				
				// change in state parameter only affects dirtiness of part configurations.
				if (currentConfig is DesignPartConfiguration && currentConfig != activeConfiguration)
				{
					int currentLocks = currentConfig.getCurrentLocks();
					bool isInModelSyncMode = ((currentLocks & 8) > 0);
					if (!isInModelSyncMode)
					{
						DesignPartConfiguration partConfiguration = (DesignPartConfiguration) currentConfig;
						if (parameterChangeStatus == DO_PARAMETER_CHANGES)
							partConfiguration.getDesignChangeRecorder().modifyDesignStateParameter(stateIndex);
						else
							partConfiguration.getDesignChangeRecorder().undoModifyDesignStateParameter(stateIndex);
					}
				}
			}
		}
		
		/// <summary>
		/// Marks the state as modified in every part configuration's recorder except the active
		/// one. The restorer calls undoModifyDesignState on the same configurations.
		/// </summary>
		public virtual Restorer onModifyDesignState(DesignState state)
		{
			Array recorderList = new Array();
			
			int stateIndex = owner.findStateIndex(state);

			resetConfigurationsSyncFlag();

			// Have to go through all configurations
			Enumeration enumerator = configurationsMap.elements();
			while (enumerator.hasMoreElements())
			{
				DesignConfiguration currentConfig = (DesignConfiguration) enumerator.nextElement();
				bool isActiveConfig = (currentConfig == activeConfiguration);
				if (currentConfig is DesignPartConfiguration && !isActiveConfig)
				{
					DesignPartConfiguration configuration = (DesignPartConfiguration) currentConfig;
					configuration.getDesignChangeRecorder().modifyDesignState(stateIndex);
					recorderList.add(configuration);
				}
			}
			return new DesignConfigurationContext.ModifyDesignStateRestorer(this, recorderList, stateIndex);
		}

		/// <summary>
		/// Casts every configuration to an assembly configuration, so this may only be called on
		/// assembly contexts. Configurations with lock bit 4 are skipped.
		/// </summary>
		public virtual Restorer onModifyInclusionFlexibility(Sequence inclusionList, bool isFlexible)
		{
			Array inclusionRestorers = new Array();

			// Have to go through all configurations
			Enumeration enumerator = configurationsMap.elements();
			while (enumerator.hasMoreElements())
			{
				DesignAssemblyConfiguration currentConfig = (DesignAssemblyConfiguration) enumerator.nextElement();
				
				int currentLocks = currentConfig.getCurrentLocks();
				bool lockFlexibilityToTable = ((currentLocks & 4) > 0);

				// since the configuration table entry doesn't have these properties, there is no change
				if (!lockFlexibilityToTable)
				{
					ForwardIterator iter = inclusionList.start();
					while (iter.hasMoreElements())
					{
						DesignInclusion inclusion = (DesignInclusion) iter.get();
						// Only the inclusions whose flexibility actually changes are recorded, so
						// undo can flip them by negating isFlexible.
						if (isFlexible != currentConfig.isInclusionFlexible(inclusion))
						{
							currentConfig.setInclusionFlexibility(inclusion, isFlexible);
							inclusionRestorers.add(new Pair(currentConfig, inclusion));
						}
						iter.advance();
					}
				}
			}
			
			return new DesignConfigurationContext.InclusionFlexibilityRestorer(this, inclusionRestorers, isFlexible);
		}

		/// <summary>
		/// Remaps the state positions in the recorder of every part configuration other than the
		/// active one. No restorer is returned.
		/// </summary>
		public virtual void onMoveDesignState(Sequence stateIndexMap)
		{
			resetConfigurationsSyncFlag();

			// Have to go through all configurations
			Enumeration enumerator = configurationsMap.elements();
			while (enumerator.hasMoreElements())
			{
				DesignConfiguration currentConfig = (DesignConfiguration) enumerator.nextElement();
				bool isActiveConfig = (currentConfig == activeConfiguration);
				
				if (currentConfig is DesignPartConfiguration && !isActiveConfig)
				{
					DesignPartConfiguration configuration = (DesignPartConfiguration) currentConfig;
					configuration.getDesignChangeRecorder().moveDesignState(stateIndexMap);
				}
			}
		}

		/// <summary>
		/// Where lock bit 2 is set, the new inclusion is suppressed and nothing else is done for
		/// that configuration. Otherwise its members are hidden under lock bit 64, and every
		/// configuration other than the active one that is still clean is flagged dirty.
		/// </summary>
		public virtual Restorer onNewDesignInclusion(DesignInclusion inclusion)
		{
			Array suppressedList = new Array();
			Array hiddenList = new Array();
			Array dirtyList = new Array();
			
			// Have to go through all configurations
			Enumeration enumerator = configurationsMap.elements();
			while (enumerator.hasMoreElements())
			{
				DesignConfiguration currentConfig = (DesignConfiguration) enumerator.nextElement();
				int currentLocks = currentConfig.getCurrentLocks();
				
				// for new inclusions, suppress the inclusion in configurations where it is inactive
				if ((currentLocks & 2) == 2)
				{
					suppressedList.add(currentConfig);
					currentConfig.setSuppression(inclusion, true);
					continue;
				}
				// should new inclusions see exposed geometry be hidden in these parts
				if ((currentLocks & 64) == 64)
				{
					hiddenList.add(currentConfig);
					ForwardIterator iter = inclusion.getMembers().start();
					while (!iter.atEnd())
					{
						currentConfig.setVisibility((IVisibleServer) iter.nextElement(), false);
					}
				}
				
				if (currentConfig != activeConfiguration && !currentConfig.isDirty())
				{
					currentConfig.setDirty(true);
					dirtyList.add(currentConfig);
				}
			}
			
			DesignConfigurationContext.NewDesignInclusionRestorer result = new DesignConfigurationContext.NewDesignInclusionRestorer(this, suppressedList, inclusion,
																				  hiddenList, dirtyList);
			return result;
		}

		/// <summary>
		/// Splits the configurations into those locked to the table with bit 8 and those that are
		/// independent. If any configuration is locked, independent ones store the new value as
		/// their own override; if none are, their overrides are removed so they follow the new
		/// value.
		/// </summary>
		public virtual Restorer onParameterChanging(IParameter parameter, object newValue)
		{
			Array expressionList = new Array();
			Array dirtyList = new Array();
			bool lockToTable = false;
			Sequence independentConfigurations = new Array();

			resetConfigurationsSyncFlag();

			// Have to go through all configurations and sort between ones that follow
			// the active expression and those that need to store their own value.
			Enumeration enumerator = configurationsMap.elements();
			while (enumerator.hasMoreElements())
			{
				DesignConfiguration currentConfig = (DesignConfiguration) enumerator.nextElement();
				int currentLocks = currentConfig.getCurrentLocks();
				
				if ((currentLocks & 8) == 8)
				{
					if (!currentConfig.isParameterOverriden(parameter))
					{
						// The current expression is written back as an explicit override, so the
						// table-locked configuration keeps its old value after the parameter
						// changes.
						Object value = currentConfig.getParameterExpression(parameter);
						currentConfig.setParameterExpression(parameter, value);
						expressionList.add(new Pair(currentConfig, new Pair(null, value)));
					}
					lockToTable = true;
				}
				else
				{
					independentConfigurations.add(currentConfig);
				}
			}
			
			ForwardIterator iter = independentConfigurations.start();
			while( iter.hasMoreElements())
			{
				DesignConfiguration currentConfig = (DesignConfiguration) iter.nextElement();
				if (currentConfig.isParameterOverriden(parameter))
				{
					Object previousValue = currentConfig.getParameterExpression(parameter);
					if (!lockToTable)
					{
						// New value is not in the configuration table, so remove the overridden values
						currentConfig.removeParameterOverride(parameter);
						expressionList.add(new Pair(currentConfig, new Pair(previousValue, null)));
					}
					else
					{
						// New value is in the config table, so store it here, overriding its local val
						Object newVal;
						// A string expression is stored as a pair of the expression and a null
						// value, which is the shape activateParametersForConfiguration expects for
						// a pair.
						if (newValue is String)
						{
							newVal = new Pair((String) newValue, null);
						}
						else
						{
							newVal = newValue;
						}
						currentConfig.setParameterExpression(parameter, newVal);
						expressionList.add(new Pair(currentConfig, new Pair(previousValue, newVal)));
					}
				}
				else if (lockToTable)
				{
					// Only values locked to table change remote config ... Add local override
					Object newVal;
					if (newValue is String)
					{
						newVal = new Pair((String) newValue, null);
					}
					else
					{
						newVal = newValue;
					}
					
					currentConfig.setParameterExpression(parameter, newVal);
					expressionList.add(new Pair(currentConfig, new Pair(null, newVal)));
				}
				
				// Flag the config dirty in all cases
				if (currentConfig != activeConfiguration && !currentConfig.isDirty())
				{
					currentConfig.setDirty(true);
					dirtyList.add(currentConfig);
				}
			}

			// All cached values may now be stale, so the whole cache is dropped.
			cachedParameterValues.clear();
			return new DesignConfigurationContext.ParameterRestorer(this, expressionList, parameter, dirtyList);
		}

		/// <summary>
		/// Passes changed standard design properties to each configuration. A property counts as
		/// changed when it is new, or when its value differs from the workspace's current one.
		/// Configurations with lock bit 16 keep the old value as an override, and the others follow
		/// the same rules as in onParameterChanging.
		/// </summary>
		public virtual void onPropertiesChanging(Profile properties)
		{
			Profile properties2 = (Profile) properties.getValue("standardDesignProperties");
			
			if (properties2 == null)
			{
				return;
			}

			// Flatten the passed-in properties 
			Sequence theseProperties = properties2.getFlattenedProfile();
			// Flatten the original properties (not those in the target)
			Profile originalProperties = (Profile) ((DesignWorkspace)owner.getOwner()).getProperty("standardDesignProperties");
			Sequence originalPropertiesFlat = null;
			if (originalProperties != null)
			{
				originalPropertiesFlat = originalProperties.getFlattenedProfile();
			}
			else
			{
				originalPropertiesFlat = new Array();
			}
			
			// make a mapping of the base name 
			HashMap originalPropertiesMap = new HashMap();
			ForwardIterator iter = originalPropertiesFlat.start();
			while (iter.hasMoreElements())
			{
				NameValuePair currentPair = (NameValuePair) iter.get();
				originalPropertiesMap.add(currentPair.getName(), currentPair.getValue());
				iter.advance();
			}
			
			// make a list of the part name-value pairs.
			Sequence changedPropertiesList = new Array();
			iter = theseProperties.start();
			// Have to rebuild the changes here in the initial configuration
			while (iter.hasMoreElements())
			{
				NameValuePair currentPair = (NameValuePair) iter.get();
				string theName = currentPair.getName();
				Object theOrigValue = originalPropertiesMap.get(theName);
				
				// If this is a new property, add it.  If it has changed in value, add it.
				if (theOrigValue == null )
				{
					changedPropertiesList.add(currentPair);
				}
				else
				{
					if (!theOrigValue.Equals(currentPair.getValue()))
					{
						changedPropertiesList.add(currentPair);
					}
				}
				iter.advance();
			}
			
			// if no change detected in the properties, do nothing
			if (changedPropertiesList.size() == 0)
			{
				return;
			}
			
			// This variable determines whether properties are locked to table or not
			bool propertiesLockedOverride = false;
			// Have to go through all configurations
			Enumeration enumerator = configurationsMap.elements();
			while (enumerator.hasMoreElements())
			{
				DesignConfiguration currentConfig = (DesignConfiguration) enumerator.nextElement();
				int currentLocks = currentConfig.getCurrentLocks();
				
				// This configuration right now wants its properties from table
				if ((currentLocks & 16) == 16)
				{
					propertiesLockedOverride = true;
					break;
				}
				else
				{
					continue;
				}
			}
			
			// Within this loop, we know whether we're overriding properties or not
			iter = changedPropertiesList.start();
			while(iter.hasMoreElements())
			{
				NameValuePair currentProperty = (NameValuePair) iter.get();
				string name = currentProperty.getName();
				Object propVal = currentProperty.getValue();
				Enumeration enumerator2 = configurationsMap.elements();
				while (enumerator2.hasMoreElements())
				{
					DesignConfiguration currentConfig = (DesignConfiguration) enumerator2.nextElement();
					int currentLocks = currentConfig.getCurrentLocks();
					
					if ((currentLocks & 16) == 16)
					{
						// NOTE: Changed properties that are locked to table still save overridden properties
						if (!currentConfig.isPropertyOverriden(name))
						{
							Object origValue = originalPropertiesMap.get(name);
							if (origValue == null)
								currentConfig.setPropertyValue(name, "");
							else
								currentConfig.setPropertyValue(name, origValue);
						}
					}
					else
					{
						// This configuration is free to change its properties
						if (currentConfig.isPropertyOverriden(name))
						{
							// This is where it might have an issue  (Actually.... maybe not???, because if we are
							// not overriding these properties, they are overriden from this config, so this is fine)
							if (!propertiesLockedOverride)
							{
								currentConfig.removePropertyOverride(name);
							}
							else
							{
								currentConfig.setPropertyValue(name, propVal);
							}
						}
						else
						{
							// If we are overriding, then we add them to the table.  Otherwise we ignore
							// because it is fine for them to be remaining at the original value
							if (propertiesLockedOverride)
								currentConfig.setPropertyValue(name, propVal);
						}
					}
				}
				iter.advance();
			}
		}
		
		/// <summary>
		/// Same as onColorChanging, but for reflectivity in the third slot of setColorProperties.
		/// </summary>
		public virtual Restorer onReflectivityChanging(Object targetObject, int reflectivity)
		{
			Array undoValueHolder = new Array();
			
			Sequence targetSequence = null;
			if (targetObject is Sequence)
				targetSequence = (Sequence) targetObject;
			else
			{
				targetSequence = new Array();
				targetSequence.add(targetObject);
			}

			Integer reflectivityForQueries = new Integer(reflectivity);
			
			// Look through all configurations.  For those into which it makes sense to propagate this
			// change (i.e., those who are allowed to), do so.  However, works slightly differently
			// for configurations in the configuration table.
			Enumeration enumerator = configurationsMap.elements();
			while (enumerator.hasMoreElements())
			{
				DesignConfiguration currentConfig = (DesignConfiguration) enumerator.nextElement();
				int currentLocks = currentConfig.getCurrentLocks();
				if ((currentLocks & 1024) != 1024)
				{
					ForwardIterator iter = targetSequence.start();
					while (!iter.atEnd())
					{
						Object target = iter.nextElement();
						Integer previousReflectivity = currentConfig.getReflectivity(target);
						undoValueHolder.add(new Pair(currentConfig, new Pair(target, previousReflectivity)));
						currentConfig.setColorProperties(target,
														 null, null, reflectivityForQueries, null, null);
					}
				} 
			}
			
			return new DesignConfigurationContext.ReflectivityRestorer(this, undoValueHolder, reflectivityForQueries);
		}

		/// <summary>
		/// Records the previous hide-feature-colours bit as a Boolean, which is never null, so the
		/// restorer always sets the bit and never removes an override.
		/// </summary>
		public virtual Restorer onHideFeatureColorsChanging(Object targetObject, bool targetHideFeatureColors)
		{
			Array undoValueHolder = new Array();
			
			Sequence targetSequence = null;
			if (targetObject is Sequence)
				targetSequence = (Sequence) targetObject;
			else
			{
				targetSequence = new Array();
				targetSequence.add(targetObject);
			}

			Boolean hideFeatureColors = new Boolean(targetHideFeatureColors);
			
			// Look through all configurations.  For those into which it makes sense to propagate this
			// change (i.e., those who are allowed to), do so.  However, works slightly differently
			// for configurations in the configuration table.
			Enumeration enumerator = configurationsMap.elements();
			while (enumerator.hasMoreElements())
			{
				DesignConfiguration currentConfig = (DesignConfiguration) enumerator.nextElement();
				int currentLocks = currentConfig.getCurrentLocks();
				if ((currentLocks & 1024) != 1024)
				{
					ForwardIterator iter = targetSequence.start();
					while (!iter.atEnd())
					{
						Object target = iter.nextElement();
						Boolean previousCachedValue = new Boolean(currentConfig.isHideFeatureColorsBitSet(target));
						undoValueHolder.add(new Pair(currentConfig, new Pair(target, previousCachedValue)));
						currentConfig.setColorProperties(target,
														 null, null, null, hideFeatureColors, null);
					}
				} 
			}
			
			return new DesignConfigurationContext.HideFeatureColorsRestorer(this, undoValueHolder, hideFeatureColors);
		}

		/// <summary>
		/// Saves the use-part-colour bit together with the colour, edge colour and reflectivity,
		/// because the restorer writes all four back on both undo and redo.
		/// </summary>
		public virtual Restorer onUsePartColorChanging(Object targetObject, bool targetUsePartColor)
		{
			Array undoValueHolder = new Array();
			
			Sequence targetSequence = null;
			if (targetObject is Sequence)
				targetSequence = (Sequence) targetObject;
			else
			{
				targetSequence = new Array();
				targetSequence.add(targetObject);
			}

			Boolean usePartColor = new Boolean(targetUsePartColor);
			
			// Look through all configurations.  For those into which it makes sense to propagate this
			// change (i.e., those who are allowed to), do so.  However, works slightly differently
			// for configurations in the configuration table.
			Enumeration enumerator = configurationsMap.elements();
			while (enumerator.hasMoreElements())
			{
				DesignConfiguration currentConfig = (DesignConfiguration) enumerator.nextElement();
				int currentLocks = currentConfig.getCurrentLocks();
				if ((currentLocks & 1024) != 1024)
				{
					ForwardIterator iter = targetSequence.start();
					while (!iter.atEnd())
					{
						Object target = iter.nextElement();
						Boolean previousUsePartColorVal = new Boolean(currentConfig.isUsePartColorBitSet(target));
						Integer prevColor = currentConfig.getColor(target);
						Integer prevEdgeColor = currentConfig.getEdgeColor(target);
						Integer prevReflectivity = currentConfig.getReflectivity(target);
						Array cachedColors = new Array(new Object[] {previousUsePartColorVal, prevColor, prevEdgeColor, prevReflectivity});
						undoValueHolder.add(new Pair(currentConfig, new Pair(target, cachedColors)));
						currentConfig.setColorProperties(target,
														 null, null, null, null, usePartColor);
					}
				} 
			}
			
			return new DesignConfigurationContext.UsePartColorRestorer(this, undoValueHolder, usePartColor);
		}

		/// <summary>
		/// Sets face colour, edge colour, reflectivity and use-part-colour on features in one step.
		/// Targets must be Integer keys, since getFeatureColor casts them. The owner must be a
		/// DesignPart, so the feature colour table can be rebuilt for each configuration that
		/// changed.
		/// </summary>
		public virtual Restorer onFeatureColorChanging(Object targetObject,
													  Boolean newUsePartColor,
													  Integer newFaceColor,
													  Integer newEdgeColor,
													  Integer newReflectivity)
		{
			Array selectionHolder = new Array();
			
			Sequence targetSequence = null;
			if (targetObject is Sequence)
				targetSequence = (Sequence) targetObject;
			else
			{
				targetSequence = new Array();
				targetSequence.add(targetObject);
			}

			// Look through all configurations.  For those into which it makes sense to propagate this
			// change (i.e., those who are allowed to), do so.  However, works slightly differently
			// for configurations in the configuration table.
			Enumeration enumerator = configurationsMap.elements();
			while (enumerator.hasMoreElements())
			{
				DesignConfiguration currentConfig = (DesignConfiguration) enumerator.nextElement();
				int currentLocks = currentConfig.getCurrentLocks();
				if ((currentLocks & 1024) != 1024)
				{
					ForwardIterator iter = targetSequence.start();
					while (!iter.atEnd())
					{
						Object target = iter.nextElement();
			
						// First store the current color settings for purposes of undo
						Boolean  previousUsePartColor    = null;
						Integer previousColor            = null;
						Integer previousEdgeColor        = null;
						Integer previousReflectivity     = null;
						Array previousColors = currentConfig.getFeatureColor((Integer) target);
						if (previousColors != null)
						{
							previousColor        = (Integer) previousColors.at(0);
							previousEdgeColor    = (Integer) previousColors.at(1);
							previousReflectivity = (Integer) previousColors.at(2);
							previousUsePartColor = (Boolean) previousColors.at(3);
						}
						// A feature with no stored colours saves false for use-part-colour, so the
						// restorer never reads a null Boolean.
						if (previousUsePartColor == null)
						{
							previousUsePartColor = new Boolean(false);
						}
						
						Array previousMetaData = new Array(new Object[] {previousUsePartColor,
							                                             previousColor,
							                                             previousEdgeColor,
							                                             previousReflectivity});
				
						selectionHolder.add(new Pair(currentConfig, new Pair(target, previousMetaData)));
						
						currentConfig.setColorProperties(target,
														 newFaceColor, newEdgeColor, newReflectivity, null, newUsePartColor);
					}
					// update the cached color data for this configuration
					((DesignPart) owner).updateFeatureColorTable(currentConfig.getId());
				}
			}
			
			Restorer result2 = new DesignConfigurationContext.FeatureColorRestorer( this, selectionHolder, newUsePartColor, newFaceColor,
																  newEdgeColor, newReflectivity);
			return result2;
		}

		// This method is called to remove design slaves that no longer exist from the configurations
		public virtual void onRemoveDesignSlaves(Sequence slavesToBeRemoved)
		{
			Enumeration enumerator = configurationsMap.elements();
			while (enumerator.hasMoreElements())
			{
				DesignConfiguration currentConfig = (DesignConfiguration) enumerator.nextElement();
				currentConfig.removeSlaveInformation(slavesToBeRemoved);
			}
		}

		/// <summary>
		/// Records each configuration's previous view only when it changes. Configurations with
		/// lock bit 2048 keep their own view.
		/// </summary>
		public virtual Restorer onSectionViewChanging(DesignSectionView newSectionView)
		{
			Array selectionHolder = new Array();

			// Have to go through all configurations
			Enumeration enumerator = configurationsMap.elements();
			while (enumerator.hasMoreElements())
			{
				DesignConfiguration currentConfig = (DesignConfiguration) enumerator.nextElement();
				int currentLocks = currentConfig.getCurrentLocks();
				
				// only set the current configuration if we are not locking to table
				if ((currentLocks & 2048) == 0)
				{
					DesignSectionView localSectionView = currentConfig.getCurrentSectionView();
					if (localSectionView != newSectionView)
					{
						currentConfig.setCurrentSectionView(newSectionView);
						selectionHolder.add(new Pair(currentConfig, localSectionView));
					}
				}
			}
			return new DesignConfigurationContext.SectionViewRestorer(this, selectionHolder, newSectionView);
		}

		/// <summary>
		/// Must run before the part is changed, so no configuration keeps a stale in-sync flag.
		/// Contexts whose owner is not a part are skipped.
		/// </summary>
		public virtual void onSetCurrentState()
		{
			DesignConfigurationContext pp = this;
			// if this config is in a non-part then this is not necessary
			// this needs to be run before any changes are made to a part, because
			// setting the current state on the active configuration causes all configurations
			// to think they are out of sync with the active config
			if (owner is DesignPart)
				pp.resetConfigurationsSyncFlag();
		}

		// This method is for changing the suppression state of an object
		public virtual Restorer onSuppressionStateChanging(Object @object, bool suppress)
		{
			DesignConfigurationContext v = this;
			Array selectionList = new Array();
			Array dirtyList = new Array();
			Array suppressionList = new Array(); // list of suppressed design states (for topos)
			// this must be called to make sure state is figured out before changes are made to the assembly or part being affected
			v.resetConfigurationsSyncFlag();
			
			// Have to go through all configurations
			Enumeration enumerator = configurationsMap.elements();
			while (enumerator.hasMoreElements())
			{
				DesignConfiguration currentConfig = (DesignConfiguration) enumerator.nextElement();
				int currentLocks = currentConfig.getCurrentLocks();
				bool lockObject = true;
				int stateIndex = -1;
				// There are different locks for design states than for designops and matings
				// but the only thing that matters is if this is a design state changing its suppression
				if (@object is IDesignState)
				{
					lockObject = ((currentLocks & 1) > 0);
					if (!lockObject)
					{
						// The state index is needed only for part recorders, and is read only for
						// unlocked configurations.
						stateIndex = owner.findStateIndex((DesignState) @object);
					}
				}
				else if (@object is IMating)
				{
					lockObject = ((currentLocks & 4) > 0);
				}
				else
				{
					lockObject = ((currentLocks & 2) > 0);
				}
				if (!lockObject)
				{
					// if we're changing the suppression state, store the old value
					// for undo purposes
					bool oldSuppressValue = currentConfig.isObjectSuppressed(@object);
					if (oldSuppressValue != suppress)
					{
						// store values for all configurations
						selectionList.add(new Pair(currentConfig, new Boolean(oldSuppressValue)));
						// store for topology configurations if index is different than just what is in the
						// active design, because defaults are propagated automatically by the recorder.
						if (stateIndex != -1 && currentConfig != activeConfiguration && currentConfig is DesignPartConfiguration)
						{
							DesignPartConfiguration partConfiguration = (DesignPartConfiguration) currentConfig;
							partConfiguration.getDesignChangeRecorder().suppressDesignState(stateIndex);
							suppressionList.add(new Pair(partConfiguration, new Integer(stateIndex)));
						}

						// set the suppression value
						currentConfig.setSuppression(@object, suppress);
						
						// flag the configuration dirty if needed
						if (currentConfig != activeConfiguration && !currentConfig.isDirty())
						{
							currentConfig.setDirty(true);
							dirtyList.add(currentConfig);
						}
					}
				}
			}
			
			DesignConfigurationContext.SuppressionRestorer result = new DesignConfigurationContext.SuppressionRestorer (this, selectionList, @object, suppressionList,
																				   dirtyList);
			return result;
		}

		// This method handles transform changes in the configurations (used in subassemblies)
		// NOTE - Since virtual representations are actively managed by a different replacement mechanism,
		// we don't need to propagate changes to active configurations here
		public virtual void onTransformChanging(Object transformedObject, TransformXYZ newTransform)
		{
			// While a configuration is being activated, transform changes come from that
			// activation and are not propagated back.
			if (activatingConfiguration)
				return;
			
			// Have to go through all configurations
			Enumeration enumerator = configurationsMap.elements();
			while (enumerator.hasMoreElements())
			{
				DesignConfiguration currentConfig = (DesignConfiguration) enumerator.nextElement();
				
				// for the active configuration it will take care of its transform separately
				if (currentConfig.isActive())
					continue;
				
				int currentLocks = currentConfig.getCurrentLocks();
				// only lock to model if it is a replacement configuration
				if ((currentLocks & 4) != 4)
				{
					// set the configuration's transform
					DesignAssemblyConfiguration assemblyConfiguration = (DesignAssemblyConfiguration) currentConfig;
					assemblyConfiguration.setObjectTransform(transformedObject, newTransform);
				}
			}
		}

		// This method just handles storing remote state information, the actual visibility takes place in the
		// corresponding subcontexts (ConfigurationContext or AssemblyContext) where this rule applies.
		public virtual Restorer onVisibilityChanging(Object @object, bool visibility, int relavantLock)
		{
			Array selectionList = new Array();
			Sequence objectList = null;
			if (@object is Sequence)
				objectList = (Sequence) @object;
			else
			{
				objectList = new Array();
				objectList.add(@object);
			}
			
			// Have to go through all configurations
			Enumeration enumerator = configurationsMap.elements();
			while (enumerator.hasMoreElements())
			{
				DesignConfiguration currentConfig = (DesignConfiguration) enumerator.nextElement();
				int currentLocks = currentConfig.getCurrentLocks();
				bool lockedToTable = ((currentLocks & relavantLock) > 0);
				
				// Remember for each object whether it was visible or not
				if (!lockedToTable)
				{
					ForwardIterator iter = objectList.start();
					while (!iter.atEnd())
					{
						Object currentObject = iter.nextElement();
						bool previousVisibility = !currentConfig.isObjectHidden(currentObject);
						if (visibility != previousVisibility)
						{
							selectionList.add(new Pair(currentConfig, new Pair(currentObject, new Boolean(previousVisibility))));
							// Set the visibility for this configuration
							currentConfig.setVisibility(currentObject, visibility);
						}
					}
				}
			}
			return new DesignConfigurationContext.VisibilityRestorer(this, selectionList);
		}
		
		// This allows a special case strategy for figuring out what an object looks like (like when using sheet metal libraries)
		// However, there are configuration-specific feature color tables considered first in calculating visibility.  The return value
		// of null means that the strategy is no better defined.
		public virtual DesignConfiguration.DesignSlaveInfoBag getInfoBagForSlave(Integer configID,
																				  DesignSlave targetSlave)
		{
			DesignConfiguration currentConfig = (DesignConfiguration) configurationsMap.get(configID);
			if (currentConfig == null)
				return null;
			
			return currentConfig.getInfoBagForSlave(targetSlave);
		}
		
		// This method is for removing a configuration with the given name
		public virtual Restorer removeConfiguration(DesignConfiguration configuration)
		{
			if (configuration == activeConfiguration)
				return null;
			
			configurationsMap.remove(configuration.getId());
			bool isInConfigTable =  (unlockedConfigurations.get(configuration) != null);
			if (isInConfigTable)
			{
				unlockedConfigurations.remove(configuration);
			}
			
			// Clean up parameter cache information
			cachedParameterValues.remove(configuration.getId());
			
			DesignConfigurationContext.RemoveConfigurationRestorer removeRestorer = new DesignConfigurationContext.RemoveConfigurationRestorer(this, configuration, isInConfigTable);
			return removeRestorer;
		}

		// This method goes through all configurations and resets their sync flag with the
		// active configuration.
		private void resetConfigurationsSyncFlag()
		{
			Enumeration enumerator = configurationsMap.elements();
			while (enumerator.hasMoreElements())
			{
				DesignConfiguration currentConfig = (DesignConfiguration) enumerator.nextElement();
				currentConfig.resetInSyncWithActiveConfig();
			}
		}

		/// <summary>
		/// Returns false when the configuration is already active or is not the instance stored
		/// under its id. The active field is set first so that nested calls see the new
		/// configuration. If nothing was active before, nothing else is done.
		/// </summary>
		public virtual bool setActiveConfiguration(DesignConfiguration configuration)
		{
			DesignConfigurationContext s = this;
			if (configuration == activeConfiguration)
				return false;

			DesignConfiguration oldConfiguration = activeConfiguration;
			// First set the active configuration so that we can avoid recursing as we set other stuff
			if ((DesignConfiguration) configurationsMap.get(configuration.getId()) == configuration)
			{
				activeConfiguration = configuration;
			}
			else
				return false;
			
			if (oldConfiguration == null)       // We don't have to swap anything out
				return true;
			
			// We have to store the parameters in the configuration that we are saving...
			oldConfiguration.setCurrentState(owner.getCurrentStateLocal());
			
			// it is important to have the following call after the setting of the new active config
			// because some things will get set back to their previous overridden states if we call after
			// the other stuff below.  We should sync the parts again when setting the current state
			// now causes us to have to reset the sync'd values...
			if (owner is DesignPart)
				s.resetConfigurationsSyncFlag();
			
			
			IDesignWorkspace iterWorkspace = owner.getOwner();
			// Set the properties for this workspace.  This also merges part properties stored
			// in the configuration with the base properties.
			Profile properties = configuration.getStandardDesignProperties();
			if (properties != null)
                iterWorkspace.setProperty("standardDesignProperties", properties);
			
			// Have to restore the parameters that were overriden in the new configuration
			activateParametersForConfiguration(configuration.getId(), null);
			ForwardIterator paramsIter = owner.getParameters().start();
			while (!paramsIter.atEnd())
			{
				Parameter parameter = (Parameter) paramsIter.nextElement();
				IParameterOwner iterparamOwner = parameter.getOwner();
				if (iterparamOwner != null && !(iterparamOwner is TopologyOperation))
				{
					parameter.updateOwner();
				}
				else if (iterparamOwner != null)
				{
					parameter.setOwnerUpdateRequired(new Boolean(false));
				}
			}

			// We must make sure that items hidden in this configuration are displayed
			ForwardIterator iterDisplays = oldConfiguration.getHiddenItems().start();
			while(iterDisplays.hasMoreElements())
			{
				Object item = iterDisplays.get();
				if (item is IVisibleServer)
					((IVisibleServer) item).setVisible(true);
				iterDisplays.advance();
			}
			
			ForwardIterator iterHides = configuration.getHiddenItems().start();
			while(iterHides.hasMoreElements())
			{
				Object item = iterHides.get();
				if (item is IVisibleServer)
					((IVisibleServer) item).setVisible(false);
				iterHides.advance();
			}
			// Load the state for the new active config
			configuration.restoreStateInformation();
			configuration.restoreSlaveInformation();
			return true;
		}

		public virtual void setActivatingConfiguration(bool targetVal)
		{
			activatingConfiguration = targetVal;
		}

		// This method is used to set the global configuration setting according to the active config
		public virtual void setGlobalControlSetting(int globalSetting, Sequence unlockedConfigs)
		{
			globalControlSetting = globalSetting;
			
			this.unlockedConfigurations.clear();
			
			// Take the values from the unlock configurations
			if (globalSetting == 2)
			{
				ForwardIterator iter = unlockedConfigs.start();
				while (!iter.atEnd())
				{
					unlockedConfigurations.add(iter.nextElement());
				}
			}
		}

		// Returns, for every configuration, a pair of the configuration id and the values of the
		// given parameters in that configuration.  The active configuration comes last.
		public virtual Sequence getParameterValuesForAllConfigurations(Sequence targetParams)
		{
			if (activeConfiguration == null)
				return null;

			Sequence allValues = new Array();
			Sequence savedOwnerUpdateValues = null;
			Enumeration enumerator = configurationsMap.elements();
			while (enumerator.hasMoreElements())
			{
				DesignConfiguration currentConfig = (DesignConfiguration) enumerator.nextElement();
				if (currentConfig == activeConfiguration)
					continue;

				Pair configValues = null;
				// Use the cached values if every requested parameter is cached
				HashMap cachedValues = (HashMap) cachedParameterValues.get(currentConfig.getId());
				bool allCached = true;
				if (cachedValues != null)
				{
					Sequence values = new Array();
					ForwardIterator iter = targetParams.start();
					while (iter.hasMoreElements())
					{
						Parameter parameter = (Parameter) iter.get();
						Object value = cachedValues.get(parameter);
						// A null cached value counts as a cache miss, so a parameter whose real
						// value is null is always read live.
						if (value == null)
						{
							allCached = false;
							break;
						}
						values.add(value);
						iter.advance();
					}
					if (allCached)
						configValues = new Pair(currentConfig.getId(), values);
				}

				// Otherwise activate the configuration's parameters and read them
				if (configValues == null)
				{
					if (savedOwnerUpdateValues == null)
						savedOwnerUpdateValues = activateParametersForConfiguration(currentConfig.getId(), null);
					else
						activateParametersForConfiguration(currentConfig.getId(), null);

					Sequence values = new Array();
					ForwardIterator iter = targetParams.start();
					while (iter.hasMoreElements())
					{
						Parameter parameter = (Parameter) iter.get();
						values.add(parameter.getValue());
						iter.advance();
					}
					configValues = new Pair(currentConfig.getId(), values);
				}
				allValues.add(configValues);
			}

			// Go back to the parameters of the active configuration
			Pair activeValues = new Pair(activeConfiguration.getId(), null);
			if (savedOwnerUpdateValues != null)
				activateParametersForConfiguration(activeConfiguration.getId(), savedOwnerUpdateValues);
			Sequence activeParamValues = new Array();
			ForwardIterator activeIter = targetParams.start();
			while (activeIter.hasMoreElements())
			{
				Parameter parameter = (Parameter) activeIter.get();
				activeParamValues.add(parameter.getValue());
				activeIter.advance();
			}
			activeValues.second = activeParamValues;
			allValues.add(activeValues);
			return allValues;
		}

		// Returns the values of the given parameters in the given configuration
		public virtual Sequence getParameterValuesForConfiguration(Sequence targetParams, Integer targetConfigID)
		{
			// Returns null when nothing is active or no id is given. For the active configuration
			// it reads the live values. For any other it reads the cache when complete; otherwise
			// it loads that configuration and then switches back.
			if (activeConfiguration == null || targetConfigID == null)
				return null;

			Sequence values = null;
			Sequence savedOwnerUpdateValues = null;
			if (!activeConfiguration.getId().Equals(targetConfigID))
			{
				HashMap cachedValues = (HashMap) cachedParameterValues.get(targetConfigID);
				if (cachedValues != null)
				{
					values = new Array();
					ForwardIterator iter = targetParams.start();
					while (iter.hasMoreElements())
					{
						Parameter parameter = (Parameter) iter.get();
						Object value = cachedValues.get(parameter);
						if (value == null)
						{
							values.clear();
							values = null;
							break;
						}
						values.add(value);
						iter.advance();
					}
				}
				if (values == null)
					savedOwnerUpdateValues = activateParametersForConfiguration(targetConfigID, null);
			}

			if (values == null)
			{
				values = new Array();
				ForwardIterator iter = targetParams.start();
				while (iter.hasMoreElements())
				{
					Parameter parameter = (Parameter) iter.get();
					values.add(parameter.getValue());
					iter.advance();
				}
			}

			// Go back to the parameters of the active configuration
			if (savedOwnerUpdateValues != null)
				activateParametersForConfiguration(activeConfiguration.getId(), savedOwnerUpdateValues);
			return values;
		}

		// Loads the parameter expressions of the given configuration into the design's parameters and
		// returns their previous owner-update flags.  If flags are passed in, they are restored afterwards.
		public virtual Sequence activateParametersForConfiguration(Integer configurationId, Sequence ownerUpdateRequiredValues)
		{
			DesignConfiguration configuration = getConfiguration(configurationId);
			if (configuration == null)
				return null;

			Sequence previousOwnerUpdateValues = new Array();
			Sequence parameters = owner.getParameters();
			ForwardIterator iter = parameters.start();
			while (!iter.atEnd())
			{
				Parameter parameter = (Parameter) iter.nextElement();
				previousOwnerUpdateValues.add(parameter.getOwnerUpdateRequired());
				Object expression = configuration.getParameterExpression(parameter);
				if (expression is Pair)
				{
					parameter.setValue(((Pair) expression).first);
					parameter.setUserExpression((String) ((Pair) expression).second);
				}
				else
				{
					parameter.setValue(expression);
					parameter.setUserExpression(null);
				}
			}
			// All parameters are evaluated before the cache is filled, so the cached values are
			// the evaluated ones and not the raw expressions.
			owner.getParameterTable().evaluateAll(false);

			if (ownerUpdateRequiredValues != null)
			{
				ForwardIterator paramIter = parameters.start();
				ForwardIterator valueIter = ownerUpdateRequiredValues.start();
				while (paramIter.hasMoreElements())
				{
					Parameter parameter = (Parameter) paramIter.get();
					Boolean ownerUpdateRequired = (Boolean) valueIter.get();
					parameter.setOwnerUpdateRequired(ownerUpdateRequired);
					paramIter.advance();
					valueIter.advance();
				}
			}

			// Cache the parameter values of this configuration
			HashMap parameterValues = new HashMap();
			ForwardIterator cacheIter = parameters.start();
			while (cacheIter.hasMoreElements())
			{
				Parameter parameter = (Parameter) cacheIter.get();
				parameterValues.add(parameter, parameter.getValue());
				cacheIter.advance();
			}
			cachedParameterValues.put(configurationId, parameterValues);
			return previousOwnerUpdateValues;
		}

		/// <summary>
		/// Adds without checking whether the id is already present.
		/// </summary>
		public virtual void addConfiguration(Integer configurationId, DesignConfiguration configuration)
		{
			configurationsMap.add(configurationId, configuration);
		}
		
		/**
		   Convenience method for subclasses to use
		 */
		public virtual HashSet getUnlockedConfigurationsSubset()
		{
			HashSet unlockedConfigs;
			if (globalControlSetting == 2)
			{
				unlockedConfigs = unlockedConfigurations;
			}
			else
			{
				unlockedConfigs = new HashSet();
			}
			return unlockedConfigs;
		}

		public virtual void debugDump()
		{
			Console.WriteLine("   DesignConfigurationContext.debugDump()");
			Console.WriteLine("   --------------------------------------");
			
			if (activeConfiguration == null)
			{
				Console.WriteLine("      activeConfiguration == null ");
			}
			else
			{
				Console.WriteLine("      activeConfiguration.getName() = " + activeConfiguration.getName());
			}
			
			Console.WriteLine("      configurationsMap.size () = " + configurationsMap.size());
			Enumeration enumerator = configurationsMap.elements();
			while (enumerator.hasMoreElements())
			{
				DesignConfiguration configuration = (DesignConfiguration) enumerator.nextElement();
				
				configuration.debugDump();
			}
		}
		
		/// <summary>
		/// Takes DO_PARAMETER_CHANGES, UNDO_PARAMETER_CHANGES or IGNORE_PARAMETER_CHANGES.
		/// </summary>
		public virtual void setParameterChangeStatus(int value)
		{
			parameterChangeStatus = value;
		}
	}
}
