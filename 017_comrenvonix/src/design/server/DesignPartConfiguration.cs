using System;
using com.fenvovio.jgl;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.design.ops;

namespace com.renvonix.design.server
{
	public class DesignPartConfiguration : DesignConfiguration , IDesignPartConfiguration
	{
		private DesignPart designPart;
		
		private DesignChangeRecorder designChangeRecorder;
		
		
		//-------------------------------------------------------------------------------
		// constructor
		//-------------------------------------------------------------------------------
		// package scoping, client's may not create 'new' configurations, only through the 
		// context
		public DesignPartConfiguration(string name, java.lang.Integer configurationId, DesignPart design, bool isInDesignTable, int controlSetting, int customLocks, int defaultColor)
			: this(name, configurationId, design, isInDesignTable, controlSetting, customLocks, defaultColor, null, 0)
		{
			//----------------------------------------------
		}
		
		//-------------------------------------------------------------------------------
		// constructor
		//-------------------------------------------------------------------------------
		// package scoping, client's may not create 'new' configurations, only through the 
		// context
		public DesignPartConfiguration(string name, java.lang.Integer configurationId, DesignPart design, bool isInDesignTable, int controlSetting, int customLocks, int defaultColor, IDesignConfiguration copyFromConfiguration, int inSyncWithActiveConfig)
			: base(name, configurationId, design, isInDesignTable, controlSetting, customLocks, defaultColor, copyFromConfiguration, inSyncWithActiveConfig)
		{
			designPart = design;
			
			// if we just copied from another configuration, the appearance will
			// already be set
			if (copyFromConfiguration == null)
			{
				Object prop;
				prop = getDesign().getOwner().getProperty("Face Color");
				// A workspace property that is missing or not an Integer falls back to the
				// matching workspace default.
				java.lang.Integer faceColor = (prop is java.lang.Integer)? (java.lang.Integer)prop : IEngineeringWorkspace.DEFAULT_FACE_COLOR;
				
				prop = getDesign().getOwner().getProperty("Edge Color");
				java.lang.Integer edgeColor = (prop is java.lang.Integer)? (java.lang.Integer)prop : IEngineeringWorkspace.DEFAULT_EDGE_COLOR;

				prop = getDesign().getOwner().getProperty("Face Reflectivity");
				java.lang.Integer faceReflectivity = (prop is java.lang.Integer)? (java.lang.Integer)prop : IEngineeringWorkspace.DEFAULT_FACE_REFLECTIVITY;
				
				// id and parent component is set already, set its appearance
				setColorProperties(design, faceColor, edgeColor, faceReflectivity, new java.lang.Boolean(false), new java.lang.Boolean(false));
			}	
	
			// The recorder is built last, after the part is set, because it reads the part's
			// states and this configuration's suppression.
			designChangeRecorder = new DesignChangeRecorder(this, designPart);
		}

		//-------------------------------------------------------------------------------
		// isLocked
		//-------------------------------------------------------------------------------
		public override bool isLocked()
		{
			//----------------------------------------------
			if (this.getCustomLocks() == 3225)
			{
				return true;
			}
			
			return false;
			//----------------------------------------------
		}


		//-------------------------------------------------------------------------------
		// isInSyncWithActiveConfig
		//-------------------------------------------------------------------------------
		public override bool isInSyncWithActiveConfig()
		{
			//----------------------------------------------
			if (this.isActive())
			{	
				// The active configuration is by definition in sync with itself, so its cached
				// value is forced to 1 without consulting the recorder.
				inSyncWithActiveConfig = 1;
				return true;
			}
			
			if (inSyncWithActiveConfig == 0)
			{	
				// Only the 0 value triggers a full comparison; a result of 1 or 2 is cached and
				// reused until something resets the field, so the recorder walk runs at most once
				// between resets.
				inSyncWithActiveConfig = designChangeRecorder.doesCurrentDesignStateMatchActiveConfiguration();
			}

			// Values are 0 for not yet computed, 1 for in sync and 2 for out of sync; only 1
			// counts as in sync.
			return inSyncWithActiveConfig == 1;		
			
			//----------------------------------------------
		}
			
		//-------------------------------------------------------------------------------
		// isUnlocked
		//-------------------------------------------------------------------------------
		public override bool isUnlocked()
		{
			//----------------------------------------------
			if (this.getCustomLocks() == 0)
			{
				return true;
			}
			
			return false;
			//----------------------------------------------
		}
		
		//-------------------------------------------------------------------------------
		// getDesignPart
		//-------------------------------------------------------------------------------
		public virtual DesignPart getDesignPart()
		{
			//-----------------------------------------------
			return designPart;
			//-----------------------------------------------
		}
  	
		//-------------------------------------------------------------------------------
		// getDesignChangeRecorder
		//-------------------------------------------------------------------------------
		public virtual DesignChangeRecorder getDesignChangeRecorder()
		{
			//----------------------------------------------
			return designChangeRecorder;
			//----------------------------------------------
		}

		/// <summary>
		/// Returns the state ID whose topology is still valid for this configuration, or -1 when
		/// there is none.
		/// </summary>
		public override int getValidTopologyStateForCurrentState()
		{
			int validTopologyStateID = -1;

			if (isActive())
			{
				// For the active configuration the current state itself is taken as valid
				// topology, so no recorder walk is needed.
				DesignState mostRecentState = getCurrentState();
				if (mostRecentState != null)
					validTopologyStateID = mostRecentState.getStateID();
			}
			else
			{
				DesignState mostRecentState = getCurrentState();
				if (mostRecentState != null)
				{
					// The recorder list is positional, so the current state is turned into an
					// index in the design history before it is used as the limit.
					int mostRecentStateID = mostRecentState.getDesign().findStateIndex(mostRecentState);
					validTopologyStateID = designChangeRecorder.getLastValidTopologyStateID(mostRecentStateID);
				}
			}

			return (validTopologyStateID);
		}

