/*
 * Keeps a design's feature history as an ordered list of states, with a current index that marks
 * where new states are inserted and which state regeneration applies up to. States are created
 * through newCurrentState and the newSketch methods, which take IDs from per-design counters.
 * removeState, explodeState, moveState and removeSectionView change the lists, and several of them
 * return restorer objects that undo the change. A GUID table for sketches, reference geometry and
 * surfaces is kept in step by insert, remove and restore. setActiveConfiguration swaps topology
 * contexts, chooses a current state and regenerates.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.renvonix;
using com.renvonix.drawing;
using com.renvonix.os;
using com.renvonix.repository;
using com.renvonix.database;
using com.renvonix.design.ops;
using com.renvonix.net;
using com.renvonix.design;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
using com.renvonix.design.StepPDM;
using com.renvonix.design.server.sketchXYZ;
using Array = com.fenvovio.jgl.Array;
namespace com.renvonix.design.server
{
	public abstract partial class Design : NamedDesignComponent, IDesign, IParameterOwner
	{
		/// <summary>
		/// Colour, reflectivity and edge colour getters in this class all return this value.
		/// </summary>
		public const int NOCOLOR = 0;
		public const int NO_STATE_INDEX = -1;
		/// <summary>
		/// Evaluated once per process; regenerate checks it to decide whether to pump pending
		/// window messages.
		/// </summary>
		private static readonly bool isWin9x = OSAdapter.getSingleton().isWindows9x();
		/// <summary>
		/// Maps registered remote objects to their GUIDs; findInGuidTable searches it the other
		/// way, from GUID to object.
		/// </summary>
		private HashMap guidTable;
		private com.renvonix.parametrics.server.ParameterTable parameters;
		public DesignConfigurationContext configurations;
		/// <summary>
		/// Stays null until getDeclassifiedConfigurationID fills it from the active configuration
		/// on first read.
		/// </summary>
		private java.lang.Integer declassifiedConfigurationID;
		private BlockDefinitionLibrary library;
		private DList annotations;
		private DList redlines;
		/// <summary>
		/// Top-level history in order. Child states are held by their parent state and only enter
		/// this list when explodeState promotes them.
		/// </summary>
		private DList states;
		private HashSet slaves;
		private DList sectionViews;
		/// <summary>
		/// Position in states of the current state, or -1 when there is none. New top-level states
		/// go right after it, and getCurrentStateLocal walks back from it.
		/// </summary>
		private int currentIndex;
		/// <summary>
		/// Counters handed out by post-increment. State and sketch IDs start at 1 and configuration
		/// IDs at 0, and each counter can be overwritten through its override method.
		/// </summary>
		private int stateIDCounter;
		private int sketchIDCounter;
		private int configurationIDCounter;
		private int sectionViewIDCounter;
		private com.renvonix.design.StepPDM.Product product;
		private DesignSectionView currentDesignSectionView;
		private MassProperties fileMassProperties;
		private int solidCount;

		public Design(DesignWorkspace workspace)
			: base(workspace)
		{
			guidTable = new HashMap();
			parameters = new com.renvonix.parametrics.server.ParameterTable(this);
			declassifiedConfigurationID = null;
			library = new BlockDefinitionLibrary();
			annotations = new DList();
			redlines = new DList();
			states = new DList();
			slaves = new HashSet();
			sectionViews = new DList();
			// With -1, the first insertCurrentState raises the index to 0 and inserts at the
			// front.
			currentIndex = -1;
			stateIDCounter = 1;
			sketchIDCounter = 1;
			configurationIDCounter = 0;
			sectionViewIDCounter = 1;
			solidCount = 0;
		}

		public virtual Sequence activateParametersForConfiguration(java.lang.Integer configurationId, Sequence ownerUpdateRequiredValues)
		{
			return getConfigurationContext().activateParametersForConfiguration(configurationId, ownerUpdateRequiredValues);
		}

		/// <summary>
		/// The plane is constrained first. It then gets a GUID only when one of its producer
		/// proxies targets a DesignSlave, and only if it has none yet.
		/// </summary>
		public virtual void addInterDesignConstraint(DesignAssociatedPlane plane)
		{
			if (plane != null)
			{
				plane.selfConstrain();
				if (needsAGuidTableEntry(plane))
				{
					addToGuidTable(plane);
				}
			}
		}

		public virtual void removeInterDesignConstraint(DesignAssociatedPlane plane)
		{
			if (plane != null)
			{
				plane.unConstrain();
			}
		}

		public virtual int countSectionViews()
		{
			return sectionViews.size();
		}

		public virtual IRemote findDimensionSource(IDesignDimension dimension)
		{
			// The incoming reference is narrowed through the ORB to the local dimension object, so
			// it can be compared against what operations hold. The first available state whose
			// operation includes it wins; otherwise the method returns null.
			DesignDimension targetDimension = ((DesignDimension)(Orb.getSingleton().narrow(dimension)));
			ForwardIterator iterator = states.start();
			while (iterator.hasMoreElements())
			{
				DesignState state = ((DesignState)(iterator.nextElement()));
				if (state.isAvailable() && state.getOperationLocal().includesDimension(targetDimension))
				{
					return state;
				}
			}
			return null;
		}

		public virtual Sequence getAnnotationHolders()
		{
			return getVisibleDesignInhabitants(annotations);
		}

		public virtual Sequence getAxes()
		{
			return getAxesFromStates();
		}

		public virtual Sequence getAxesAndStates()
		{
			return getAxesFromStates(true);
		}

		public virtual IDesignConfiguration getActiveConfiguration()
		{
			return getConfigurationContext().getActiveConfiguration();
		}

		public virtual IDesignConfiguration getConfiguration(java.lang.Integer configID)
		{
			return (configID == null) ? null : getConfigurationContext().getConfiguration(configID);
		}

		public virtual Sequence getConfigurations()
		{
			return getConfigurationContext().getConfigurations();
		}

		public virtual int getConfigurationCount()
		{
			return getConfigurationContext().getConfigurationCount();
		}

		public virtual IDesignConfiguration getConfigurationById(java.lang.Integer configurationID)
		{
			return getConfigurationContext().findConfigurationById(configurationID);
		}

		public virtual int getColor()
		{
			return NOCOLOR;
		}

		public virtual int getColor(java.lang.Integer configurationID)
		{
			return NOCOLOR;
		}

		public virtual int getConfigurationsControlMode()
		{
			return getConfigurationContext().getGlobalControlSetting();
		}

		public virtual int getReflectivity()
		{
			return NOCOLOR;
		}

		public virtual int getReflectivity(java.lang.Integer configurationID)
		{
			return NOCOLOR;
		}

		public virtual int getEdgeColor()
		{
			return NOCOLOR;
		}

		public virtual int getEdgeColor(java.lang.Integer configurationID)
		{
			return NOCOLOR;
		}

		public virtual bool isHidingFeatureColors(java.lang.Integer configurationID)
		{
			return false;
		}

		public virtual IDesignState getCurrentState()
		{
			return getCurrentStateLocal();
		}

		/// <summary>
		/// Lazily cached: the first call stores the active configuration's ID, and later calls
		/// return that value even if another configuration has become active since, until
		/// setDeclassifiedConfigurationID replaces it.
		/// </summary>
		public virtual java.lang.Integer getDeclassifiedConfigurationID()
		{
			if (declassifiedConfigurationID == null)
			{
				declassifiedConfigurationID = getActiveConfiguration().getId();
			}
			return declassifiedConfigurationID;
		}

		public virtual void setDeclassifiedConfigurationID(java.lang.Integer targetID)
		{
			declassifiedConfigurationID = targetID;
		}

		public virtual IBlockDefinitionLibrary getDefinitions()
		{
			return library;
		}

		public virtual Sequence getRedlineHolders()
		{
			return getVisibleDesignInhabitants(redlines);
		}

		public abstract Design copyIntoWorkspace(DesignWorkspace workspace);

		public abstract FaceOperationAssociator getFaceOperationPairs(java.lang.Class operationClassType, java.lang.Integer configId);

		public abstract void updateSectionViewBodies(DesignSectionView sectionView);

		public abstract DesignState newState(DesignOperation operation, int designStateID);

		public virtual object getHatchFigures(object sectionBodiesContainer, VectorXYZ viewDirection, PlaneXYZ projectionPlane, bool getMemberInfo)
		{
			return getWorkspace().getTopologyContext().getHatchFigures(((TopologyContainer)(sectionBodiesContainer)), viewDirection, projectionPlane, getMemberInfo);
		}

		public virtual Sequence getSectionViews()
		{
			return (Sequence)sectionViews.MemberwiseClone();
		}

		public virtual Sequence getDimensions()
		{
			// Only states that are available, applied, error-free, unsuppressed and not pending
			// contribute dimensions, in history order.
			Sequence result = new Array();
			ForwardIterator stateIterator = states.start();
			while (!stateIterator.atEnd())
			{
				DesignState state = ((DesignState)(stateIterator.nextElement()));
				if (state.isAvailable() && state.isApplied() && !state.hasErrors() && !state.isSuppressed() && !state.isPending())
				{
					Copying.copy(state.getOperation().getDimensions(), result);
				}
			}
			return result;
		}

		public virtual com.renvonix.geometry.ExtentXYZ getExtentForSketches()
		{
			return getExtentForSketches(true, true, true, true);
		}

		public virtual com.renvonix.geometry.ExtentXYZ getExtentForSketches(bool includeReferenceGeometry, bool includeDimensions, bool includeInstances, bool includeDisplayPrimitives)
		{
			// The extent starts as a zero-size box at the origin, so the result always contains
			// the origin, and it is just that point when there are no sketches.
			com.renvonix.geometry.ExtentXYZ extentXYZ = new com.renvonix.geometry.ExtentXYZ(PointXYZ.ORIGIN_XYZ, PointXYZ.ORIGIN_XYZ);
			Sequence sketches = getSketches();
			ForwardIterator iterator = sketches.start();
			while (!iterator.atEnd())
			{
				DesignSketch sketch = ((DesignSketch)(iterator.get()));
				ExtentUV extentUV = sketch.getDefinition().getExtents(includeReferenceGeometry, includeDimensions, includeInstances, includeDisplayPrimitives);
				PlaneXYZ plane = sketch.getPlane();
				// The four UV corners of the sketch box are mapped onto the sketch's plane in
				// model space, and the box around those points is merged into the running extent.
				extentXYZ = extentXYZ.add(new com.renvonix.geometry.ExtentXYZ(plane.mapUVtoXYZ(extentUV.getCorners())));
				iterator.advance();
			}
			return extentXYZ;
		}


		public virtual com.renvonix.geometry.ExtentXYZ getExtentForSketchesNoOrigin()
		{
			return getExtentForSketchesNoOrigin(true, true, true, true);
		}

		public virtual com.renvonix.geometry.ExtentXYZ getExtentForSketchesNoOrigin(bool includeReferenceGeometry, bool includeDimensions, bool includeInstances, bool includeDisplayPrimitives)
		{
			// Unlike the overload above, this one starts from null and skips sketches with empty
			// extents, so it returns null when no sketch contributes.
			com.renvonix.geometry.ExtentXYZ extentXYZ = null;
			ForwardIterator iterator = getSketches().start();
			while (!iterator.atEnd())
			{
				DesignSketch sketch = ((DesignSketch)(iterator.nextElement()));
				ExtentUV extentUV = sketch.getDefinition().getExtents(includeReferenceGeometry, includeDimensions, includeInstances, includeDisplayPrimitives);
				if (!extentUV.isEmpty())
				{
					PlaneXYZ plane = sketch.getPlane();
					if (extentXYZ == null)
					{
						extentXYZ = new com.renvonix.geometry.ExtentXYZ(plane.mapUVtoXYZ(extentUV.getCorners()));
					}
					else
					{
						extentXYZ = extentXYZ.add(new com.renvonix.geometry.ExtentXYZ(plane.mapUVtoXYZ(extentUV.getCorners())));
					}
				}
			}
			return extentXYZ;
		}
		
		public virtual Sequence getExternalCosmeticThreadStates()
		{
			Sequence result = new Array();
			Sequence allStates = getAllStates();
			// index counts positions in the full list, including unavailable states, so the scan
			// stops after the state at currentIndex. When currentIndex is -1 the break never fires
			// and every state is scanned.
			int index = 0;
			ForwardIterator iterator = allStates.start();
			while (!iterator.atEnd())
			{
				DesignState designState = ((DesignState)(iterator.nextElement()));
				DesignOperation operation = designState.getOperationLocal();
				if (operation is ExternalCosmeticThreadOperation)
				{
                    result.add(designState);
				}
				if (index == currentIndex)
				{
					break;
				}
				index++;
			}
			return result;
		}
		
		public virtual MassProperties getImportedFileMassProperties()
		{
			return fileMassProperties;
		}
		
		public virtual int getImportedFileSolidCount()
		{
			return solidCount;
		}

		public virtual java.lang.Integer getNextAvailableConfigurationId()
		{
			// Post-increment: with the counter at 0, this returns 0 and leaves the counter at 1.
			int intValue = configurationIDCounter++;
			return new java.lang.Integer(intValue);
		}

		public virtual int getConfigurationIDCounter()
		{
			return configurationIDCounter;
		}

		public virtual void overrideConfigurationIDCounter(int targetVal)
		{
			configurationIDCounter = targetVal;
		}

		public virtual int getSectionViewIDCounter()
		{
			return sectionViewIDCounter;
		}

		public virtual void overrideSectionViewIDCounter(int targetVal)
		{
			sectionViewIDCounter = targetVal;
		}

		public virtual Sequence getParameters()
		{
			return parameters.getParameters();
		}

		public virtual Sequence getPlanes()
		{
			return getPlanesFromStates();
		}

		public virtual Sequence getPlanesAndStates()
		{
			return getPlanesFromStates(true);
		}

		public virtual Sequence getPoints()
		{
			return getPointsFromStates();
		}

		public virtual Sequence getPointsAndStates()
		{
			return getPointsFromStates(true);
		}

		public virtual com.renvonix.design.StepPDM.Product getProduct()
		{
			Product result;
			// Created lazily on first request, named from the workspace's "name" property, and
			// reused after that.
			if (product == null)
			{
				System.String productName = (System.String)(getWorkspace().getProperty("name"));
				product = Product.newProduct(productName);
				result = product;
			}
			else
			{
				result = product;
			}
			return result;
		}

		public virtual Sequence getSketches()
		{
			Sequence sketches = new Array();
			// Only available states are scanned, and every sketch of each topology operation is
			// appended in history order.
			ForwardIterator iterator = getStates().start();
			while (!iterator.atEnd())
			{
				DesignState state = ((DesignState)(iterator.nextElement()));
				DesignOperation operation = state.getOperationLocal();
				if (operation is TopologyOperation)
				{
					Copying.copy(((TopologyOperation)(operation)).getSketches(), sketches);
				}
			}
			return sketches;
		}
		
		public virtual Sequence getSketchXYZs()
		{
			Sequence sketchXYZs = new Array();
			ForwardIterator iterator = getStates().start();
			while (!iterator.atEnd())
			{
				DesignState state = ((DesignState)(iterator.nextElement()));
				DesignOperation operation = state.getOperationLocal();
				if (operation is DefineSketchXYZOperation)
				{
					Copying.copy(((DefineSketchXYZOperation)(operation)).getSketchXYZs(), sketchXYZs);
				}
			}
			return sketchXYZs;
		}

		public virtual Sequence getOperations(java.lang.Class targetClassType, bool includedSuppressed, bool includedUnapplied, IDesignState priorOrEqualToDesignState)
		{
			// Matching uses isAssignableFrom, so subclasses of targetClassType count too. The scan
			// covers available states and stops after priorOrEqualToDesignState has been checked,
			// so that state's own operation can still be included. A null or unavailable limit
			// state lets the scan reach the end.
			Sequence foundFeatures = new Array();
			ForwardIterator iterator = getStates().start();
			while (!iterator.atEnd())
			{
				DesignState state = ((DesignState)(iterator.nextElement()));
				DesignOperation candidate = state.getOperationLocal();
				if (targetClassType.isAssignableFrom(com.ms.vjsharp.lang.ObjectImpl.getClass(candidate)))
				{
					if (includedSuppressed || !state.isSuppressed())
					{
						if (includedUnapplied || state.isApplied())
						{
                            foundFeatures.add(candidate);
						}
					}
				}
				if (state == priorOrEqualToDesignState)
				{
					break;
				}
			}
			return foundFeatures;
		}

		public virtual int getStateCount()
		{
			return states.size();
		}

		private int getFirstValidStateIndex()
		{
			// Scans from the end of the list backwards and returns the position of the last state
			// that is both available and has a topology state, or -1 when the list is empty or
			// none qualifies.
			DListIterator iterator = states.end();
			if (iterator.atBegin())
			{
				return -1;
			}

			// end() points past the last element, so the iterator is stepped back before each
			// read.
			do
			{
				iterator.retreat();
				DesignState state = ((DesignState)(iterator.get()));
				if (state.isAvailable() && state.getTopologyState() != null)
				{
					return findStateIndex(state);
				}
			}
			while (!iterator.atBegin());
			
			return -1;
		}

		public virtual Sequence getStates()
		{
			return getStates(false);
		}

		public virtual Sequence getStates(bool includeChildStates)
		{
			// Child states are listed right after their parent, and only available ones are taken.
			// A parent's children are still examined when the parent itself is unavailable.
			Sequence availableStates = new Array();
			ForwardIterator iterator = states.start();
			while (iterator.hasMoreElements())
			{
				DesignState candidate = ((DesignState)(iterator.nextElement()));
				if (candidate.isAvailable())
				{
                    availableStates.add(candidate);
				}
				if (includeChildStates && candidate.hasChildStates())
				{
					ForwardIterator childIterator = candidate.getAllChildStates().start();
					while (childIterator.hasMoreElements())
					{
						DesignState candidateChild = ((DesignState)(childIterator.nextElement()));
						if (candidateChild.isAvailable())
						{
                            availableStates.add(candidateChild);
						}
					}
				}
			}
			return availableStates;
		}

		public virtual bool containsState(IDesignState targetState)
		{
			return states.contains(targetState);
		}

		public virtual IDesignState getStateForID(int stateID)
		{
			return findStateForID(stateID);
		}

		public static System.String padInt(int value)
		{
			// Pads to four characters for the dump table: 7 becomes "   7" and 42 becomes "  42".
			// Values from 100 up are left unpadded, so 123 stays "123".
			System.String intString = (new java.lang.Integer(value)).ToString();
			if (value < 10)
				intString = "   " + intString;
			else if (value < 100)
				intString = "  " + intString;
			return intString;
		}
		
		public virtual void dump(bool forFutureUse)
		{
			java.lang.System.@out.println("\n" +
			                              "-------------------------------------------------------" + java.lang.System.getProperty("line.separator") +
			                              "                 Design.dump() ---> BEGIN" + java.lang.System.getProperty("line.separator") +
			                              "-------------------------------------------------------");
			
			java.lang.System.@out.println("\n" +
			                              "   this = " + ApplicationContext.getShortClassNameAndHash(this) + java.lang.System.getProperty("line.separator") +
			                              "   states.size () = " + states.size() + java.lang.System.getProperty("line.separator") +
			                              "   currentIndex   = " + this.currentIndex);

			java.lang.System.@out.println("");
			java.lang.System.@out.println("       State                              Topology                                isSolid    previous");
			java.lang.System.@out.println("Index   ID            Name        Applied State ID  Available Suppressed Errors BodyChanged SolidBody");
			java.lang.System.@out.println("----- ------- ------------------- ------- --------  --------- ---------- ------ ----------- ---------");
			
			// This local counter shadows the field; the field is read through this.currentIndex
			// below.
			int currentIndex = 0;
			ForwardIterator iterator = states.start();
			while (iterator.hasMoreElements())
			{
				DesignState state = (DesignState)(iterator.nextElement());
				int id = state.getStateID();
				System.String stateID = padInt(id);
				System.String index = padInt(currentIndex);
				
				System.String name = ((INameProducer)(state)).getName();
				
				int length = name.Length;
				// Names are fixed at 19 characters: longer names are cut, and shorter ones are
				// filled with dots. For example, "Extrude" (7 characters) gets 12 dots.
				if (length > 19)
				{
					name = name.Substring(0, (19) - (0));
				}
				else
				{
					System.String blanks = "....................";
					int extra = 19 - length;
					blanks = blanks.Substring(0, extra - 0);
					name = name + blanks;
				}
				
				System.String isApplied = !state.isApplied() ? " No" : "Yes";
				System.String isAvailable = !state.isAvailable() ? " No" : "Yes";
				System.String hasErrors = !state.hasErrors() ? " No" : "Yes";
				System.String isSuppressed = !state.isSuppressed() ? " No" : "Yes";
				
				System.String topologyID;
				if (state.getTopologyState() != null)
				{
					int tempID = state.getTopologyState().getID();
					topologyID = padInt(tempID);
				}
				else
					topologyID = "null";
				
				System.String isSolidBodyChanged = "N/A";
				System.String hasPreviousSolidBody = "...";
				if (state is DesignPartState)
				{
					DesignPartState dpState = (DesignPartState)state;
					
					if (true == dpState.getIsSolidBodyChanged())
						isSolidBodyChanged = "Yes";
					else
						isSolidBodyChanged = "...";
					
					if (dpState.hasPreviousSolidBody())
						hasPreviousSolidBody = "Yes";
				}
				
				java.lang.System.@out.println(index + "   " + stateID + "   " + name + "   " + isApplied + "     " + topologyID + "       " + isAvailable + "      " + isSuppressed + "       " + hasErrors + "       " + isSolidBodyChanged + "        " + hasPreviousSolidBody);
				
				// The marker line is printed after the row of the current state, so it shows where
				// the next new state would go.
				if (currentIndex == this.currentIndex)
					java.lang.System.@out.println("             >-------------------<");
				
				currentIndex++;
			}

			java.lang.System.@out.println("-------------------------------------------------------" + java.lang.System.getProperty("line.separator") +
			                              "                 Design.dump() ---> END " + java.lang.System.getProperty("line.separator") +
			                              "-------------------------------------------------------\n");
		}

		public virtual bool hasComponentLayerNames()
		{
			return false;
		}

		public virtual bool hasSlaves()
		{
			return slaves.size() > 0;
		}

		/// <summary>
		/// Returns true as soon as any slave shares a GUID with any master of any member's
		/// inclusion in the assembly. A null assembly gives false.
		/// </summary>
		public virtual bool hasValidSlaves(IDesignAssembly assembly)
		{
			bool result;
			if (assembly == null)
			{
				result = false;
			}
			else
			{
				ForwardIterator sIterator = slaves.start();
				while (sIterator.hasMoreElements())
				{
					DesignSlave slave = ((DesignSlave)(sIterator.nextElement()));
					ForwardIterator memberIterator = assembly.getAllMembers().start();
					while (memberIterator.hasMoreElements())
					{
						IDesignMember member = ((IDesignMember)(memberIterator.nextElement()));
						ForwardIterator mIterator = member.getInclusion().getMasters().start();
						while (mIterator.hasMoreElements())
						{
							DesignMaster master = ((DesignMaster)(mIterator.nextElement()));
							if (slave.getGuid().Equals(master.getGuid()))
							{
								result = true;
								return result;
							}
						}
					}
				}
				result = false;
			}
			return result;
		}

		public virtual void resetCachedData()
		{
		
		}
		
		public virtual com.renvonix.utils.Restorer onParameterChanging(IParameter parameter, System.Object newValue)
		{
			return configurations.onParameterChanging(parameter, newValue);
		}

		public virtual com.renvonix.utils.Restorer onParameterRemoved(IParameter parameter)
		{
			return configurations.onDelete(parameter);
		}

		public virtual void addAbstractAnnotationHolder(AnnotationHolder annotation)
		{
			annotations.add(annotation);
		}

		/// <summary>
		/// Stores the given GUID for the object without checking for an existing entry; the table
		/// is created first if the field is null.
		/// </summary>
		public virtual void addToGuidTable(IRemote remote, com.renvonix.utils.Guid inputGuid)
		{
			if (guidTable == null)
			{
				guidTable = new HashMap();
			}
			guidTable.add(remote, inputGuid);
		}

		public virtual void addAbstractAnnotationHolder(RedlineHolder holder)
		{
			redlines.add(holder);
		}

		public virtual void addSectionView(DesignSectionView sectionView)
		{
			// A view already in the list is ignored. Otherwise it is appended and the section view
			// counter is bumped, which changes the next name from getIndexedNewSectionViewName.
			if(!sectionViews.contains(sectionView))
			{
				insertSectionView(countSectionViews(), sectionView);
				sectionViewIDCounter++;
			}
		}

		public virtual void cleanUp()
		{
			// Unused slaves are gathered first and removed in a second pass, so the slave set is
			// not changed while it is being iterated.
			Sequence unusedSlaves = new Array();
			ForwardIterator iterator = slaves.start();
			while (iterator.hasMoreElements())
			{
				DesignSlave slave = ((DesignSlave)(iterator.nextElement()));
				if (!isInUse(slave))
				{
                    unusedSlaves.add(slave);
				}
			}
			if (unusedSlaves.size() == 0)
			{
				return;
			}

			// Configurations are told about the whole batch before any slave is cleaned up or
			// dropped from the set.
			configurations.onRemoveDesignSlaves(unusedSlaves);
			ForwardIterator removalIterator = unusedSlaves.start();
			while (removalIterator.hasMoreElements())
			{
				DesignSlave slave = ((DesignSlave)(removalIterator.nextElement()));
				slave.cleanUp();
				slaves.remove(slave);
			}
		}

		public virtual void clearProjection(IDrawingView drawingView)
		{
            getWorkspace().getTopologyContext().clearProjection(drawingView);
		}

		public virtual void clearSectionBodies(TopologyContainer sectionBodyContainer, HashMap memberGuidToSectionBodyMap)
		{
			// Only the section bodies held as values in the map are passed on; a null map clears
			// with an empty list.
			Sequence sectionBodies = new Array();
			if (memberGuidToSectionBodyMap != null)
			{
				java.util.Enumeration sectionBodyEnum = memberGuidToSectionBodyMap.elements();
				while (sectionBodyEnum.hasMoreElements())
				{
					ISolidBody sectionBody = ((ISolidBody)(sectionBodyEnum.nextElement()));
					sectionBodies.pushBack(sectionBody);
				}
			}
            getWorkspace().getTopologyContext().clearSectionBodies(sectionBodyContainer, sectionBodies);
		}
		
		public virtual DesignAxis findAxis(AxisXYZ target)
		{
			InputIterator iterator = getAxesFromStates().start();
			while (!iterator.atEnd())
			{
				DesignAxis axis = ((DesignAxis)(iterator.get()));
				if (target.Equals(axis.getAxis()))
				{
					return axis;
				}
				iterator.advance();
			}
			return null;
		}

		public virtual DesignPlane findPlane(PlaneXYZ target)
		{
			// Planes are matched by comparing their full transforms, so both position and
			// orientation must agree.
			TransformXYZ targetTransform = target.asTransform();
			InputIterator iterator = getPlanesFromStates().start();
			while (!iterator.atEnd())
			{
				DesignPlane plane = ((DesignPlane)(iterator.get()));
				if (targetTransform.Equals(plane.getPlane().asTransform()))
				{
					return plane;
				}
				iterator.advance();
			}
			return null;
		}

		public virtual IRemote findInGuidTable(com.renvonix.utils.Guid guid)
		{
			// Reverse lookup by value: the keys mapped to this GUID are enumerated and the first
			// one is returned, or null when none match.
			java.util.Enumeration results = guidTable.keys(guid);
			IRemote result;
			if (results.hasMoreElements())
				result  = (IRemote)results.nextElement();
			else
				result = null;
			return result;
		}

		public virtual com.renvonix.utils.Guid findGuidForRemote(IRemote remote)
		{
			System.Object results = guidTable.get(remote);
			return (com.renvonix.utils.Guid)results;
		}

		public virtual DesignPoint findPoint(PointXYZ target)
		{
			InputIterator iterator = getPointsFromStates().start();
			while (!iterator.atEnd())
			{
				DesignPoint point = ((DesignPoint)(iterator.get()));
				if (target.Equals(point.getPoint()))
				{
					return point;
				}
				iterator.advance();
			}
			return null;
		}

		public virtual DesignSlave findSlaveForGuid(com.renvonix.utils.Guid guid)
		{
			// Linear scan; the first slave with an equal GUID is returned.
			ForwardIterator iterator = slaves.start();
			while (iterator.hasMoreElements())
			{
				DesignSlave candidate = ((DesignSlave)(iterator.nextElement()));
				if (guid.Equals(candidate.getGuid()))
				{
					return candidate;
				}
			}
			return null;
		}

		public virtual DesignSlave findSlaveForMaster(IDesignMaster master)
		{
			return findSlaveForGuid(master.getGuid());
		}

		public virtual DesignState findStateForID(int stateID)
		{
			// For each top-level state, its own ID is checked before its children are searched, so
			// a match at the top level wins at that position.
			ForwardIterator iterator = states.start();
			while (iterator.hasMoreElements())
			{
				DesignState state = ((DesignState)(iterator.nextElement()));
				if (state.getStateID() == stateID)
				{
					return state;
				}
				
				DesignState result1 = (DesignState)(state.getChildStateWithID(stateID));
				if (result1 != null)
				{
					return result1;
				}
			}
			return null;
		}

		public virtual DesignSectionView findSectionViewAtIndex(int index)
		{
			// An index at or past the end gives null instead of failing.
			return (index >= sectionViews.size()) ? null : ((DesignSectionView)(sectionViews.at(index)));
		}

		public virtual void forceRegeneration()
		{
			forceRegeneration(false);
		}

		public virtual void forceRegeneration(bool invalidateInactiveConfigs)
		{
			// Only the first state in the list is invalidated here; the optional flag also forces
			// the configuration context to regenerate.
			if (!states.isEmpty())
			{
				DesignState initialState = ((DesignState)(states.front()));
				initialState.invalidate();
			}
			
			if (invalidateInactiveConfigs)
			{
				configurations.forceRegeneration();
			}
		}

		public virtual Sequence getAllAnnotationHolders()
		{
			return (Sequence)annotations.MemberwiseClone();
		}

		public virtual Sequence getAllAxes()
		{
			return getAxesFromStates();
		}

		public virtual Sequence getAllGuidTableEntries()
		{
			Sequence result = new Array();
			System.Object candidate = null;
			ForwardIterator iterator = guidTable.start();
			while (iterator.hasMoreElements())
			{
				candidate = iterator.nextElement();
                result.add(candidate);
			}
			return result;
		}

		public virtual Sequence getAllPlanes()
		{
			return getPlanesFromStates();
		}

		public virtual Sequence getAllPoints()
		{
			return getPointsFromStates();
		}

		public virtual Sequence getAllRedlineHolders()
		{
			return (Sequence)redlines.MemberwiseClone();
		}

		public virtual Sequence getAllReferenceGeometry(bool returnStates)
		{
			// Unlike getPlanes and getAxes, every state is considered regardless of availability
			// or applied status. Each match yields either its state or its geometry or surface,
			// depending on returnStates.
			Sequence result = new Array();
			ForwardIterator iterator = states.start();
			while (iterator.hasMoreElements())
			{
				DesignState state = ((DesignState)(iterator.get()));
				IDesignOperation operation = state.getOperation();
				if (operation is DesignGeometryOperation)
				{
					if (returnStates)
					{
                        result.add(state);
					}
					else
					{
                        result.add(((DesignGeometryOperation)(operation)).getGeometry());
					}
				}
				else if (operation is InsertSurfaceOperation)
				{
					if (returnStates)
					{
                        result.add(state);
					}
					else
					{
                        result.add(((InsertSurfaceOperation)(operation)).getSurface());
					}
				}
				iterator.advance();
			}
			return result;
		}

		public virtual Sequence getAllStates()
		{
			return (Sequence)states.MemberwiseClone();
		}

		public virtual DList getAllUnclonedStates()
		{
			// Hands out the live list itself, so changes made through it bypass the bookkeeping in
			// insertState and removeState.
			return states;
		}

		public virtual int getStateCountWithErrors()
		{
			int count = 0;
			ForwardIterator iterator = getAllStates().start();
			while (!iterator.atEnd())
			{
				DesignState state = ((DesignState)(iterator.nextElement()));
				count += state.hasErrors() ? 1 : 0;	
			}
			return count;
		}

		public virtual Container getAllVersions()
		{
			return new HashSet();
		}

		public virtual Container getAllToolVersions()
		{
			return new HashSet();
		}

		public virtual bool processInclusions(UnaryPredicate predicate)
		{
			return false;
		}

		public virtual Sequence getIncludedWorkspaces()
		{
			return new Array();
		}

		public virtual BlockDefinitionLibrary getDefinitionsLocal()
		{
			return library;
		}

		public virtual IDefineSketchOperation getDefineSketchOperationForSketch(IDesignSketch targetSketch)
		{
			// A null sketch gives null. Otherwise the first state whose defined sketch is the same
			// object provides the operation, which is cast to the sketch-defining interface.
			IDefineSketchOperation defineSketch;
			if (targetSketch == null)
			{
				defineSketch = null;
			}
			else
			{
				ForwardIterator iterator = states.start();
				while (iterator.hasMoreElements())
				{
					DesignState candidate = ((DesignState)(iterator.nextElement()));
					if (candidate.getDefinedSketchLocal() == targetSketch)
					{
						defineSketch = (IDefineSketchOperation)(candidate.getOperation());
						System.Object result = defineSketch;
						return (IDefineSketchOperation)result;
					}
				}
				defineSketch = null;
			}
			System.Object result1 = defineSketch;
			return (IDefineSketchOperation)result1;
		}

		public virtual DesignConfigurationContext getConfigurationContext()
		{
			return configurations;
		}

		public virtual com.renvonix.parametrics.server.ParameterTable getParameterTable()
		{
			return parameters;
		}

		public virtual DesignState getCurrentStateLocal()
		{
			// Walks back from currentIndex to the nearest available state. For example, with
			// currentIndex 3, state 3 unavailable and state 2 available, state 2 is returned; null
			// means nothing at or before the index is available.
			for (int index = currentIndex; index >= 0; index--)
			{
				DesignState state = findIndexedState(index);
				if (state != null && state.isAvailable())
				{
					return state;
				}
			}
			return null;
		}

		public virtual int getSectionViewIndex(DesignSectionView section)
		{
			int index = sectionViews.indexOf(section);
			int myResult;
			if (index < 0)
				myResult = -1;
			else
				myResult = index;
			return myResult;
		}

		public virtual int getStateIDCounter()
		{
			return stateIDCounter;
		}

		public virtual int getSketchIDCounter()
		{
			return sketchIDCounter;
		}

		public virtual HashSet getSlaves()
		{
			return slaves;
		}

		public virtual bool isStateAfter(DesignState leftState, DesignState rightState)
		{
			// A state not in the list has index -1, so it is never after any listed state.
			int left = findStateIndex(leftState);
			int right = findStateIndex(rightState);
			return left > right;
		}
		
		public virtual bool isStateInPattern(DesignState target)
		{
			// True when any pattern operation anywhere in the history includes the target as a
			// feature, whatever the target's position.
			ForwardIterator iterator = states.start();
			while (!iterator.atEnd())
			{
				DesignState candidate = ((DesignState)(iterator.nextElement()));
				DesignOperation operation = candidate.getOperationLocal();
				if (operation is PatternOperation)
				{
					if (((PatternOperation)(operation)).includesFeature(target))
					{
						return true;
					}
				}
			}
			return false;
		}

		public virtual Sequence findPatternedStates(DesignState seedState)
		{
			Array result = new Array();
			ForwardIterator iterator = states.start();
			while (iterator.hasMoreElements())
			{
				DesignState candidate = ((DesignState)(iterator.nextElement()));
				DesignOperation operation = candidate.getOperationLocal();
				if (operation is PatternOperation)
				{
					if (((PatternOperation)(operation)).includesFeature(seedState))
					{
						result.add(candidate);
					}
				}
			}
			return result;
		}

		public virtual DesignState findOldestDependedState(IRemote target)
		{
			// Returns the earliest state in history that depends on target. A state's target
			// proxies are checked, plus the first proxy of each of its sketches for topology
			// operations, each followed through isDependent.
			ForwardIterator iterator = states.start();
			while (iterator.hasMoreElements())
			{
				DesignState candidateState = ((DesignState)(iterator.nextElement()));
				DesignOperation candidateOperation = candidateState.getOperationLocal();
				Sequence proxyList = candidateOperation.getTargetProxies();
				if (candidateOperation is TopologyOperation)
				{
					ForwardIterator sIterator = ((TopologyOperation)(candidateOperation)).getSketches().start();
					while (sIterator.hasMoreElements())
					{
						DesignSketch sketch = ((DesignSketch)(sIterator.nextElement()));
                        proxyList.add(sketch.getAllProxies().front());
					}
				}
				
				ForwardIterator oIterator = proxyList.start();
				while (oIterator.hasMoreElements())
				{
					OperationTargetProxy proxy = ((OperationTargetProxy)(oIterator.nextElement()));
					if(isDependent(proxy, target))
					{
						return candidateState;
					}
				}
			}
			return null;
		}
		
		public virtual bool isInUse(System.Object @object)
		{
			bool result;
			// Primary axes and planes always count as in use. Anything else is in use if some
			// state uses it as a proxied object, and a slave is also in use when reference
			// geometry depends on it.
			if (@object is DesignPrimaryAxis || @object is DesignPrimaryPlane)
			{
				result = true;
			}
			else
			{
				ForwardIterator stateIterator = states.start();
				while (stateIterator.hasMoreElements())
				{
					DesignState state = ((DesignState)(stateIterator.nextElement()));
					if (state.usesProxiedObject(@object))
					{
						result = true;
						return result;
					}
				}
				if (@object is DesignSlave)
				{
					result = isSlaveUsedByReferenceGeometry((DesignSlave)@object);
				}
				else
				{
					result = false;
				}
			}
			return result;
		}
		
		public virtual DesignSlave makeSlave(IDesignMaster master)
		{
			// An existing slave for the master's GUID is reused; otherwise a new one is created
			// and registered. Either way it is then updated from the master.
			com.renvonix.utils.Guid targetGuid = master.getGuid();
			DesignSlave result = findSlaveForGuid(targetGuid);
			if (result == null)
			{
				result = newSlaveForGuid(targetGuid);
			}
			result.updateSlave(master, true, null);
			return result;
		}

		public virtual void insertSectionView(int index, DesignSectionView sectionView)
		{
			sectionViews.insert(index, sectionView);
		}

		public virtual DesignState newCurrentState(DesignOperation operation, System.String name)
		{
			return newCurrentState(operation, name, null);
		}

		public virtual DesignState newCurrentState(DesignOperation operation, System.String name, DesignState parent)
		{
			// Sketch definitions get ID 0, and so do geometry operations whose geometry is not
			// associated geometry. Everything else takes the next state ID; with the counter at 5,
			// the state gets 5 and the counter moves to 6.
			int id = 0;
			if (!(operation is DefineSketchOperation))
			{
				if (!(operation is DesignGeometryOperation) || ((DesignGeometryOperation)(operation)).getGeometry() is IDesignAssociatedGeometry)
				{
					int i = stateIDCounter++;
					id = i;
				}
			}
			DesignState candidate = newState(operation, id);
			candidate.setName(name);
			if (parent != null)
			{
				parent.addChildState(candidate);
			}
			else
			{
				// The usual path inserts just after the current index and makes the new state
				// current. When the index is already at or past the end, the state is inserted at
				// that index and currentIndex is left as it is.
				if (currentIndex < states.size())
				{
					insertCurrentState(candidate);
				}
				else
				{
					insertState(currentIndex, candidate);
				}
			}
			
			return candidate;	
		}

		public virtual com.renvonix.utils.Restorer explodeState(DesignState state)
		{
			DesignState sibling = null;
			// The parent is invalidated and then removed, with its restorer kept, before its
			// children are promoted.
			state.invalidate();
			Sequence states = state.getAllChildStates();
			com.renvonix.utils.Restorer removeStateRestorer = removeState(state);
			ForwardIterator iterator = states.start();
			while (!iterator.atEnd())
			{
				sibling = ((DesignState)(iterator.nextElement()));
				// Each insertCurrentState advances the current index, so the children land
				// consecutively in their original order. For example, with parent P at index 2 and
				// current index 2, removal drops the index to 1 and children C1 and C2 land at 2
				// and 3.
				insertCurrentState(sibling);
				state.removeChildState(sibling, false);
			}
			// The last child promoted becomes the current state; with no children, the current
			// state is whatever removeState left.
			if (sibling != null)
			{
				setCurrentState(sibling);
			}
			return new ExplodeStateRestorer(this, states, removeStateRestorer, state);
		}

		public virtual void insertCurrentState(DesignState state)
		{
			// The index is raised before inserting, so the state lands immediately after the old
			// current state and becomes current itself.
			currentIndex++;
			insertState(currentIndex, state);
		}

		public virtual DesignState newSketch(PlaneXYZ actualPlane, OperationTargetProxy planeProxy, BlockDefinition blockDefinition, System.String name)
		{
			return newSketch(actualPlane, planeProxy, blockDefinition, name, true);
		}

		public virtual DesignState newSketch(PlaneXYZ actualPlane, OperationTargetProxy planeProxy, BlockDefinition blockDefinition, System.String name, bool adjustPlane)
		{
			return newSketch(actualPlane, planeProxy, blockDefinition, name, adjustPlane, null);
		}

		public virtual DesignState newSketch(PlaneXYZ actualPlane, OperationTargetProxy planeProxy, BlockDefinition blockDefinition, System.String name, bool adjustPlane, DesignState parent)
		{
			// Sketch IDs come from their own counter, separate from state IDs. The block
			// definition is then owned by the new sketch before both are wrapped in a
			// sketch-defining operation.
			int i = sketchIDCounter++;
			int id = i;
			DesignSketch sketch = null;
			sketch = new DesignSketch(getWorkspace(), actualPlane, planeProxy, blockDefinition, id, adjustPlane);
			blockDefinition.setOwner(sketch);
			DefineSketchOperation operation = new DefineSketchOperation(sketch);
			return newCurrentState(operation, name, parent);	
		}
		
		public virtual DesignState newSketchXYZ(SketchXYZ sketchDefinition, System.String name)
		{
			int i = sketchIDCounter++;
			int id = i;
			DesignSketchXYZ sketch = null;
			sketch = new DesignSketchXYZ(getWorkspace(), sketchDefinition, id);
			DefineSketchXYZOperation operation = new DefineSketchXYZOperation(sketch);
			return newCurrentState(operation, name);
		}

		public virtual DesignSlave newSlaveForGuid(com.renvonix.utils.Guid guid)
		{
			DesignSlave result = new DesignSlave(this, guid);
			slaves.add(result);
			return result;
		}

		public virtual int getNumberOfStatesToApply(DesignState currentState)
		{
			// Counts the work regeneration has to redo. It walks back from the state before
			// currentState until it reaches an available, validated state, and counts the
			// unsuppressed topology operations on the way that define neither kind of sketch. A
			// null state gives 0.
			int i = 0;
			DesignState state;
			int result;
			if (currentState == null)
			{
				result = i;
			}
			else
			{
				for (state = (DesignState)(currentState.getPrevious()); state != null; state = (DesignState)(state.getPrevious()))
				{
					if (state.isAvailable() && state.isValidated())
					{
						break;
					}
					else if (!state.isSuppressed() && !state.definesSketch() && !state.definesSketchXYZ() && state.getOperation() is ITopologyOperation)
					{
						i++;
					}
				}
				result = i;
			}
			return result;
		}

		/// <summary>
		/// Both overloads are synchronized on the Design instance; the outer call re-enters the
		/// same lock when it calls the inner one.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void regenerate(DesignSession session)
		{
			regenerate(session, false);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void regenerate(DesignSession session, bool bWantSilentUpdate)
		{
			// Slave-driven reference geometry is refreshed before the current state is applied.
			updateDependencies(true);
			DesignState target = getCurrentStateLocal();
			if (target != null)
			{
				IBusyBodyContextObject bodyContext = ((session != null) ? session.getBusyBodyContext() : null);
				try
				{
					// The progress indicator is started with the count of states that still need
					// applying, and it is stopped in finally even if apply throws.
					if (bodyContext != null)
						BusyBodyManager.delayedStart(bodyContext, getNumberOfStatesToApply(target));
					target.apply(bodyContext);
				}
				finally
				{
					if (bodyContext != null)
						BusyBodyManager.stop(bodyContext);
				}
				if (session != null && !bWantSilentUpdate)
					session.getObservationContext().newSelectNote(target);
			}
			// After applying, every topology operation in the list refreshes its proxies, whether
			// or not its state is available.
			ForwardIterator iterator = states.start();
			while (!iterator.atEnd())
			{
				DesignState temp = ((DesignState)(iterator.get()));
				DesignOperation operation = ((DesignOperation)(temp.getOperation()));
				if (operation != null && operation is TopologyOperation)
				{
					((TopologyOperation)(operation)).updateProxies();
				}
				iterator.advance();
			}
			if (isWin9x)
			{
				// On Windows 9x, pending messages are pumped in two ranges that together leave out
				// exactly the registered message ID.
				int tipAleMessageID = com.ms.win32.User32.RegisterWindowMessage("UIThreadNegotiator.TipOff");
				com.ms.wfc.app.Application.doEvents(0, (tipAleMessageID - 1));
				com.ms.wfc.app.Application.doEvents((tipAleMessageID + 1), System.Int32.MaxValue);
			}
		}
		
		public virtual com.renvonix.utils.Restorer removeAnnotationHolder(IAnnotationHolder annotation)
		{
			return getRemoveDesignInhabitantRestorer(annotations, annotation);
		}

		public virtual com.renvonix.utils.Restorer removeRedlineHolder(IRedlineHolder redline)
		{
			return getRemoveDesignInhabitantRestorer(redlines, redline);
		}

		public virtual void replaceVersion(RepositoryVersionReference oldVersion, RepositoryVersionReference newVersion)
		{
			return;
		}

		public void resetSketchAvailability(TopologyOperation operation)
		{
			resetSketchAvailability(operation, null, -1);
		}

		public virtual void setCurrentState(DesignState state)
		{
			// A state that is not in the list sets the index to -1. The configuration receives the
			// state as given, and the context is notified in either case.
			this.currentIndex = findStateIndex(state);
			DesignConfiguration configuration = configurations.getActiveConfiguration();
			if (configuration != null)
			{
				configuration.setCurrentState(state);
			}
			configurations.onSetCurrentState();
		}

		public virtual void overrideStateIDCounter(int importedValue)
		{
			stateIDCounter = importedValue;
		}

		public virtual void overrideSketchIDCounter(int importedSketchID)
		{
			sketchIDCounter = importedSketchID;
		}

		public virtual bool setActiveConfiguration(DesignConfiguration configuration, bool updateOnActivation, DesignSession session)
		{
			return setActiveConfiguration(configuration, updateOnActivation, session, false, true);
		}

		public virtual bool setActiveConfiguration(DesignConfiguration configuration, bool updateOnActivation, DesignSession session, bool bWantSilentUpdate)
		{
			return setActiveConfiguration(configuration, updateOnActivation, session, bWantSilentUpdate, true);
		}

		public virtual bool setActiveConfiguration(DesignConfiguration configuration, bool updateOnActivation, DesignSession session, bool bWantSilentUpdate, bool bUpdateSlaveCache)
		{
			// Returns false without changes for a null configuration or the one already active.
			// The activating flag is set before the work starts and cleared on both exits below.
			if (configuration == null)
			{
				return false;
			}
			DesignConfiguration previousConfig = configurations.getActiveConfiguration();
			if (configuration == previousConfig)
			{
				return false;
			}
			configurations.setActivatingConfiguration(true);
			if (previousConfig != null)
			{
				// The outgoing configuration records its current data first. A part configuration
				// synchronizes its change recorder; any other configuration is treated as an
				// assembly configuration.
				if (previousConfig is DesignPartConfiguration)
				{
					DesignPartConfiguration partConfiguration = (DesignPartConfiguration)previousConfig;
					partConfiguration.getDesignChangeRecorder().synchronize(((DesignPart)(this)));
				}
				else
				{
					DesignAssemblyConfiguration assemblyConfiguration = (DesignAssemblyConfiguration)previousConfig;
					assemblyConfiguration.updateInclusionTransforms();
					Sequence flexibleInclusions = assemblyConfiguration.getFlexibleInclusions();
					if (flexibleInclusions.size() > 0)
					{
						((DesignAssembly)(this)).setFlexible(flexibleInclusions, false);
					}
					if (session != null)
					{
						IAssemblyExplodedView explodedView = null;
						IAssemblyExplodedViewSession designExplodedViewSession = session.getCurrentAssemblyExplodedViewSession();
						if (designExplodedViewSession != null)
						{
							explodedView = designExplodedViewSession.getAssemblyExplodedView();
						}
						assemblyConfiguration.setAssemblyExplodedView(explodedView);
					}
				}
				// State and slave info bags are updated before the topology is reset for the
				// switch.
				previousConfig.updateStateInfoBags();
				previousConfig.updateSlaveInfoBags();
				resetTopology();
			}
			if (configurations.setActiveConfiguration(configuration))
			{
				DesignWorkspace workspace = (DesignWorkspace)(this.getOwner());
				java.lang.Integer id = configuration.getId();
				// When no topology context exists for the new configuration, the swap,
				// current-state choice and regeneration are all skipped, yet the method still
				// returns true.
				TopologyContext context = workspace.getTopologyContextForConfiguration(id, false);
				if(context != null)
				{
					workspace.setTopologyContext(context);
					bool hasTopology = restoreTopology();
					if (updateOnActivation)
					{
						configuration.setCurrentState(getCurrentStateLocal());
					}
					else
					{
						// Without an update on activation, the current state becomes the last
						// available state that has topology. If no state has topology, the first
						// available state is used instead.
						int firstValidIndex = getFirstValidStateIndex();
						DesignState currentState = null;
						if (firstValidIndex == -1)
						{
							java.util.Enumeration initialEnum = states.elements();
							while (initialEnum.hasMoreElements())
							{
								DesignState initialState = ((DesignState)(initialEnum.nextElement()));
								if (initialState.isAvailable())
								{
									currentState = initialState;
									break;
								}
							}
						}
						else
						{
							currentState = findIndexedState(firstValidIndex);
						}
						setCurrentState(currentState);
					}
					if (configuration is DesignAssemblyConfiguration)
					{
						if (bUpdateSlaveCache)
							((DesignAssembly)(this)).forceEvaluation();
					}
					// Regeneration, and for a part the unApply step afterwards, only happen when
					// the slave cache is to be updated. The recorder decides whether the current
					// state should end up applied.
					if (bUpdateSlaveCache)
					{
						regenerate(session, bWantSilentUpdate);
						if (configuration is DesignPartConfiguration)
						{
							DesignPartConfiguration partConfiguration = (DesignPartConfiguration)configuration;
							if (!partConfiguration.getDesignChangeRecorder().getIsCurrentStateApplied())
							{
								getCurrentStateLocal().unApply();
							}
						}
					}
					configuration.setDirty(false);
				}
				
				configurations.setActivatingConfiguration(false);
				return true;
			}
			else
			{
				configurations.setActivatingConfiguration(false);
				return false;
			}
		}

		public virtual void setImportedFileMassProperties(MassProperties massProperties)
		{
			fileMassProperties = massProperties;
		}

		public virtual void setDesignConfigurationContext(DesignConfigurationContext configContext)
		{
			configurations = configContext;
		}

		public virtual void setImportedFileSolidCount(int count)
		{
			solidCount = count;
		}

		public override void terminate()
		{
			// Every state is terminated before the list is cleared, then each non-null parameter
			// is terminated and the table reference is dropped.
			ForwardIterator iterator = states.start();
			while (!iterator.atEnd())
			{
				DesignState state = ((DesignState)(iterator.nextElement()));
				state.terminate();
			}
			states.clear();
			Sequence parameters = getParameters();
			if (parameters != null)
			{
				ForwardIterator parmIterator = parameters.start();
				while (!parmIterator.atEnd())
				{
					com.renvonix.parametrics.server.Parameter parameter = ((com.renvonix.parametrics.server.Parameter)(parmIterator.nextElement()));
					if (parameter != null)
					{
						parameter.terminate();
					}
				}
			}
			this.parameters = null;
		}

		public virtual void updateAllVersions()
		{
			updateAllVersions(false);
		}

		public virtual void updateAllVersions(bool deepUpdate)
		{
		
		}
		
		public virtual void updateAllVersions(bool deepUpdate, RepositoryVersionReference overRidingParentRvr, HashMap inputReplacedReferencesMap, java.lang.Integer configurationID)
		{
		
		}

		public virtual bool getIsSectioning()
		{
			bool temp;
			if (currentDesignSectionView == null)
				temp = false;
			else
				temp = true;
			return temp;
		}

		public virtual DesignSectionView getCurrentSectionView()
		{
			return getCurrentSectionView(false);
		}
		
		public virtual DesignSectionView getCurrentSectionView(bool forDrawings)
		{
			// Drawing requests always get null; only the non-drawing path sees the active section
			// view.
			return (forDrawings == false) ? currentDesignSectionView : null;
		}

		public virtual void setCurrentSectionView(DesignSectionView sectionView)
		{
			// The old view is deactivated before the new one is activated, so passing the current
			// view again deactivates and then reactivates it.
			if (currentDesignSectionView != null)
			{
				currentDesignSectionView.setActive(false);
			}
			if (sectionView != null)
			{
				sectionView.setActive(true);
			}
			currentDesignSectionView = sectionView;	
		}

		private bool isSlaveUsedByReferenceGeometry(DesignSlave slave)
		{
			// Checks associated planes, axes and points in turn for a reference geometry producer
			// affected by the slave. Only planes, axes and points that count as applied, or
			// primary, are looked at.
			ForwardIterator iterator = getPlanesFromStates().start();
			while (!iterator.atEnd())
			{
				DesignPlane plane = ((DesignPlane)(iterator.nextElement()));
				if (plane is DesignAssociatedPlane)
				{
					IGeometryProducer producer = ((DesignAssociatedPlane)(plane)).getGeometryProducer();
					if (producer is ReferenceGeometryProducer && ((ReferenceGeometryProducer)(producer)).isAffectedBySlave(slave))
					{
						return true;
					}
				}
			}

			ForwardIterator axisIterator = getAxesFromStates().start();
			while (!axisIterator.atEnd())
			{
				DesignAxis axis = ((DesignAxis)(axisIterator.nextElement()));
				if (axis is DesignAssociatedAxis)
				{
					IGeometryProducer producer = ((DesignAssociatedAxis)(axis)).getGeometryProducer();
					if (producer is ReferenceGeometryProducer && ((ReferenceGeometryProducer)(producer)).isAffectedBySlave(slave))
					{
						return true;
					}
				}
			}

			ForwardIterator pointIterator = getPointsFromStates().start();
			while (!pointIterator.atEnd())
			{
				DesignPoint point = ((DesignPoint)(pointIterator.nextElement()));
				if (point is DesignAssociatedPoint)
				{
					IGeometryProducer producer = ((DesignAssociatedPoint)(point)).getGeometryProducer();
					if (producer is ReferenceGeometryProducer && ((ReferenceGeometryProducer)(producer)).isAffectedBySlave(slave))
					{
						return true;
					}
				}
			}
			return false;
		}

		public virtual bool updateSlave(DesignSlave slave)
		{
			bool modified = false;
			// Every state gets the update, even after one reports a change. When no state changed,
			// a changed slave still counts if reference geometry depends on it.
			ForwardIterator iterator = states.start();
			while (!iterator.atEnd())
			{
				DesignState state = ((DesignState)(iterator.nextElement()));
				if (state.updateSlave(slave))
				{
					modified = true;
				}
			}
			bool result;
			if (!modified && slave.hasChanged())
			{
				result = isSlaveUsedByReferenceGeometry(slave);
			}
			else
			{
				result = modified;
			}
			return result;
		}

		public virtual IDesignState findReferenceGeometryState(IDesignReferenceGeometry geometry)
		{
			ForwardIterator iterator = states.start();
			while (iterator.hasMoreElements())
			{
				DesignState candidate = ((DesignState)(iterator.nextElement()));
				IDesignOperation operation = candidate.getOperation();
				// Matches by reference identity with the geometry held by the operation; the first
				// such state, available or not, is returned.
				if (operation is IDesignGeometryOperation && (((IDesignGeometryOperation)(operation)).getGeometry() == geometry))
				{
					return candidate;
				}
			}
			return null;
		}

		public virtual IDesignState findDesignSurfaceState(IDesignSurface surface)
		{
			ForwardIterator iterator = states.start();
			while (iterator.hasMoreElements())
			{
				DesignState candidate = ((DesignState)(iterator.nextElement()));
				IDesignOperation operation = candidate.getOperation();
				if (operation is IInsertSurfaceOperation && (((IInsertSurfaceOperation)(operation)).getSurface() == surface))
				{
					return candidate;

				}
			}
			return null;
		}

		public virtual void addToGuidTable(IRemote newObject)
		{
			if (guidTable == null)
			{
				guidTable = new HashMap();
			}
			if (newObject != null)
			{
				// Only objects without an entry are considered, and only reference geometry or a
				// sketch whose plane proxy targets a DesignSlave gets a new GUID; other objects
				// are left out of the table.
				if (guidTable.get(newObject) == null)
				{
					bool toAdd = false;
					if (newObject is DesignReferenceGeometry)
					{
						toAdd = true;
					}
					else if (newObject is DesignSketch && ((DesignSketch)(newObject)).getPlaneProxy() != null && ((DesignSketch)(newObject)).getPlaneProxy().getProxiedTarget() is DesignSlave)
					{
						toAdd = true;
					}
					if (toAdd)
					{
						addToGuidTable(newObject, OSAdapter.getSingleton().createNewGuid());
					}
				}
			}
		}

		public virtual void bindSlave(DesignSlave escapee)
		{
			slaves.put(escapee);
		}

		public virtual int countStates()
		{
			return states.size();
		}

		public virtual DesignState findIndexedState(int index)
		{
			// Any index outside 0 to size-1, including -1, gives null.
			return (index < 0 || index >= states.size()) ? null : ((DesignState)(states.at(index)));
		}

		public virtual int findStateIndex(DesignState state)
		{
			return (state != null) ? states.indexOf(state) : -1;
		}
		
		public virtual void moveState(DesignState source, DesignState target)
		{
			// If the moved state is current, a replacement current state is chosen first. The
			// first available state hands over to the second available one, or keeps itself when
			// it is alone. Any other state hands over to the state before it.
			DesignState originalState = getCurrentStateLocal();
			if (source == originalState)
			{
				Sequence sequence = getStates();
				if (originalState == ((DesignState)(sequence.front())))
				{
					if (sequence.size() >= 2)
						originalState = ((DesignState)(sequence.at(1)));
					else
						originalState = source;
				}
				else
				{
					originalState = (DesignState)(source.getPrevious());
				}
			}
			int sourceIndex = findStateIndex(source);
			int targetIndex = (target != null) ? findStateIndex(target) : -1;
			if (target == null)
			{
				// For a null target, targetIndex becomes the index of the first available state
				// minus 1, so source is inserted before that state. When that index is -1 there is
				// no state before the insertion point, so target becomes null.
				target = ((DesignState)(getStates().front()));
				if (target == source)
					return;
				if (target == null)
				{
					target = ((DesignState)(states.back()));
				}
				targetIndex = findStateIndex(target) - 1;
				if (targetIndex < 0)
					target.invalidate();
				target = (targetIndex >= 0) ? ((DesignState)(states.at(targetIndex))) : null;
			}
			// The moved state and the state just after the insertion point are invalidated so
			// regeneration revisits both.
			source.invalidate();
			if (target != null)
			{
				target = (DesignState)(target.getNext());
				if (target != null)
				{
					target.invalidate();
				}
			}

			Sequence affectedSketchStates = new Array();
			// When a non-sketch topology operation moves earlier, the sketch states it uses that
			// sit after the insertion point are collected so they move ahead of it.
			if (targetIndex < sourceIndex && !source.definesSketch() && !source.definesSketchXYZ())
			{
				DesignOperation operation = source.getOperationLocal();
				if (operation is TopologyOperation)
				{
					resetSketchAvailability((TopologyOperation)operation, affectedSketchStates, targetIndex);
				}
			}

			// source goes last, after its sketches, so those sketches precede it at the new
			// position.
			affectedSketchStates.add(source);

			// When moving later, removing the moved states first shifts the target left by their
			// count. For example, moving B after D in [A, B, C, D, E] turns target index 3 into 2,
			// and reinsertion at 3 gives [A, C, D, B, E].
			if (sourceIndex < targetIndex)
			{
				targetIndex -= affectedSketchStates.size();
			}
			ForwardIterator iterator = affectedSketchStates.start();
			while (!iterator.atEnd())
			{
				states.remove(((DesignState)(iterator.nextElement())));
			}
			ForwardIterator iterator2 = affectedSketchStates.start();
			while (!iterator2.atEnd())
			{
				DesignState sourceState = ((DesignState)(iterator2.nextElement()));
				// The pre-increment places the moved states consecutively after the target. For
				// example, moving D after A with its sketch S at index 2 turns [A, B, S, D, E]
				// into [A, S, D, B, E].
				states.insert(++targetIndex, sourceState);
				sourceState.reset();
			}

			// The current index is recomputed from the chosen state's new position rather than
			// adjusted arithmetically.
			currentIndex = findStateIndex(originalState);
		}
		
		public virtual com.renvonix.utils.Restorer removeState(DesignState state)
		{
			// The prior current index and the removed position are captured before anything
			// changes; the returned restorer needs both to undo the removal.
			int priorCurrentIndex = currentIndex;
			int removedIndex = findStateIndex(state);
			state.invalidate();
			states.remove(state);
			
			com.renvonix.utils.Guid geometryGuid = null;
			// For sketch, plane and surface states, the object's GUID is saved and its table entry
			// removed. Sketches and associated planes are also unconstrained, and the restorer
			// reverses these steps.
			if (state.definesSketch())
			{
				geometryGuid = findGuidForRemote(state.getDefinedSketchLocal());
				removeFromGuidTable(state.getDefinedSketchLocal());
				state.getDefinedSketchLocal().unConstrain();
			}
			else if (state.getOperationLocal() is DesignPlaneOperation)
			{
				IDesignPlane candidatePlane = ((DesignPlaneOperation)(state.getOperationLocal())).getPlane();
				geometryGuid = findGuidForRemote(candidatePlane);
				removeFromGuidTable(candidatePlane);
				if (candidatePlane is DesignAssociatedPlane)
				{
					((DesignAssociatedPlane)(candidatePlane)).unConstrain();
				}
			}
			else if (state.getOperationLocal() is InsertSurfaceOperation)
			{
				IDesignSurface candidateSurface = ((InsertSurfaceOperation)(state.getOperationLocal())).getSurface();
				geometryGuid = findGuidForRemote(candidateSurface);
				removeFromGuidTable(candidateSurface);
			}
			
			com.renvonix.utils.Guid finalGuid = geometryGuid;
			
			// Removing at or before the current position shifts the current index down by one. For
			// example, current 4 and removed 2 gives 3.
			if (removedIndex <= currentIndex && currentIndex >= 0)
			{
				currentIndex--;
			}
			
			DesignOperation operation = state.getOperationLocal();
			// The operation detaches itself and returns its own undo step, which
			// RemoveStateRestorer runs after reinserting the state.
			com.renvonix.utils.Restorer operationRestorer = operation.removeFromDesign();
			
			if (!state.definesSketch() && !state.definesSketchXYZ() && operation is TopologyOperation)
			{
				resetSketchAvailability((TopologyOperation)(operation));
			}
			
			int minAvailableIndex;
			Sequence availableStates = getStates();
			if (availableStates.size() > 0)
			{
				minAvailableIndex = findStateIndex((DesignState)(availableStates.front()));
			}
			else
			{
				minAvailableIndex = -1;
			}
			
			// The current index is never left before the first available state. If no state is
			// available, -1 is used.
			if (currentIndex < minAvailableIndex)
			{
				currentIndex = minAvailableIndex;
			}
			
			if (currentIndex != priorCurrentIndex)
			{
				DesignState valuedState = findIndexedState(currentIndex);
				DesignConfiguration configuration = configurations.getActiveConfiguration();
				if (valuedState != null && configuration != null)
				{
					configuration.setCurrentState(valuedState);
				}
				configurations.onSetCurrentState();
			}
			return new RemoveStateRestorer(this, removedIndex, state, priorCurrentIndex, operationRestorer, finalGuid);
		}

		public virtual void removeFromGuidTable(IRemote newObject)
		{
			guidTable.remove(newObject);
		}

		public virtual void setProduct(Product product)
		{
			this.product = product;
			if (product != null)
			{
                getWorkspace().setProperty("name", product.getName());
                getWorkspace().setProperty("number", product.getID());
                getWorkspace().setProperty("description", product.getDescription());
			}
		}

		public virtual System.String getIndexedNewStateName(System.String prefix)
		{
			// The count starts at 1 plus the number of available non-sketch states, then rises
			// until no state, available or not, has that name. For example, three features give
			// "Prefix<4>", or "Prefix<5>" if that name is taken.
			int stepCount = 1;
			ForwardIterator iterator = getStates().start();
			while (!iterator.atEnd())
			{
				IDesignState state = ((IDesignState)(iterator.nextElement()));
				if (!state.definesSketch() && !state.definesSketchXYZ())
				{
					stepCount++;
				}
			}
			
			int index = stepCount;
			System.String candidateName = prefix + "<" + index + ">";
			while (!checkName(candidateName))
			{
				candidateName = prefix + "<" + (++index) + ">";
			}
			return candidateName;
		}

		public virtual int getFeatureCount(java.lang.Class operationClass)
		{
			int count = 0;
			ForwardIterator iterator = getStates().start();
			while (!iterator.atEnd())
			{
				IDesignState state = ((IDesignState)(iterator.nextElement()));
				// Requires an exact class match, unlike getOperations, which also accepts
				// subclasses.
				if (com.ms.vjsharp.lang.ObjectImpl.getClass(state.getOperation()).Equals(operationClass))
				{
					count++;
				}
			}
			return count;
		}

		public virtual System.String getIndexedNewConfigurationName(System.String prefix)
		{
			// Uses the counter plus one without consuming it; with the counter at 2, this gives
			// "prefix<3>".
			int temp = (new java.lang.Integer(configurationIDCounter)).intValue();
			int index = temp + 1;
			return prefix + "<" + index + ">";
		}

		public virtual System.String getIndexedNewSectionViewName(System.String prefix)
		{
			// Uses the section view counter as it stands; addSectionView bumps it after each
			// addition.
			int temp = (new java.lang.Integer(sectionViewIDCounter)).intValue();
			int index = temp;
			return prefix + "<" + index + ">";
		}

		public virtual com.renvonix.utils.Restorer removeSectionView(DesignSectionView section)
		{
			// The active view is cleared before the lookup, even when the section turns out not to
			// be in the list; null is then returned with nothing to undo.
			if (section.Equals(currentDesignSectionView))
			{
				setCurrentSectionView(null);
			}
			int index = sectionViews.indexOf(section);
			if (index < 0)
			{
				return null;
			}
			sectionViews.remove(section);
			return new RemoveSectionViewRestorer(this, index, section);
		}

		public virtual void updateDependencies()
		{
			// Planes, then axes, then points recompute themselves, limited to the ones getPlanes,
			// getAxes and getPoints would report.
			InputIterator iterator = getPlanesFromStates().start();
			while (!iterator.atEnd())
			{
				((DesignPlane)(iterator.nextElement())).updatePlane();
			}
			InputIterator axisIterator = getAxesFromStates().start();
			while (!axisIterator.atEnd())
			{
				((DesignAxis)(axisIterator.nextElement())).updateAxis();
			}
			InputIterator pointIterator = getPointsFromStates().start();
			while (!pointIterator.atEnd())
			{
				((DesignPoint)(pointIterator.nextElement())).updatePoint();
			}
		}

		public virtual void updateDependencies(bool external)
		{
			// Only geometry operations whose associated geometry has a producer proxy targeting a
			// slave are updated; passing false does nothing.
			if (external)
			{
				ForwardIterator iterator = states.start();
				while (!iterator.atEnd())
				{
					DesignState state = ((DesignState)(iterator.nextElement()));
					DesignOperation candidate = state.getOperationLocal();
					if (candidate is DesignGeometryOperation)
					{
						IDesignReferenceGeometry geometry = ((DesignGeometryOperation)(candidate)).getGeometry();
						if (geometry is IDesignAssociatedGeometry && hasSlaves(((IDesignAssociatedGeometry)(geometry)).getGeometryProducer().getAllProxies()))
						{
							((DesignGeometryOperation)(candidate)).updateGeometry();
						}
					}
				}
			}
		}

		public virtual void updateDimensions()
		{
			// Visits operation dimensions, planar sketch dimensions and 3D sketch dimensions of
			// every available topology state. updateDimensionFormat only acts on those that carry
			// a style ID.
			ForwardIterator iterator = getStates().start();
			while (!iterator.atEnd())
			{
				DesignState candidateState = ((DesignState)(iterator.nextElement()));
				DesignOperation candidateOperation = candidateState.getOperationLocal();
				if (candidateOperation is TopologyOperation)
				{
					Sequence dimensions = ((TopologyOperation)(candidateOperation)).getDimensions();
					if (dimensions != null)
					{
						ForwardIterator stateIterator = dimensions.start();
						while (stateIterator.hasMoreElements())
						{
							DesignDimension stateDimension = ((DesignDimension)(stateIterator.nextElement()));
							updateDimensionFormat(stateDimension.getDimension());
						}
					}

					ForwardIterator sketchIterator = ((TopologyOperation)(candidateOperation)).getSketches().start();
					while (sketchIterator.hasMoreElements())
					{
						DesignSketch sketch = ((DesignSketch)(sketchIterator.nextElement()));
						ForwardIterator dimIterator = sketch.getDefinition().getDimensions().start();
						while (dimIterator.hasMoreElements())
						{
							BlockDimension dimension = ((BlockDimension)(dimIterator.nextElement()));
							updateDimensionFormat(dimension.getDimension());
						}
					}

					ForwardIterator sketchXYZIterator = ((TopologyOperation)(candidateOperation)).getSketchXYZs().start();
					while (sketchXYZIterator.hasMoreElements())
					{
						DesignSketchXYZ sketch = ((DesignSketchXYZ)(sketchXYZIterator.nextElement()));
						ForwardIterator dimIterator = sketch.getSketchXYZ().getDimensions().start();
						while (dimIterator.hasMoreElements())
						{
							DimensionPrimitiveXYZ dimension = ((DimensionPrimitiveXYZ)(dimIterator.nextElement()));
							updateDimensionFormat(dimension.getDimension());
						}
					}
				}
			}
		}

		public virtual HashMap collateDimensions()
		{
			// Groups the style-less dimensions by equal style. The DimStyleHashSet keeps the first
			// style instance seen for each equal group, so dimensions with matching styles are
			// filed under that one instance.
			var stylizedDims = new HashMap(true);
			var dimStyleHashSet = new DimStyleHashSet();


			ForwardIterator iterator = getStates().start();
			while (!iterator.atEnd())
			{
				DesignState candidateState = ((DesignState)(iterator.nextElement()));
				DesignOperation candidateOperation = candidateState.getOperationLocal();
				if (candidateOperation is TopologyOperation)
				{
					Sequence dimensions = ((TopologyOperation)(candidateOperation)).getDimensions();
					if (dimensions != null)
					{
						ForwardIterator stateIterator = dimensions.start();
						while (stateIterator.hasMoreElements())
						{
							DesignDimension stateDimension = ((DesignDimension)(stateIterator.nextElement()));
							DimensionUV dim = stateDimension.getDimension();
							java.lang.Integer dimStyleId = dim.getDimensionStyleId();
							// Dimensions with a style ID are skipped here; those are handled by
							// updateDimensions.
							if (dimStyleId == null)
							{
								var dimStylePostAssignmentRef = dim.getDimensionStyle();
								DimensionStyle existingDimStyle = dimStyleHashSet.add(dimStylePostAssignmentRef);
								if (existingDimStyle == null)
									stylizedDims.add(dimStylePostAssignmentRef, dim);
								else
									stylizedDims.add(existingDimStyle, dim);
							}
						}
					}

					ForwardIterator sketchIterator = ((TopologyOperation)(candidateOperation)).getSketches().start();
					while (sketchIterator.hasMoreElements())
					{
						DesignSketch sketch = ((DesignSketch)(sketchIterator.nextElement()));
						ForwardIterator dimIterator = sketch.getDefinition().getDimensions().start();
						while (dimIterator.hasMoreElements())
						{
							BlockDimension dimension = ((BlockDimension)(dimIterator.nextElement()));
							DimensionUV dim = dimension.getDimension();
							java.lang.Integer dimStyleId = dim.getDimensionStyleId();
							if (dimStyleId == null)
							{
								var dimStylePostAssignmentRef = dim.getDimensionStyle();
								DimensionStyle existingDimStyle = dimStyleHashSet.add(dimStylePostAssignmentRef);
								if (existingDimStyle == null)
									stylizedDims.add(dimStylePostAssignmentRef, dim);
								else
									stylizedDims.add(existingDimStyle, dim);
							}
						}
					}

					ForwardIterator sketchXYZIterator = ((TopologyOperation)(candidateOperation)).getSketchXYZs().start();
					while (sketchXYZIterator.hasMoreElements())
					{
						DesignSketchXYZ sketch = ((DesignSketchXYZ)(sketchXYZIterator.nextElement()));
						ForwardIterator dimIterator = sketch.getSketchXYZ().getDimensions().start();
						while (dimIterator.hasMoreElements())
						{
							DimensionPrimitiveXYZ dimension = ((DimensionPrimitiveXYZ)(dimIterator.nextElement()));
							DimensionUV dim = dimension.getDimension();
							java.lang.Integer dimStyleId = dim.getDimensionStyleId();
							if (dimStyleId == null)
							{
								var dimStylePostAssignmentRef = dim.getDimensionStyle();
								DimensionStyle existingDimStyle = dimStyleHashSet.add(dimStylePostAssignmentRef);
								if (existingDimStyle == null)
									stylizedDims.add(dimStylePostAssignmentRef, dim);
								else
									stylizedDims.add(existingDimStyle, dim);
							}
						}
					}
				}
			}
			return stylizedDims;
		}

		public static void updateDimensionFormat(DimensionUV dimension)
		{
			java.lang.Integer dimStyleId = dimension.getDimensionStyleId();
			// The order matters: the dimension is first updated from its style, then its cached
			// data is reset, then its text objects are rebuilt.
			if (dimStyleId != null)
			{
				dimension.updateForModifiedDimensionStyle();
				dimension.resetCachedData();
				dimension.rebuildTextObjects();
			}
		}


		public virtual DesignState updateSketch(DesignSketch targetSketch)
		{
			// Scans history up to the sketch's own state and stops early at an axis or point built
			// from this sketch. The state found is invalidated so regeneration restarts there.
			TopologyOperation targetOperation = (TopologyOperation)(targetSketch.getOperation());
			DesignState originationState = (DesignState)(targetOperation.getState());
			DesignState updatedState = null;
			ForwardIterator iterator = states.start();
			while (!iterator.atEnd())
			{
				DesignState candidate = ((DesignState)(iterator.nextElement()));
				if (candidate == originationState)
				{
					updatedState = originationState;
					break;
				}

				DesignOperation operation = candidate.getOperationLocal();
				if (operation is DesignAxisOperation)
				{
					DesignAxisOperation axisOperation = (DesignAxisOperation)operation;
					IDesignAxis axis = axisOperation.getAxis();
					if (axis is DesignAssociatedAxis)
					{
						IGeometryProducer producer = ((DesignAssociatedAxis)(axis)).getGeometryProducer();
						if (producer is ISketchGeometryProducer)
						{
							IDesignSketch sketch = ((ISketchGeometryProducer)(producer)).getSketch();
							if (sketch == targetSketch)
							{
								updatedState = candidate;
								break;
							}
						}
					}
				}
				
				if (operation is DesignPointOperation)
				{
					DesignPointOperation pointOperation = (DesignPointOperation)operation;
					IDesignPoint point = pointOperation.getPoint();
					if (point is DesignAssociatedPoint)
					{
						IGeometryProducer producer = ((DesignAssociatedPoint)(point)).getGeometryProducer();
						if (producer is ISketchGeometryProducer)
						{
							IDesignSketch sketch = ((ISketchGeometryProducer)(producer)).getSketch();
							if (sketch == targetSketch)
							{
								updatedState = candidate;
								break;
							}
						}
					}
				}
			}
			updatedState.invalidate();
			return updatedState;
		}
		
		public virtual DesignState updateSketchXYZ(DesignSketchXYZ targetSketch)
		{
			// Like updateSketch, but the early stop is a plane whose producer is an end-plane
			// producer sourced from this 3D sketch.
			TopologyOperation targetOperation = (TopologyOperation)(targetSketch.getOperation());
			DesignState originationState = (DesignState)(targetOperation.getState());
			DesignState updatedState = null;
			ForwardIterator iterator = states.start();
			while (!iterator.atEnd())
			{
				DesignState candidate = ((DesignState)(iterator.nextElement()));
				if (candidate == originationState)
				{
					updatedState = originationState;
					break;
				}

				IDesignOperation operation = candidate.getOperation();
				if (operation is DesignPlaneOperation)
				{
					DesignPlaneOperation planeOperation = (DesignPlaneOperation)operation;
					IDesignPlane plane = planeOperation.getPlane();
					if (plane is DesignAssociatedPlane && (((DesignAssociatedPlane)(plane)).getGeometryProducer() is ISketchXYZEndPlaneProducer))
					{
						ISketchXYZEndPlaneProducer producer = (ISketchXYZEndPlaneProducer)(((DesignAssociatedPlane)(plane)).getGeometryProducer());
						if (targetSketch == producer.getSourceDesignSketch())
						{
							updatedState = candidate;
							break;
						}
					}
				}
			}
			updatedState.invalidate();
			return updatedState;
		}

		public abstract com.renvonix.geometry.ExtentXYZ getExtents();

		public abstract com.renvonix.geometry.ExtentXYZ getExtentsAll(com.renvonix.design.IAssemblyExplodedView explodedView);

		public abstract Sequence getInclusionsWithMissingConfig(java.lang.Integer configurationId, bool isRecursive);

		public abstract MassProperties getMassProperties(double res, java.lang.Integer configId);

		public abstract void getTopologyData(java.lang.Integer actionConfigurationId, int[] vertices, int[] edgeVertices, int[] edgeFaces, int[] faceData, int[] members);

		public abstract bool hasInclusionsWithMissingConfig(java.lang.Integer configurationId, bool isRecursive);
		
		public virtual Sequence getVisibleDesignInhabitants(Sequence originals)
		{
			Sequence result = new Array();
			ForwardIterator iterator = originals.start();
			while (!iterator.atEnd())
			{
				IRemote annotation = (IRemote)(iterator.nextElement());
				// Items hidden in the active configuration are dropped; with no active
				// configuration, all are returned.
				DesignConfiguration configuration = configurations.getActiveConfiguration();
				if (configuration != null && configuration.isObjectHidden(annotation))
				{
					continue;
				}
                result.add(annotation);
			}
			return result;
		}
		
		/// <summary>
		/// Does nothing here; setActiveConfiguration calls it on the outgoing configuration before
		/// the topology context is swapped.
		/// </summary>
		public virtual void resetTopology()
		{
			return;
		}

		public virtual bool restoreTopology()
		{
			// Reports true here; setActiveConfiguration calls it after swapping in the new
			// configuration's topology context.
			return true;
		}

		private bool isDependent(OperationTargetProxy candidateProxy, IRemote source)
		{
			// A proxy depends on source when its target is source itself, or when any other proxy
			// of the target's geometry producer depends on it, followed recursively.
			IRemote target = candidateProxy.findSimpleTarget(getWorkspace());
			if (target == source)
			{
				return true;
			}
			
			Sequence proxies = new Array();
			if (target is IDesignAssociatedGeometry)
			{
				proxies = ((IDesignAssociatedGeometry)(target)).getGeometryProducer().getAllProxies();
			}
			
			ForwardIterator iterator = proxies.start();
			while (iterator.hasMoreElements())
			{
				OperationTargetProxy proxy = ((OperationTargetProxy)(iterator.nextElement()));
				// The proxy being examined is skipped so the recursion does not revisit it
				// straight away.
				if (proxy == candidateProxy)
				{
					continue;
				}
				if (isDependent(proxy, source))
				{
					return true;
				}

			}
			return false;
		}
		
		private void ensureBaseStateReadiness(PatternOperation pattern)
		{
			// Invalidates each pattern feature state that has no errors and is not yet validated;
			// features without a state are skipped.
			ForwardIterator iterator = pattern.getFeatures().start();
			while (!iterator.atEnd())
			{
				TopologyOperation operation = PatternOperation.getFeatureOperation(iterator.nextElement());
				DesignState state = (operation != null) ? operation.getStateLocal() : null;
				if (state != null && !state.hasErrors() && !state.isValidated())
				{
					state.invalidate();
				}
			}
		}

		public virtual DesignState findFirstUserState()
		{
			// Returns the first state that is not primary axis, plane or point geometry. Any
			// non-geometry operation qualifies at once.
			DesignState result = null;
			ForwardIterator iterator = states.start();
			while (iterator.hasMoreElements() && result == null)
			{
				DesignState candidate = ((DesignState)(iterator.nextElement()));
				DesignOperation operation = candidate.getOperationLocal();
				if (operation is DesignGeometryOperation)
				{
					IDesignReferenceGeometry geometry = ((DesignGeometryOperation)(operation)).getGeometry();
					if (!(geometry is IDesignPrimaryAxis))
					{
						if (!(geometry is IDesignPrimaryPlane))
						{
							if (!(geometry is IDesignPrimaryPoint))
							{
								result = candidate;
							}
						}
					}
				}
				else
				{
					result = candidate;
				}
			}
			return result;
		}

		private com.renvonix.utils.Restorer getRemoveDesignInhabitantRestorer(DList collection, IRemote target)
		{
			// Only builds the restorer for this collection and target; nothing in this method
			// touches the list itself.
			com.renvonix.utils.Restorer result = new DListRemovalRestorer(collection, target);
			return result;
		}

		private bool hasSlaves(Sequence proxyList)
		{
			ForwardIterator iterator = proxyList.start();
			while (!iterator.atEnd())
			{
				OperationTargetProxy proxy = ((OperationTargetProxy)(iterator.nextElement()));
				if (proxy.getProxiedTarget() is DesignSlave)
				{
					return true;
				}
			}
			return false;
		}

		private void insertState(int index, DesignState state)
		{
			// Negative indices are clamped to 0. Sketch states get a GUID entry, the state is
			// reset, and any active section view is cleared on every insertion.
			states.insert((index >= 0) ? index : 0, state);
			if (state.definesSketch())
			{
				addToGuidTable(state.getDefinedSketchLocal());
			}
			state.reset();
			setCurrentSectionView(null);
		}

		private bool needsAGuidTableEntry(DesignPlane candidatePlane)
		{
			// True only for an associated plane whose producer has a proxy targeting a
			// DesignSlave.
			if (candidatePlane != null && candidatePlane is DesignAssociatedPlane)
			{
				Sequence proxies = ((DesignAssociatedPlane)(candidatePlane)).getGeometryProducer().getAllProxies();
				ForwardIterator iterator = proxies.start();
				while (!iterator.atEnd())
				{
					OperationTargetProxy proxy = ((OperationTargetProxy)(iterator.nextElement()));
					if (proxy.getProxiedTarget() is DesignSlave)
					{
						return true;
					}
				}
			}
			return false;
		}
		
		private void resetSketchAvailability(TopologyOperation operation, Sequence sketchStates, int baseIndex)
		{
			Sequence sketches = operation.getSketches();
			Sequence sketchXYZs = operation.getSketchXYZs();
			// Every state defining one of the operation's sketches or 3D sketches is reset. When a
			// list is given, those positioned after baseIndex are also collected in history order,
			// which is the order moveState reinserts them.
			if (!sketches.isEmpty() || !sketchXYZs.isEmpty())
			{
				ForwardIterator iterator = states.start();
				while (iterator.hasMoreElements())
				{
					DesignState state = ((DesignState)(iterator.nextElement()));
					DesignSketch stateSketch = state.getDefinedSketchLocal();
					DesignSketchXYZ stateSketchXYZ = state.getDefinedSketchXYZLocal();
					if (stateSketch != null)
					{
						ForwardIterator sIterator = sketches.start();
						while (sIterator.hasMoreElements())
						{
							if (stateSketch == ((DesignSketch)(sIterator.nextElement())))
							{
								state.reset();
								if (sketchStates != null && baseIndex < findStateIndex(state))
								{
                                    sketchStates.add(state);
								}
								break;
							}
						}
					}

					if (stateSketchXYZ != null)
					{
						ForwardIterator sIterator = sketchXYZs.start();
						while (sIterator.hasMoreElements())
						{
							if (stateSketchXYZ == ((DesignSketchXYZ)(sIterator.nextElement())))
							{
								state.reset();
								if (sketchStates != null && baseIndex < findStateIndex(state))
								{
                                    sketchStates.add(state);
								}
								break;
							}
						}
					}
				}
			}
		}

		private Sequence getPlanesFromStates()
		{
			return getPlanesFromStates(false);
		}
		
		private Sequence getPlanesFromStates(bool asPlaneStatePairs)
		{
			Sequence result = new Array();
			ForwardIterator iterator = states.start();
			while (!iterator.atEnd())
			{
				DesignState state = ((DesignState)(iterator.nextElement()));
				DesignOperation operation = state.getOperationLocal();
				if (operation is DesignPlaneOperation)
				{
					IDesignPlane plane = ((DesignPlaneOperation)(operation)).getPlane();
					// Primary planes are always included; other planes only when their state is
					// applied and not pending. The flag selects plane-and-state pairs or bare
					// planes.
					if (plane is IDesignPrimaryPlane || (state.isApplied() && !state.isPending()))
					{
						if (asPlaneStatePairs)
						{
                            result.add(new Pair(plane, state));
						}
						else
						{
                            result.add(plane);
						}
					}
				}
			}
			return result;
		}

		private Sequence getAxesFromStates()
		{
			return getAxesFromStates(false);
		}
		
		private Sequence getAxesFromStates(bool asAxisStatePairs)
		{
			Sequence result = new Array();
			ForwardIterator iterator = states.start();
			while (!iterator.atEnd())
			{
				DesignState state = ((DesignState)(iterator.nextElement()));
				DesignOperation operation = state.getOperationLocal();
				if (operation is DesignAxisOperation)
				{
					IDesignAxis axis = ((DesignAxisOperation)(operation)).getAxis();
					if (axis is IDesignPrimaryAxis || (state.isApplied() && !state.isPending()))
					{
						if (asAxisStatePairs)
						{
                            result.add(new Pair(axis, state));
						}
						else
						{
                            result.add(axis);
						}
					}
				}
			}
			return result;
		}

		private Sequence getPointsFromStates()
		{
			return getPointsFromStates(false);
		}
		
		private Sequence getPointsFromStates(bool asPointStatePairs)
		{
			Sequence result = new Array();
			ForwardIterator iterator = states.start();
			while (!iterator.atEnd())
			{
				DesignState state = ((DesignState)(iterator.nextElement()));
				DesignOperation operation = state.getOperationLocal();
				if (operation is DesignPointOperation)
				{
					IDesignPoint point = ((DesignPointOperation)(operation)).getPoint();
					if (point is IDesignPrimaryPoint || (state.isApplied() && !state.isPending()))
					{
						if (asPointStatePairs)
						{
                            result.add(new Pair(point, state));
						}
						else
						{
                            result.add(point);
						}
					}
				}
			}
			return result;
		}

		private bool checkName(System.String candidate)
		{
			// True when no state in the list, available or not, already uses the candidate name.
			ForwardIterator iterator = states.start();
			while (!iterator.atEnd())
			{
				if (candidate.Equals(((INameProducer)(((DesignState)(iterator.get())))).getName()))
				{
					return false;
				}
				iterator.advance();
			}
			return true;
		}
	}
}