		//-------------------------------------------------------------------------------
		// importLayerInformation
		//-------------------------------------------------------------------------------
		public virtual void importLayerInformation(ConfigurationContext layerContext)
		{
			//----------------------------------------------
			Sequence layerConfigurations = layerContext.getConfigurations();
			ForwardIterator confIt = layerConfigurations.start();
			while (confIt.hasMoreElements())
			{
				Configuration configuration = (Configuration)confIt.get();
				
				bool layerHidden = configuration.isHidden();
				String layerName = configuration.getName();
				
				Sequence layerStates = configuration.getInhabitants();
				ForwardIterator layerIt = layerStates.start();
				while (layerIt.hasMoreElements())
				{
					Object state = layerIt.get();
					
					// Only part states are renamed or suppressed; anything else on a layer is
					// skipped.
					if (state is DesignPartState)	
					{
						DesignPartState targetState = (DesignPartState) state;
						
						// rename the states to reflect the layer assignment
						if (layerName != "Suppressed")
						{
							String stateName = targetState.getName();
							String newStateName = stateName + "[" + layerName + "]";
							targetState.setName(newStateName);
						}
						
						// Hidden layers and the suppressed layer both suppress their states; the
						// suppressed layer alone also leaves the name unchanged.
						if (layerHidden || layerName == "Suppressed")
							setSuppression(targetState, true);
					}
					
					layerIt.advance();
				}
				confIt.advance();
			}
			//----------------------------------------------
		}
		
		//-------------------------------------------------------------------------------
		// debugDump
		//-------------------------------------------------------------------------------
		public override void debugDump()
		{
			System.Console.WriteLine("   -----------------------------------");
			System.Console.WriteLine("   DesignPartConfiguration.debugDump()");
			System.Console.WriteLine("      name = " + getName());
			System.Console.WriteLine("   -----------------------------------");
			base.debugDump();
			designChangeRecorder.debugDump();
		}

		//--------------------------------------------------------------------
		/// <summary>
		/// DesignChangeRecorder - an ordered list of change operations on the 
		/// associated Part (since last regeneration) is created by walking 
		/// the Part's Design History.  If this change list can be applied to 
		/// the System BRep of a configuration that is not the most recently 
		/// applied configutaion, then it is 'In Sync' with the most recently
		/// applied configuration.
		/// The Configuration has topologyStates that are run through to build
		/// the System BRep.  
		/// The Topology States are 'stamped' with modificationIDs to handle
		/// timing issues for some operations.
		/// The modificationIDs must be copied (and possibly adjusted) when 
		/// the Topology State is copied to other configurations.
		/// They are not persisted as they're only used while alibred is 
		/// running, and should start out at 0 each time alibred starts.
		/// </summary>
		//-------------------------------------------------------------------------------
		public class DesignChangeRecorder
		{
			// the DesignPartConfiguration whose active design state configuration
			// are having their topology recorded
			private DesignPartConfiguration configuration;

			// a DList of DesignStateChangeRecorders, one for each non-deleted DesignState
			// of the DesignPart to which this DesignChangeRecorder's DesignPartConfiguration belongs
			private DList designStateChangeRecorders;
			
			// this is an Array of DesignStateChangeRecorders
			// not needed for the actual DesignChangeRecorder but may be needed when used
			// with a transaction to undo and redo changes
			private com.fenvovio.jgl.Array deletedChangeRecorders;
			
			// a DList of java.lang.Integers, holding DesignStateIDs of only those
			// DesignStates that have a corresponding topologyState in this
			// DesignPartConfiguration's topologyTable 
			private DList orderedTopologyStateIDs;
			
			//  True if the current state is applied to the configuration
			// The current state can either be applied or not applied.
			// If not applied, then the feature shows red and has a symbol next to it
			// Also, if not applied, then no topology report is applied to the 
			// configuration that results when this DesignPart is placed in an assembly
			// After right clicking on a 'not applied' feature, the context menu shows
			// an 'apply' option
			private bool currentStateIsApplied;
						
			//--------------------------------------------------------------------
			/// <summary>
			/// Constructor
			/// </summary>
			//--------------------------------------------------------------------
			public DesignChangeRecorder(DesignPartConfiguration configuration, DesignPart designPart)
			{
				this.configuration = configuration;
				designStateChangeRecorders = new DList();
				deletedChangeRecorders = new com.fenvovio.jgl.Array();
				orderedTopologyStateIDs = new DList();
				
				// by default the current states is applied
				currentStateIsApplied = true;
				
				// add a DesignStateChangeRecorder for each non-deleted design state
				Sequence designStates = designPart.getAllStates();
				ForwardIterator it = designStates.start();
				while (it.hasMoreElements())
				{
					DesignState state = (DesignState) it.get();
					DesignStateChangeRecorder r;
					// Every recorder starts with no topology state and zero modifications; only
					// synchronize records which states actually have topology.
					r = new DesignStateChangeRecorder(configuration, false, state.getStateID(), 0, configuration.isObjectSuppressed(state));
					designStateChangeRecorders.add(r);
					it.advance();
				}
			}

			//--------------------------------------------------------------------
			/// <summary>
			/// getLastValidTopologyStateID.
			/// </summary>  
			//--------------------------------------------------------------------
			public virtual int getLastValidTopologyStateID()
			{
				//----------------------------------------
				return getLastValidTopologyStateID(-1);
				//----------------------------------------
			}

			//--------------------------------------------------------------------
			/// <summary>
			/// getLastValidTopologyStateID.
			/// </summary>  
			//--------------------------------------------------------------------
			/// <param name="limitingDesignStateIndex"> 
			/// maximum limiting design state index. If this index is a negative number,
			/// there is no constraint applied.</param>  
			//--------------------------------------------------------------------
			public virtual int getLastValidTopologyStateID(int limitingDesignStateIndex)
			{
				//----------------------------------------
				int lastValidTopologyStateID = -1;
				// A negative limit means no constraint, so the walk runs until the first invalid
				// recorder or the end of the list.
				bool constraintApplied = false;

				if (limitingDesignStateIndex >= 0)
					constraintApplied = true;
				
				int designStateIndex = 0;
				ForwardIterator it = designStateChangeRecorders.start();
				while (it.hasMoreElements())
				{ 
					DesignStateChangeRecorder r = (DesignStateChangeRecorder) it.get();
					// Validity is cumulative along the history: the first invalid recorder ends
					// the search, even if later recorders are valid again.
					if (!r.isValid())
						break;
					
					// Only recorders that carry a topology state move the result, so valid states
					// without topology leave the previous ID in place.
					if (r.getHasTopologyState())
						lastValidTopologyStateID = r.getStateID();
					
					// The limiting index is checked after its own recorder is counted, so the
					// limit is inclusive. Ex: limit 2 examines indices 0, 1 and 2.
					if (constraintApplied && designStateIndex == limitingDesignStateIndex)
						break;
					
					designStateIndex++;

					it.advance();
				}
				// Stays -1 when the first recorder is invalid or no valid recorder has a topology
				// state.
				return (lastValidTopologyStateID);
				//----------------------------------------
			}

			//--------------------------------------------------------------------
			/// <summary>
			/// doesCurrentDesignStateMatchActiveConfiguration.  This method does not change
			/// any instance variables of the DesignPartConfiguration or its DesignChangeRecorder.
			/// </summary>  
			//--------------------------------------------------------------------
			public virtual int doesCurrentDesignStateMatchActiveConfiguration()
			{
				//----------------------------------------
				if (!isCurrentDesignStateValid())
				{
					// Any invalid recorder up to the current state means its geometry cannot be
					// trusted, so the answer is out of sync without comparing positions.
					return 2;
				}

				DesignState currentState = configuration.getCurrentState();

				DesignState activeState = null;
						
				activeState = ((DesignConfiguration)configuration.designPart.getActiveConfiguration()).getCurrentState();
				
				// Returns 1 for in sync and 2 for out of sync, the same codes cached by
				// isInSyncWithActiveConfig; this method itself never returns 0.
				if (currentState == activeState)
				{				
					return 1;
				}
				
				DList allStates = (DList) configuration.designPart.getAllStates();

				DListIterator activeStateIt = allStates.find(activeState); 
				
				DesignState lastTopologyState = (DesignState) activeStateIt.get();
		
				DesignState floor = null; 

				// Walks backwards from the active state towards the front of the history, skipping
				// suppressed states and states whose operation is geometry or sketch definition,
				// to find the nearest state that generates topology.
				while (lastTopologyState != allStates.front())
				{
					if (!lastTopologyState.isSuppressed())
					{
						IDesignOperation op = lastTopologyState.getOperation();

						if (!(op is DesignGeometryOperation) && !(op is DefineSketchOperation))
						{ 
							floor = lastTopologyState;
							break;
						}
					}

					activeStateIt.retreat();

					lastTopologyState = (DesignState) activeStateIt.get();
				}

				// If the walk reached the front without finding a topology-generating state, the
				// front state itself becomes the floor.
				if (floor == null)
					floor = lastTopologyState;

				int activeStateIndex = allStates.indexOf(floor);
				int currentStateIndex = allStates.indexOf(currentState);

				// Equal indices mean the current state sits exactly on the floor of the active
				// configuration, so nothing lies between them to replay.
				if (activeStateIndex == currentStateIndex)
				{				
					return 1;
				}
				
				//set direction e and such.
				bool forward = (activeStateIndex < currentStateIndex ? true : false);
				int d = (forward ? 1 : -1);
				int j;	
						
				//activeStateIndex is the index of the most recent topology-generating state.
				
				if (forward) 
					j = activeStateIndex + 1;
				else 
					j = activeStateIndex;
				
				// A start index past the end of the recorder list cannot be compared, so the
				// configuration is reported out of sync.
				if (j >= designStateChangeRecorders.size())
				{
					return 2;
				}

				for (;;) 
				{
					DesignStateChangeRecorder rec = (DesignStateChangeRecorder)designStateChangeRecorders.at(j);
					DesignState state = (DesignState)allStates.at(j);
					
					// Any unsuppressed state between the two positions whose operation is neither
					// reference geometry nor sketch definition would change the geometry, so the
					// configurations differ.
					if (!(state.getOperation() is DesignReferenceGeometry) && !(state.getOperation() is DefineSketchOperation) && !rec.isSuppressed())
					{
						return 2;
					}
					
					// Going backward the walk stops one past the current state, because the
					// current state's own geometry is already part of the current configuration.
					if (forward && j == currentStateIndex)
						return 1;
					else if (!forward && j == currentStateIndex+1)
						return 1;
						
					j += d;
				}
				//----------------------------------------
			}
			
			//--------------------------------------------------------------------
			/// <summary>
			/// isCurrentDesignStateValid
			/// - all DesignStateChangeRecorders from the first (ie config most recently 
			///   applied to the DesignPart) to the current state are valid
			/// </summary>  
			//--------------------------------------------------------------------
			public virtual bool isCurrentDesignStateValid()
			{
				//----------------------------------------
				DesignState currentState = configuration.getCurrentState();
				
				if (currentState == null)
					return (false);
				
				int currentStateIndex = configuration.designPart.findStateIndex(currentState);
				
				int designStateIndex = 0;
				ForwardIterator it = designStateChangeRecorders.start();
				while (it.hasMoreElements())
				{ 
					DesignStateChangeRecorder r = (DesignStateChangeRecorder) it.get();
					if (!r.isValid())
						return (false);
					
					// Reaching the current state's index with every recorder valid so far makes
					// the state valid; running off the end without reaching it counts as invalid.
					if (designStateIndex == currentStateIndex)
						return (true);
					
					designStateIndex++;

					it.advance();
				}
				return (false);
				//----------------------------------------
			}
			

			//--------------------------------------------------------------------
			/// <summary>
			/// getOrderedTopologyStateIDs
			/// </summary>  
			//--------------------------------------------------------------------
			public virtual DList getOrderedTopologyStateIDs()
			{
				//----------------------------------------
				return (DList)orderedTopologyStateIDs.MemberwiseClone();
				//----------------------------------------
			}
			

			//--------------------------------------------------------------------
			/// <summary>
			/// getIsCurrentStateApplied
			/// </summary>  
			//--------------------------------------------------------------------
			public virtual bool getIsCurrentStateApplied()
			{
				//----------------------------------------
				return (currentStateIsApplied);
				//----------------------------------------
			}



			//--------------------------------------------------------------------
			/// <summary>
			/// syncronize
			/// causes the recorder to sync itself with the design part
			/// </summary>  
			//-------------------------------------------------------------------------------
			/// <created> 25-Jun-2003 </created>
			//-------------------------------------------------------------------------------
			public virtual void synchronize(DesignPart designPart)
			{
				//----------------------------------------
				designStateChangeRecorders.clear();
				deletedChangeRecorders.clear();
				orderedTopologyStateIDs.clear();
				
				// by default the last state is applied
				IDesignState currState = designPart.getCurrentState();
				if (currState != null)
				{
					// If the part has no current state, the applied flag keeps its previous value.
					currentStateIsApplied = currState.isApplied();
				}
				
				// add a DesignStateChangeRecorder for each non-deleted design state
				Sequence designStates = designPart.getAllStates();
				ForwardIterator it = designStates.start();
				while (it.hasMoreElements())
				{
					DesignState state = (DesignState) it.get();
					bool hasTopologyState = ((state.getTopologyState() != null) ? true : false);

					DesignStateChangeRecorder r;					
					r = new DesignStateChangeRecorder(configuration, hasTopologyState, state.getStateID(), 0, state.isSuppressed());

					designStateChangeRecorders.add(r);
					// Topology IDs are stored in history order, so the list follows the order of
					// states that carry topology.
					if (hasTopologyState)
						orderedTopologyStateIDs.add(new java.lang.Integer(state.getStateID()));
					
					it.advance();
				}
				//----------------------------------------
			}

			//--------------------------------------------------------------------
			/// <summary>
			/// This method is only used during an import that uses modify/remove rather than
			/// create/remove as its original construction method
			/// synchronizeOnImport
			/// causes the DesignChangeRecorder to update itself whenever a single topology state
			/// is modified, such as when a tube feature is imported into a design, where initially
			/// the feature is empty, then the topology state is added to it
			/// </summary>  
			//--------------------------------------------------------------------
			/// <created> 7-May-2005 </created>
			//--------------------------------------------------------------------
			public virtual void synchronizeOnImport(int stateID)
			{
				//----------------------------------------
				IDesignState state = configuration.designPart.getStateForID(stateID);
				int stateIndex = configuration.designPart.findStateIndex((DesignState) state);
				// The state's position in the history is used as the index into the recorders, so
				// both lists must have the same order.
				DesignStateChangeRecorder r = (DesignStateChangeRecorder) designStateChangeRecorders.at(stateIndex);
				r.setHasTopologyState(true);
				// The ordered list is rebuilt in history order from the recorders that carry a
				// topology state, so the imported state joins the existing entries.
				orderedTopologyStateIDs.clear();
				ForwardIterator it = configuration.designPart.getAllStates().start();
				int i = 0;
				while (it.hasMoreElements() && i < designStateChangeRecorders.size())
				{
					DesignState s = (DesignState) it.get();
					if (((DesignStateChangeRecorder) designStateChangeRecorders.at(i)).getHasTopologyState())
						orderedTopologyStateIDs.add(new java.lang.Integer(s.getStateID()));
					i++;
					it.advance();
				}
				//----------------------------------------
			}
			
			
			//--------------------------------------------------------------------
			/// <summary>
			/// designStateHasTopologyState
			/// </summary>  
			//-------------------------------------------------------------------------------
			/// <created> 25-Jun-2003 </created>
			//-------------------------------------------------------------------------------
			public virtual bool designStateHasTopologyState(int stateIndex)
			{
				//----------------------------------------
				DesignStateChangeRecorder r = (DesignStateChangeRecorder) designStateChangeRecorders.at(stateIndex);
				return (r.getHasTopologyState());
				//----------------------------------------
				
			}
			
			//--------------------------------------------------------------------
			/// <summary>
			/// modifyDesignState
			/// </summary>  
			//-------------------------------------------------------------------------------
			/// <created> 25-Jun-2003 </created>
			//-------------------------------------------------------------------------------
			public virtual void modifyDesignState(int stateIndex)
			{
				//----------------------------------------
				DesignStateChangeRecorder r = (DesignStateChangeRecorder) designStateChangeRecorders.at(stateIndex);
				r.modify();
				//----------------------------------------
			}

			//--------------------------------------------------------------------
			/// <summary>
			/// undoModifyDesignState
			/// </summary>  
			//-------------------------------------------------------------------------------
			/// <created> 25-Jun-2003 </created>
			//-------------------------------------------------------------------------------
			public virtual void undoModifyDesignState(int stateIndex)
			{
				//----------------------------------------
				DesignStateChangeRecorder r = (DesignStateChangeRecorder) designStateChangeRecorders.at(stateIndex);
				r.undoModify();
				//----------------------------------------
			}

			//--------------------------------------------------------------------
			/// <summary>
			/// modifyDesignStateParameter
			/// </summary>  
			//-------------------------------------------------------------------------------
			/// <created> 25-Jun-2003 </created>
			//------------------------- ------------------------------------------------------
			public virtual void modifyDesignStateParameter(int stateIndex)
			{
				//----------------------------------------
				DesignStateChangeRecorder r = (DesignStateChangeRecorder) designStateChangeRecorders.at(stateIndex);
				r.modifyParam();
				//----------------------------------------
			}

			//--------------------------------------------------------------------
			/// <summary>
			/// undoModifyDesignStateParameter
			/// </summary>  
			//-------------------------------------------------------------------------------
			/// <created> 25-Jun-2003 </created>
			//-------------------------------------------------------------------------------
			public virtual void undoModifyDesignStateParameter(int stateIndex)
			{
				//----------------------------------------
				DesignStateChangeRecorder r = (DesignStateChangeRecorder) designStateChangeRecorders.at(stateIndex);
				r.undoModifyParam();
				//----------------------------------------
			}

			//--------------------------------------------------------------------
			/// <summary>
			/// moveDesignState
			/// </summary>  
			//-------------------------------------------------------------------------------
			/// <created> 25-Jun-2003 </created>
			//-------------------------------------------------------------------------------
			public virtual void moveDesignState(Sequence stateIndexMap)
			{
				//----------------------------------------
				DList tmpList = (DList)designStateChangeRecorders.MemberwiseClone();	
				designStateChangeRecorders.clear();
				int i = 0;
				bool first = true;
				ForwardIterator it = stateIndexMap.start();
				while (it.hasMoreElements())
				{
					int oldIndex = ((java.lang.Integer)it.get()).intValue();		
					// Each entry of the map gives the old position of the recorder that now
					// occupies the next slot. Ex: map 0, 2, 1 keeps slot 0, then takes old 2 and
					// old 1.
					DesignStateChangeRecorder r = (DesignStateChangeRecorder) tmpList.at(oldIndex);
					designStateChangeRecorders.add(r);
					// do not modify till there is a difference in state
					if (!first || (oldIndex != i))
					{
						first = false;
						r.modify();
					}
					i++;
					it.advance();
				}	
				//----------------------------------------
			}

			//--------------------------------------------------------------------
			/// <summary>
			/// suppressDesignState
			/// </summary>  
			//-------------------------------------------------------------------------------
			/// <created> 25-Jun-2003 </created>
			//-------------------------------------------------------------------------------
			public virtual void suppressDesignState(int stateIndex)
			{
				//----------------------------------------
				DesignStateChangeRecorder r = (DesignStateChangeRecorder) designStateChangeRecorders.at(stateIndex);
				r.modifySuppress();
				//----------------------------------------
			}

			//--------------------------------------------------------------------
			/// <summary>
			/// undoSuppressDesignState
			/// </summary>  
			//-------------------------------------------------------------------------------
			/// <created> 25-Jun-2003 </created>
			//-------------------------------------------------------------------------------
			public virtual void undoSuppressDesignState(int stateIndex)
			{
				//----------------------------------------
				DesignStateChangeRecorder r = (DesignStateChangeRecorder) designStateChangeRecorders.at(stateIndex);
				r.undoModifySuppress();
				//----------------------------------------
			}

			//--------------------------------------------------------------------
			/// <summary>
			/// addDesignState
			/// </summary>  
			//-------------------------------------------------------------------------------
			/// <created> 25-Jun-2003 </created>
			//-------------------------------------------------------------------------------
			public virtual void addDesignState(int beforeIndex, bool isSuppressed)
			{
				//----------------------------------------
				DesignStateChangeRecorder r = new DesignStateChangeRecorder(configuration, false, -2, 1, isSuppressed);
				designStateChangeRecorders.insert(beforeIndex, r);
				//----------------------------------------
			}

			//--------------------------------------------------------------------
			/// <summary>
			/// forceRegenerate
			/// Used when the topology manager has determined that the design part's
			/// resulting topology is stale - the design states have not changed, but
			/// there was a topology exception, and there is a new workpart component
			/// we should try to re-apply this configuration's topology states to.
			/// </summary>  
			//--------------------------------------------------------------------
			public virtual void forceRegenerate()
			{
				//----------------------------------------
				configuration.resetInSyncWithActiveConfig();
				// this will render the configuration out of sync, but will be ignored
				// in terms of temporary state changes, since the regeneration has
				// already been initiated as a special case
				modifyDesignState(0);
				//----------------------------------------
			}
			
			//---------------------------------------------------------------------
			/// With respect to this (presumably the active) configuration, 
			/// removing a DesignStateChangeRecorder invalidates the following
			/// DesignStateChangeRecorders on removal if...
			///
			/// NOTE: 
			/// 1) DesignStateChangeRecorders are not triggers for invalidating following DSCRs
			///    since their effects upon things like the profilestatestreams are not checked
			///    out by the topology manager
			/// 1) Create and then Delete if appropriate
			/// 2) Topology gen'ing isn't going to change (like append new state and delete)
			/// 3) Suppression Operations that revert back to their original status
			/// 2004-04-05 : Updated the 3rd case (Suppression Operations) to check
			///            : the suppression status of the recorder, since it can 
			///            : be the case that in certain instances, hasNetSuppressionStateChange
			///            : is needed.
			/// 2004-04-05 : Also, updated the 1st case as a compensatory condition, 
			///            : such that states that have had no modifications before the
			///            : delete, cannot be said to have really been deleted.  Ex:
			///              Boss(1-suppressed)->Hole of the 1, can be deleted and undone
			///              successfully, but will not be invalid unless the hole is unsuppressed.
			///              Prior to this change, changes to the hole's suppressed status would
			///              not be registered properly, this fixes the bug while retaining the
			///              previous functionality.
			//---------------------------------------------------------------------
			private bool invalidatesFollowingOnRemoval(DesignStateChangeRecorder deletedChangeRecorder)
			{
				bool netSuppressionStateChange = deletedChangeRecorder.hasNetSuppressionStateChange();
				bool isSuppressed = deletedChangeRecorder.isSuppressed();
				
				// A recorder with ID -2 was added in this session, so removing it never disturbs
				// states that came after it.
				if (deletedChangeRecorder.getStateID() == -2)
				{
					return (false);
				}
				else if (deletedChangeRecorder.getNumModifications() < 0)
				{
					return (true);
				}
				else if (!netSuppressionStateChange && !isSuppressed)
				{
					return (true);
				}
				else if (netSuppressionStateChange && isSuppressed == true)
				{
					return (true);
				}
				return (false);
			}

			//---------------------------------------------------------------------
			/// <summary>
			/// removeDesignState
			/// </summary>  
			//---------------------------------------------------------------------
			/// <created> 25-Jun-2003 </created>
			//---------------------------------------------------------------------
			public virtual void removeDesignState(int stateIndex)
			{
				//----------------------------------------
				DesignChangeRecorder thisDCR = this;
				DesignStateChangeRecorder r;
				r = (DesignStateChangeRecorder) designStateChangeRecorders.at(stateIndex);
				
				// we add 1 to the index below in order to exclude the first (invalid) 
				// DSCR from invalidating the state under certain conditions.
				// Ex:  The first DSCR starts out with a state id and 1 mod, but no longer
				// has any valid contents as a result.
				int iidx = stateIndex + 1;
				
				// check for invalidation
				if ((iidx < designStateChangeRecorders.size()) && thisDCR.invalidatesFollowingOnRemoval(r))
				{
					for (; iidx < designStateChangeRecorders.size(); iidx++)
					{
						modifyDesignState(iidx);
					}
				}

				// Removed recorders are stacked at the front so that restoreDesignState pops the
				// most recent removal first, matching undo order.
				deletedChangeRecorders.pushFront(r);
				designStateChangeRecorders.remove(stateIndex);
				//----------------------------------------
			}

			//---------------------------------------------------------------------
			/// <summary>
			/// restoreDesignState
			/// </summary>
			//---------------------------------------------------------------------
			/// <created> 25-Jun-2003 </created>
			//---------------------------------------------------------------------
			public virtual void restoreDesignState(int beforeIndex, bool isSuppressed)
			{
				//----------------------------------------
				DesignChangeRecorder thisDCR = this;

				DesignStateChangeRecorder r = null;
				// Restore reuses the most recently removed recorder; with none on the stack the
				// restore does nothing.
				if (deletedChangeRecorders.size() > 0)
				{
					r = (DesignStateChangeRecorder) deletedChangeRecorders.popFront();
				}
				else
				{
					r = new DesignStateChangeRecorder(configuration, false, -1, -1, isSuppressed);
					// since the undo operation for the restore contains an empty 
					// DesignStateChangeRecorder, and its undo triggers invalidating the
					// above recorder, and its subsequent redo will re-invalidate
					// the valid recorders, and their subsequent undo will not revalidate
					// the invalid recorders that were only made invalid as a result of
					// --IT-- being made invalid
					return;
				}
				
				// An index at or past the end appends the recorder without undoing any
				// modifications on the states that follow it.
				if (beforeIndex >= designStateChangeRecorders.size())
				{
					designStateChangeRecorders.pushBack(r);
				}
				else
				{
					designStateChangeRecorders.insert(beforeIndex, r);
					
					// check whether the re-insertion of the removed recorder
					// invalid the following recorders
					if (thisDCR.invalidatesFollowingOnRemoval(r))
					{
						beforeIndex += 1;
						for (; beforeIndex < designStateChangeRecorders.size(); beforeIndex++)
						{
							undoModifyDesignState(beforeIndex);
						}
					}
					//----------------------------------------
				}
				//----------------------------------------
			}

			//--------------------------------------------------------------------
			/// <summary>
			/// debugDump
			/// </summary>  
			//-------------------------------------------------------------------------------
			/// <created> 25-Jun-2003 </created>
			//-------------------------------------------------------------------------------
			public virtual void debugDump()
			{
				//----------------------------------------
				System.Console.WriteLine("      =================================");
				System.Console.WriteLine("      DesignChangeRecorder.debugDump ()");
				System.Console.WriteLine("      =================================");
				System.Console.WriteLine("      orderedTopologyStateIDs.size () = " + 
					orderedTopologyStateIDs.size());
				     
				int i = 0;
				ForwardIterator it = orderedTopologyStateIDs.start();
				while (it.hasMoreElements())
				{
					int id = ((java.lang.Integer)it.get()).intValue();
					System.Console.WriteLine("         TopologyStateID[" + i + "] = " + id);
					i++;
					it.advance();
				}

				System.Console.WriteLine("      designStateChangeRecorders.size () = " + 
					designStateChangeRecorders.size());
				if (designStateChangeRecorders.size() > 0)
				{  
					System.Console.WriteLine("                       Topology                 Suppress                   Parameter");
					System.Console.WriteLine("         Index StateID  State   Modifications Modifications isSuppressed Modifications");
					System.Console.WriteLine("         ----- ------- -------- ------------- ------------- ------------ -------------");
				}
				
				i = 0;
				it = designStateChangeRecorders.start();
				while (it.hasMoreElements())
				{ 
					DesignStateChangeRecorder r = (DesignStateChangeRecorder) it.get();
					r.debugDump(i);
					i++;
					it.advance();
				}
					
				System.Console.WriteLine("      deletedChangeRecorders.size () = " + 
					deletedChangeRecorders.size());

				if (deletedChangeRecorders.size() > 0)
				{ 
					System.Console.WriteLine("                       Topology                 Suppress                   Parameter");
					System.Console.WriteLine("         Index StateID  State   Modifications Modifications isSuppressed Modifications");
					System.Console.WriteLine("         ----- ------- -------- ------------- ------------- ------------ -------------");
				}														   
				
				i = 0;
				it = deletedChangeRecorders.start();
				while (it.hasMoreElements())
				{ 
					DesignStateChangeRecorder r = (DesignStateChangeRecorder) it.get();
					r.debugDump(i);
					i++;
					it.advance();
				}

				System.Console.WriteLine("\n      this.getLastValidTopologyStateID () = " + getLastValidTopologyStateID());

				//----------------------------------------
			}
		}
		
		//-------------------------------------------------------------------------------
		/// <summary>
		/// DesignStateChangeRecorder
		/// </summary>
		//-------------------------------------------------------------------------------
		/// <created> 25-Jun-2003 </created>
		//-------------------------------------------------------------------------------
		public class DesignStateChangeRecorder
		{
			private DesignPartConfiguration configuration;
			
			// negative if no topology state, state modified more than this
			private int numModifications;
			
			// suppress and unsuppress cancel each other out - count requred since states
			// can be suppressed and unsuppressed multiple times between regenerations
			private int numSuppressModifications;
			
			// modifications to parameters
			private int numParameterModifications;
			
			// TRUE if design state has a topology state, FALSE if it has possibly 
			// been modified
			private bool hasTopologyState;
			
			// 'local' stateID in configuration table - used to undo/redo structure changes
			private int stateID;
			
			// whether this state is suppressed as of this configuration
			private bool suppressed;
			
	
			//-------------------------------------------------------------------------------
			/// <summary>
			/// DesignStateChangeRecorder
			/// </summary>
			//-------------------------------------------------------------------------------
			/// <created> 25-Jun-2003 </created>
			//-------------------------------------------------------------------------------
			public DesignStateChangeRecorder(DesignPartConfiguration configuration, bool hasTopologyState, int stateID, int numModifications, bool isSuppressed)
			{
				this.configuration = configuration;
				this.hasTopologyState = hasTopologyState;
				this.stateID = stateID;
				this.numModifications = numModifications;
				this.suppressed = isSuppressed;
				this.numSuppressModifications = 0;
				this.numParameterModifications = 0;
			}
			
			//-------------------------------------------------------------------------------
			/// <summary>
			/// isValid - package scope
			/// </summary>
			//-------------------------------------------------------------------------------
			/// <created> 25-Jun-2003 </created>
			//-------------------------------------------------------------------------------
			// package scoping
			public virtual bool isValid()
			{
				//----------------------------------------
				// any modification whether structural or suppression makes the design
				// state invalid
				if ((numModifications < 0) ||
					(numSuppressModifications < 0) ||
					(numParameterModifications < 0))
				{
					return (false);
				}
				
				// ID -1 only comes from a restore made with an empty deleted stack.
				if (stateID == -1)
				{
					// state has been created and removed
					return (false);
				}
				
				if ((stateID == -2) && (suppressed == false))
				{
					// state has been created and unsupressed
					return (false);
				}

				if ((stateID == -2) && (suppressed))
				{
					// state has been created and is suppressed
					return (false);
				}

				bool suppressChanged = hasNetSuppressionStateChange();
				bool otherModFlag = 
					((numModifications > 0 || numParameterModifications > 0) ?
						true : false);

				if (!otherModFlag && !suppressChanged)
				{
					// state is valid
					return (true);
				}
				
			    // A state that only had structural or parameter edits is still valid while it
			    // stays suppressed, since suppressed states add no geometry.
			    if (!suppressChanged && isSuppressed())
				{
					// state either has had no net changes or suppression changes only
					return (true);
				}

				return (false);
				//----------------------------------------
			}
			
			
			//-------------------------------------------------------------------------------
			/// <summary>
			/// modify
			/// </summary>
			//-------------------------------------------------------------------------------
			/// <created> 25-Jun-2003 </created>
			//-------------------------------------------------------------------------------
			public virtual void modify()
			{
				//----------------------------------------
				if (numModifications >= 0)
					numModifications++;
				//----------------------------------------
			}
			
			//-------------------------------------------------------------------------------
			/// <summary>
			/// undoModify
			/// </summary>
			//-------------------------------------------------------------------------------
			/// <created> 25-Jun-2003 </created>
			//-------------------------------------------------------------------------------
			public virtual void undoModify()
			{
				//----------------------------------------
				if (numModifications >= 0)
					numModifications += -1;
				//----------------------------------------
			}

			//-------------------------------------------------------------------------------
			/// <summary>
			/// modifyParam
			/// </summary>
			//-------------------------------------------------------------------------------
			/// <created> 25-Jun-2003 </created>
			//-------------------------------------------------------------------------------
			public virtual void modifyParam()
			{
				//----------------------------------------
				if (numParameterModifications >= 0)
					numParameterModifications++;
				//----------------------------------------
			}

			//-------------------------------------------------------------------------------
			/// <summary>
			/// undoModifyParam
			/// </summary>
			//-------------------------------------------------------------------------------
			/// <created> 25-Jun-2003 </created>
			//-------------------------------------------------------------------------------
			public virtual void undoModifyParam()
			{
				//----------------------------------------
				if (numParameterModifications >= 0)
					numParameterModifications += -1;
				//----------------------------------------
			}

			//-------------------------------------------------------------------------------
			/// <summary>
			/// modifySuppress
			/// </summary>
			//-------------------------------------------------------------------------------
			/// <created> 25-Jun-2003 </created>
			//-------------------------------------------------------------------------------
			public virtual void modifySuppress()
			{
				//----------------------------------------
				bool one = true;
				// Every suppress call flips the flag and every undo flips it back, so the flag and
				// the parity of the count move together.
				suppressed ^= one;

				if (numSuppressModifications >= 0)
					numSuppressModifications++;
				//----------------------------------------
			}

			//-------------------------------------------------------------------------------
			/// <summary>
			/// undoModifySuppress
			/// </summary>
			//-------------------------------------------------------------------------------
			/// <created> 25-Jun-2003 </created>
			//-------------------------------------------------------------------------------
			public virtual void undoModifySuppress()
			{
				//----------------------------------------
				bool one = true;
				suppressed ^= one;

				if (numSuppressModifications >= 0)
					numSuppressModifications += -1;
				//----------------------------------------
			}

			//-------------------------------------------------------------------------------
			/// <summary>
			/// isSuppressed
			/// </summary>
			//-------------------------------------------------------------------------------
			/// <created> 25-Jun-2003 </created>
			//-------------------------------------------------------------------------------
			public virtual bool isSuppressed()
			{
				//----------------------------------------
				return (suppressed);
				//----------------------------------------
			}
		
			//-------------------------------------------------------------------------------
			/// <summary>
			/// hasNetSuppressionStateChange
			/// </summary>
			//-------------------------------------------------------------------------------
			/// <created> 25-Jun-2003 </created>
			//-------------------------------------------------------------------------------
			public virtual bool hasNetSuppressionStateChange()
			{
				//----------------------------------------
				int suppressFlip = numSuppressModifications % 2;
				if (suppressFlip > 0)
				{
					return (true);
				}
				return (false);
				//----------------------------------------
			}
			
			//-------------------------------------------------------------------------------
			/// <summary>
			/// getNumModifications
			/// </summary>
			//-------------------------------------------------------------------------------
			/// <created> 25-Jun-2003 </created>
			//-------------------------------------------------------------------------------
			public virtual int getNumModifications()
			{
				//----------------------------------------
				return (numModifications);
				//----------------------------------------
			}
			
			//-------------------------------------------------------------------------------
			/// <summary>
			/// getStateID
			/// </summary>
			//-------------------------------------------------------------------------------
			/// <created> 25-Jun-2003 </created>
			//-------------------------------------------------------------------------------
			public virtual int getStateID()
			{
				//----------------------------------------
				return (stateID);
				//----------------------------------------
			}
			
			//-------------------------------------------------------------------------------
			/// <summary>
			/// getHasTopologyState
			/// </summary>
			//-------------------------------------------------------------------------------
			/// <created> 25-Jun-2003 </created>
			//-------------------------------------------------------------------------------
			public virtual bool getHasTopologyState()
			{
				//----------------------------------------
				return (hasTopologyState);
				//----------------------------------------
			}
			
			//-------------------------------------------------------------------------------
			/// <summary>
			/// setHasTopologyState
			/// </summary>  
			//-------------------------------------------------------------------------------
			/// <created> 9-May-2005 </created>
			//-------------------------------------------------------------------------------
			public virtual void setHasTopologyState(bool value)
			{
				hasTopologyState = value;
			}
			
			//-------------------------------------------------------------------------------
			/// <summary>
			/// debugDump
			/// </summary>
			//-------------------------------------------------------------------------------
			/// <created> 25-Jun-2003 </created>
			//-------------------------------------------------------------------------------
			public virtual void debugDump(int index)
			{
				//----------------------------------------
				String i = Design.padInt(index);
				String sid = Design.padInt(stateID);
				String ht = (hasTopologyState ? "Yes" : " No");
				String mod = Design.padInt(numModifications);
				String supMod = Design.padInt(numSuppressModifications);
				String sup = (suppressed ? "Yes" : " No");
				String paramMod = Design.padInt(numParameterModifications);
				
				System.Console.WriteLine("          " + i + "  " + sid + "     " + 
							ht + "        " + mod + "          " + supMod + "            " + 
							sup + "          " + paramMod);
				//----------------------------------------
			}
		}
	}
}
