/*
 * Binds the design session to its workspace and design, reacts to parameter and exploded-view
 * changes, keeps geometry associations and inter-design constraints in step, closes and commits 2D
 * and 3D sketch sessions, and builds inter-design matings and operation target proxies. Parameter
 * changes and 3D sketch updates follow one pattern: start observing on the observation context,
 * unapply the viewing parameters, regenerate or update the design, reapply the viewing parameters,
 * then stop observing. Only setDesignWorkspace sets the design, the parameter table and the
 * operation and geometry factories; setLightPartWorkspace binds a workspace without them.
 * newMasterInternal gives each new master in an assembly a NullMateOperation placeholder mating,
 * which newMasterMating later fills in with a real plane constraint, or adds a new mating beside
 * it when no placeholder is found. Assembly-only steps are skipped or return null when the design
 * is not a DesignAssembly.
 */
namespace com.renvonix.design.server
{
	using DesignConfiguration = com.renvonix.design.server.DesignConfiguration;
	using com.renvonix.design.sketchXYZ;
	using com.renvonix.design.light;
	using com.renvonix.topology;
	using com.renvonix.design.ops;
	using com.renvonix.engineering.server;
	using DesignOperationFactory = com.renvonix.design.ops.DesignOperationFactory;
	using SheetMetalOperationFactory = com.renvonix.design.ops.SheetMetalOperationFactory;
	using com.renvonix.design.server.sketchXYZ;
	using Restorer = com.renvonix.utils.Restorer;
	using ErrorHandling = com.renvonix.utils.ErrorHandling;
	using Guid = com.renvonix.utils.Guid;
	using Base64 = com.renvonix.utils.Base64;
	using SerializedWorkspace = com.renvonix.utils.SerializedWorkspace;
	using PropertyTree = com.renvonix.utils.PropertyTree;
	using PlaneXYZ = com.renvonix.geometry.PlaneXYZ;
	using RemotePlaneProducerXYZ = com.renvonix.geometry.IRemotePlaneProducerXYZ;
	using com.renvonix.executive.license;
	using com.renvonix.constraint;
	using com.renvonix.net;
	using LStringWithArguments = com.renvonix.executive.locale.LStringWithArguments;
	using ObservationNote = com.renvonix.utils.ObservationNote;
	using com.renvonix.parametrics;
	using com.renvonix.parametrics.server;

	public partial class DesignSession : EngineeringSession, IDesignSessionServerOnly
	{
		//
		// File operations
		//

		public virtual void setImportFilePath(string filepath)
		{
			// The path is stored as given, with no check, and getImportFilePath returns it
			// unchanged.
			this.filePath = filepath;
		}

		public virtual string getImportFilePath()
		{
			return this.filePath;
		}

		/// <summary>
		/// Return all the states of the design.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence getAllStates()
		{
			// Returns the design's own state sequence rather than a copy made here, so callers see
			// the design's states directly.
			com.fenvovio.jgl.Sequence allStates = this.design.getStates();

			return allStates;
		}

		#region Notify methods
		//- - - - - - - - - - - - - - - - - - - - - - - - - 
		// notify methods
		//- - - - - - - - - - - - - - - - - - - - - - - - - 

		/// <summary>
		/// Posts a modify note for the exploded view against the owned design.
		/// </summary>
		public virtual void notifyExplodedViewChange(AssemblyExplodedView inputExplodedView)
		{
			// The note is posted against the design owned by the local workspace, not against the
			// this.design field.
			getObservationContext().newModifyNote(inputExplodedView, getWorkspaceLocal().getOwnedDesign());
		}

		/// <summary>
		/// Regenerates the design when automatic regeneration is on.
		/// </summary>
		public override void updateCurrentInhabitants()
		{
			// With automatic regeneration off, the call does nothing and the design keeps its
			// stale geometry until regenerated some other way.
			if (this.autoRegenerate)
			{
				regenerateDesign(false);
			}
		}

		/// <summary>
		/// Reacts to a parameter transaction.  While a sketch session is open only a note is posted,
		/// otherwise the design is regenerated now or marked for a later dimension update.
		/// </summary>
		public override void updateParameterChanges(ParameterTransaction transaction)
		{
			DesignSession threadSelf = this;

			// While either a 2D or a 3D sketch session is open, nothing is regenerated; the
			// transaction is only recorded as a modify note on the design.
			if (this.currentSketchSession != null || this.currentSketchXYZSession != null)
			{
				getObservationContext().newModifyNote(transaction, this.design);
			}
			else
			{
				// Observing is started before any change and stopped at the end, so regeneration
				// and dimension updates happen inside one observation bracket.
				getObservationContext().startObserving();
				com.fenvovio.jgl.Sequence viewingParameters = threadSelf.unapplyViewingParameters();
				// Regeneration is forced even when it is deferred, so the next regeneration cannot
				// skip this change.
				this.design.forceRegeneration(true);
				if (!this.autoRegenerate)
				{
					// Records that dimensions are out of date because the regeneration that would
					// update them was deferred.
					this.dimensionUpdateRequired = true;
				}
				else
				{
					this.dimensionUpdateRequired = false;
					// Regeneration comes before updateDimensions, so dimensions are updated from
					// the regenerated geometry.
					this.design.regenerate(this);
					this.design.updateDimensions();
				}
				threadSelf.reapplyViewingParameters(viewingParameters);
				getObservationContext().stopObserving();
			}
		}

		#endregion

		#region Design Geometry Stuff
		//- - - - - - - - - - - - - - - - - - - - - - - -
		// design geometry
		//- - - - - - - - - - - - - - - - - - - - - - - -

		/// <summary>
		/// Associate geometry with, for instance, a planar face.
		/// </summary>
		public virtual IMating addGeometryAssociation(IDesignAssociatedGeometry geometry)
		{
			DesignSession threadSelf = this;
			IMating newMating;

			// Associations exist only for assemblies; any other design gets null and nothing is
			// changed.
			if (this.design is DesignAssembly)
			{
				// The current count of all matings goes to the two-argument overload; with three
				// matings in the assembly it receives 3.
				newMating = threadSelf.addGeometryAssociation(geometry, ((DesignAssembly) this.design).getAllMatings().size());
			}
			else
			{
				newMating = null;
			}

			return newMating;
		}

		/// <summary>
		///   Allow other sessions to see our derived geometry.
		/// </summary>
		public virtual void addInterDesignConstraint(IDesignReferenceGeometry geometry)
		{
			// Only associated planes take part; any other reference geometry is ignored.
			if (geometry is IDesignAssociatedPlane)
			{
				// The remote interface is narrowed through the ORB to the concrete plane class the
				// design method takes.
				DesignAssociatedPlane plane = (DesignAssociatedPlane) orb.narrow(((IDesignAssociatedPlane) geometry));

				// Without a design the call is a no-op.
				if (this.design != null)
				{
					this.design.addInterDesignConstraint(plane);
				}
			}
		}

        /// <summary>
        /// Break a geometry association and remove the matings associated with it.
        /// </summary>
        public virtual Restorer removeGeometryAssociation(IDesignAssociatedGeometry geometry)
        {
            DesignSession threadSelf = this;
            Restorer restorer;


            // Only assemblies hold matings; for any other design nothing is changed and null is
            // returned.
            if (this.design is DesignAssembly)
            {
                // First pass: every mating that uses the geometry as a proxied object is
                // unapplied; removal of the associated matings follows below.
                com.fenvovio.jgl.Sequence allMatings = ((DesignAssembly) this.design).getAllMatings();
                com.fenvovio.jgl.ForwardIterator iterator = allMatings.start();
                while (!iterator.atEnd())
                    {
                    Mating mating = (Mating)iterator.nextElement();
                    if (mating.usesProxiedObject(geometry))
                        {
                        mating.unApply();
                        }
                    }
                // A point from a direct-entry producer whose reference set is fixed is unfixed
                // first, since the point must not be held fixed while it is removed.
                if (geometry is DesignAssociatedPoint && ((DesignAssociatedPoint) geometry).getGeometryProducer() is DirectEntryPointProducer && geometry.getReferenceSet().isFixed())
                    {   // must let go of free spot to remove
                    geometry.getReferenceSet().unfix();
                    }
                // now kill geometry
                com.fenvovio.jgl.Sequence matings = ((DesignAssembly) this.design).getAssociatedMatings(geometry);
                // A restorer exists only when the geometry has associated matings; with none, or a
                // null sequence, null is returned.
                if (matings != null && !matings.isEmpty())
                    {
                    // The restorer from implementRemoveMatings is handed back to the caller.
                    restorer = threadSelf.implementRemoveMatings(matings, false);
                    }
                else
                    {
                    restorer = null;
                    }
                }
            else
                {
                restorer = null;
                }

            return restorer;
        }

        /// <summary>
        ///  Disallow other sessions to see our derived geometry.
        /// </summary>
        public virtual void removeInterDesignConstraint(IDesignReferenceGeometry geometry)
        {
            if (geometry is IDesignAssociatedPlane)
            {
                // Mirrors addInterDesignConstraint: the plane is narrowed and removed from the
                // design's inter-design constraints only when a design is bound.
                DesignAssociatedPlane plane = (DesignAssociatedPlane) orb.narrow(((IDesignAssociatedPlane) geometry));

                if (this.design != null)
                {
                    this.design.removeInterDesignConstraint(plane);
                }
            }
        }

        #endregion

        #region Session Operations
        //- - - - - - - - - - - - - - - - - - - - - - - -
        // session operations
        //- - - - - - - - - - - - - - - - - - - - - - - -
		public virtual DesignWorkspace getWorkspaceLocal()
		{
			return this.workspace;
		}

		public virtual Design getDesign()
		{
			return this.design;
		}

		/// <summary>
		/// Returns true if the member is the same instance as the root member.
		/// </summary>
		public virtual bool isRootMember(IDesignMember member)
		{
			// The comparison is by reference, so an equal but different member object is not the
			// root member.
			return member == this.rootMember;
		}

		public virtual void setInclusionPath(com.fenvovio.jgl.Sequence newPath)
		{
			this.inclusionPath = newPath;
		}

		public virtual void setReplicationCopy(SerializedWorkspace copyWorkspace)
		{
			this.copyWorkspace = copyWorkspace;
		}

		public virtual void setRootMember(IDesignMember newRootMember)
		{
			this.rootMember = newRootMember;
		}

		/// <summary>
		/// Fills in the host, user and workspace name of this session.
		/// </summary>
		public virtual void getSessionProperties(PropertyTree properties)
		{
			properties.setProperty(HOSTNAME_PROPERTY, getHostname());
			properties.setProperty(USER_PROPERTY, getUserContext().ToString());
			// The workspace's "name" property is cast to string; a value of another type throws an
			// InvalidCastException here.
			properties.setProperty(WORKSPACE_NAME_PROPERTY, (string) this.workspace.getProperty("name"));
		}

		/// <summary>
		/// Binds the session to its workspace; may only be called once.
		/// </summary>
		public virtual void setDesignWorkspace(DesignWorkspace workspace)
		{
			// A second call trips this assertion, since the workspace field is already set.
			ErrorHandling.assert(this.workspace == null);
			this.workspace = workspace;
			// The design is taken from the workspace first because initializeEngineeringSession
			// needs its parameter table.
			this.design = workspace.getOwnedDesignLocal();
			// Each binding gets a fresh configuration context and an observation context tied to
			// this session.
			initializeEngineeringSession(workspace, this.design.getParameterTable(), new ConfigurationContext(), new DesignSession.DesignObservationContext(this));
			// The factories are built after engineering-session initialization and hold a
			// reference to this session or workspace.
			this.operationFactory = new DesignOperationFactory(this);
			this.sheetMetalOperationFactory = new SheetMetalOperationFactory(this);
			this.geometryFactory = new DesignGeometryFactory(workspace);
			// A workspace flagged as dirty on load makes the session dirty at once.
			if (this.workspace.getDirtyWhenLoading())
			{
				makeDirty();
			}
		}

		public virtual void setLightPartWorkspace(LightPartWorkspace lightPartWorkspace)
		{
			// Unlike setDesignWorkspace, there is no single-binding assertion, the design field is
			// not set, and parameter table, configuration and observation contexts are passed as
			// null.
			this.workspace = lightPartWorkspace;
			initializeEngineeringSession(lightPartWorkspace, null, null, null);
		}
		#endregion

		#region Sketch-In-Place
		//- - - - - - - - - - - - - - - - - - - - - - - - -
		// sketches
		//- - - - - - - - - - - - - - - - - - - - - - - - -
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public virtual RemotePlaneProducerXYZ getCurrentSketchPlane()  //com.renvonix.topology.TopologyException
		{
			// Returns null when no sketch plane proxy is set; otherwise the proxy is resolved
			// against the workspace, which may throw a TopologyException.
			return this.currentSketchPlaneProxy == null ? null : this.currentSketchPlaneProxy.findPlanarTarget(getWorkspace());
		}

		/// <summary>
		/// Ends the current 3D sketch session by updating the edited sketch, or by removing its
		/// state when a newly defined sketch was left empty.
		/// </summary>
		public virtual void modifySketchXYZInternal()
		{
			DesignSession threadSelf = this;

			// Without an open 3D sketch session the call does nothing.
			if (this.currentSketchXYZSession != null)
			{
				// The sketch session's pending changes are reset before its sketch is read.
				this.currentSketchXYZSession.resetChanges();
				com.renvonix.design.server.sketchXYZ.DesignSketchXYZ designSketch = (com.renvonix.design.server.sketchXYZ.DesignSketchXYZ) orb.narrow(this.currentSketchXYZSession.getDesignSketchXYZ());

				if (designSketch != null)
				{
					com.renvonix.design.server.sketchXYZ.SketchXYZ sketch = (com.renvonix.design.server.sketchXYZ.SketchXYZ) designSketch.getSketchXYZ();
					// The design session's own changes are reset and the session marked dirty on
					// both branches below.
					resetChanges();
					base.makeDirty();
					// A sketch that was newly defined in this session and still has no figure is
					// removed together with its state rather than kept empty.
					if (designSketch.getOperation() is DefineSketchXYZOperation && sketch.getFigure() == null)
					{
						getObservationContext().newRemoveNote(designSketch, this.design, IDesignSession.ENDSKETCHXYZMODE);
						DesignState state = (DesignState)designSketch.getOperation().getState();
						// The configuration context learns of the deletion before
						// implementRemoveState removes the state.
						this.design.getConfigurationContext().onDelete(state);
						threadSelf.implementRemoveState(state);
					}
					else
					{
						getObservationContext().startObserving();
						// Same unapply, update, reapply pattern as updateParameterChanges, inside
						// one observation bracket.
						com.fenvovio.jgl.Sequence viewingParameters = threadSelf.unapplyViewingParameters();
						designSketch.setSketch(sketch);
						// updateSketchXYZ returns the state that holds the sketch, which is then
						// reported to the configuration context.
						DesignState state = this.design.updateSketchXYZ(designSketch);
						this.design.getConfigurationContext().onModifyDesignState(state);
						threadSelf.updateCurrentState();
						getObservationContext().newModifyNote(designSketch, this.design, IDesignSession.ENDSKETCHXYZMODE);
						threadSelf.reapplyViewingParameters(viewingParameters);
						getObservationContext().stopObserving();
					}
				}
				// The session is cleared whether the sketch was removed or updated, so a second
				// call does nothing.
				this.currentSketchXYZSession = null;
			}
		}

		/// <summary>
		/// Closes the current sketch session and records the new sketch as a session change.
		/// </summary>
		public virtual void newSketchInternal(bool adjustPlane)
		{
			try
			{
				// With no open 2D sketch session there is nothing to record, and the method
				// returns quietly.
				if (this.currentSketchSession == null)
				{
					return;
				}
				// The session, its block definition, actual plane, plane proxy and pending name
				// are captured before the field is cleared, because the recorded change needs them
				// afterwards.
				DesignSketchSession sketchSession = this.currentSketchSession;
				BlockDefinition blockDefinition = this.currentSketchSession.getBlockDefinition();
				PlaneXYZ actualPlane = this.currentSketchSession.getActualPlane();
				OperationTargetProxy planeProxy = this.currentSketchPlaneProxy;
				string sketchName = this.newSketchName;

				// The session is reset and dropped as current before NewSketchItem is built and
				// recorded.
				this.currentSketchSession.resetChanges();
				this.currentSketchSession = null;
				recordSessionChange(new DesignSession.NewSketchItem(this, sketchSession, actualPlane, planeProxy, blockDefinition, sketchName, adjustPlane));
				getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__NEW_7"));
			}
			catch (System.Exception exception)
			{
				// Any exception is wrapped and handed to handleException instead of reaching the
				// caller.
				handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception));
			}
		}

		/// <summary>
		/// Closes the current 3D sketch session and records the new sketch as a session change.
		/// </summary>
		public virtual void newSketchXYZInternal()
		{
			try
			{
				if (this.currentSketchXYZSession == null)
				{
					return;
				}
				// Same capture, clear and record order as newSketchInternal, with the 3D session
				// and its local sketch.
				com.renvonix.design.server.sketchXYZ.SketchXYZSession sketchSession = this.currentSketchXYZSession;
				com.renvonix.design.server.sketchXYZ.SketchXYZ sketch = this.currentSketchXYZSession.getSketchLocal();
				string sketchName = this.newSketchName;

				this.currentSketchXYZSession.resetChanges();
				this.currentSketchXYZSession = null;
				recordSessionChange(new DesignSession.NewSketchXYZItem(this, sketchSession, sketch, sketchName));
				getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__NEW_7"));
			}
			catch (System.Exception exception)
			{
				handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception));
			}
		}

		public virtual IDesignSketch commitSketchSession()
		{
			// Defaults chain to the full overload: adjust the sketch plane, drop an empty sketch,
			// and use no parent state.
			return commitSketchSession(true);
		}

		public virtual IDesignSketch commitSketchSession(bool adjustSketchPlane)
		{
			return commitSketchSession(adjustSketchPlane, false);
		}

		public virtual IDesignSketch commitSketchSession(bool adjustSketchPlane, bool keepEmptySketch)
		{
			return commitSketchSession(adjustSketchPlane, keepEmptySketch, null);
		}

		/// <summary>
		/// Commits the current sketch session, as a child of the given state when one is given.
		/// </summary>
		public virtual IDesignSketch commitSketchSession(bool adjustSketchPlane, bool keepEmptySketch, IDesignState parent)
		{
			IDesignSketch sketch;

			// With no open 2D sketch session nothing is committed and null is returned.
			if (this.currentSketchSession != null)
			{
				if (parent == null)
				{
					// The session's sketch is read before commit; it is null for a newly defined
					// sketch, in which case the sketch defined by the current state after commit
					// is returned.
					IDesignSketch sessionSketch = this.currentSketchSession.getDesignSketch();
					this.currentSketchSession.commit(keepEmptySketch, adjustSketchPlane);
					DesignState currentState = this.design.getCurrentStateLocal();
					if (sessionSketch != null)
					{
						sketch = sessionSketch;
					}
					else
					{
						sketch = currentState.getDefinedSketch();
					}
				}
				else
				{
					// With a parent, the sketch is committed as a child of that state, and the
					// result is the sketch defined by the parent's current child state.
					DesignState parentState = (DesignState) orb.narrow(parent);
					this.currentSketchSession.commitAsChild(keepEmptySketch, adjustSketchPlane, parentState);
					DesignState childState = parentState.getCurrentChildState();
					sketch = childState.getDefinedSketch();
				}
			}
			else
			{
				sketch = null;
			}

			return sketch;
		}

		public virtual com.renvonix.design.sketchXYZ.IDesignSketchXYZ commitSketchXYZSession(bool keepEmptySketch)
		{
			com.renvonix.design.sketchXYZ.IDesignSketchXYZ sketch;

			// Same rule as the 2D commit without a parent: the session's own sketch when it has
			// one, otherwise the sketch defined by the current state after commit; null with no 3D
			// session.
			if (this.currentSketchXYZSession != null)
			{
				com.renvonix.design.sketchXYZ.IDesignSketchXYZ sessionSketch = this.currentSketchXYZSession.getDesignSketchXYZ();
				this.currentSketchXYZSession.commit(keepEmptySketch);
				DesignState currentState = this.design.getCurrentStateLocal();
				if (sessionSketch != null)
				{
					sketch = sessionSketch;
				}
				else
				{
					sketch = currentState.getDefinedSketchXYZ();
				}
			}
			else
			{
				sketch = null;
			}

			return sketch;
		}

		#endregion

		#region Mating
		//- - - - - - - - - - - - - - - - - - - - - - -
		// mating
		//- - - - - - - - - - - - - - - - - - - - - - -

		/// <summary>
		/// Creates a master on the inclusion and, in an assembly, a placeholder mating for it.
		/// </summary>
		public virtual IDesignMaster newMasterInternal(IDesignInclusion inclusion, Guid guid, OperationTargetProxy proxy)
		{
			// Both the inclusion and the proxy are narrowed before newMaster uses them.
			DesignInclusion designInclusion = (DesignInclusion) orb.narrow(inclusion);
			proxy.narrowSelf();
			DesignMaster master = designInclusion.newMaster(guid, proxy);

			// In an assembly each new master also gets a placeholder mating.
			if (this.design is DesignAssembly)
			{
				string matingName = null;
				try
				{
					if (master.getMember() != null)
					{
						// The mating is named after the owner of the member's part; any failure
						// while getting the name leaves it null.
						matingName = master.getMember().getPart().getOwner().getName();
					}
				}
				catch (System.Exception)
				{
					// the mating stays unnamed
				}
				// The placeholder carries a NullMateOperation; newMasterMating later finds it by
				// master and replaces the operation and name.
				NullMateOperation operation = new NullMateOperation(getWorkspaceLocal());
				((DesignAssembly) this.design).newMating(operation, matingName, false, master);
			}

			return master;
		}

		public virtual void rememberAutographInternal(OperationTargetProxy proxy)
		{
			// An autograph is remembered only when the proxy lacks a full one, so repeated calls
			// leave a complete autograph untouched.
			if (!proxy.hasFullAutograph())
			{
				proxy.rememberAutograph(getWorkspaceLocal());
			}
		}

        public virtual void newMasterMating(OperationTargetProxy currentProxy, IRemote targetObject, OperationTargetProxy sourceProxy, DesignMaster inputMaster)
        {
            // The scan below keeps going while coast equals this value, that is, while coast stays
            // true.
            bool up = true;
            IParameterTransaction parameterTransaction;
            parameterTransaction = getCurrentParameterTransaction();
            DesignInclusion inclusion = inputMaster.getInclusion();
            // The guid of the slave that currentProxy proxies is handed to each constraint
            // operation built below.
            Guid xguid = ((IDesignSlave) currentProxy.getProxiedTarget()).getGuid();
            string id2 = "";
            // The instance part of the mating name is the owner name of the design included by the
            // original member's inclusion.
            string instname = inputMaster.getProxy().getMemberOriginal().getInclusion().getIncludedDesign().getOwner().getName();

            string concatname;
            InterDesignOperation operation = null;
            DesignAssembly assembly;

            // A sketch target becomes a coincident-plane constraint, and its name part is the
            // sketch owner's name, a hyphen and the sketch name.
            if (targetObject is IDesignSketch)
            {
                IDesignSketch sketch = (IDesignSketch) targetObject;
                id2 = sketch.getOwner().getName() + "-" + sketch.getName();
                // With a null member, newTargetProxy builds a master proxy from the target object
                // alone.
                OperationTargetProxy targetPlane = newTargetProxy(null, targetObject);
                targetPlane.setTargetRemote(true);
                operation = new CoincidentPlaneConstraintOperation(getWorkspaceLocal(),8,targetPlane,sourceProxy, inclusion, null, true,true,false,true,xguid);

                assembly = (DesignAssembly) this.design;
            }
            else if (targetObject is IDesignAssociatedPlane)
            {
                // For an associated plane, the constraint operation class is chosen from the
                // plane's geometry producer type, tested in the order below.
                IDesignAssociatedPlane plane = (IDesignAssociatedPlane)orb.narrow(targetObject);
                IGeometryProducer producer = (IGeometryProducer) orb.narrow((plane).getGeometryProducer());
                OperationTargetProxy targetPlane = newTargetProxy(null, plane);
                targetPlane.setTargetRemote(true);
                id2 = plane.getOwner().getName() + "-" + plane.getName();
                if (producer is IOffsetPlaneProducer)
                {
                    operation = new OffsetPlaneConstraintOperation(getWorkspaceLocal(),8,targetPlane,sourceProxy, inclusion, null, true,true,false,true,xguid);
                }
                else if (producer is IAxisAnglePlaneProducer)
                {
                    operation = new AxisAnglePlaneConstraintOperation(getWorkspaceLocal(),8,targetPlane,sourceProxy, inclusion, null, true,true,false,true,xguid);
                }
                else if (producer is IOffsetPointPlaneProducer)
                {
                    operation = new OffsetPointPlaneConstraintOperation(getWorkspaceLocal(),8,targetPlane,sourceProxy, inclusion, null, true,true,false,true,xguid);
                }
                else if (producer is IPointAxisPlaneProducer)
                {
                    operation = new PointAxisPlaneConstraintOperation(getWorkspaceLocal(),8,targetPlane,sourceProxy, inclusion, null, true,true,false,true,xguid);
                }
                else if (producer is ITwoAxesPlaneProducer)
                {
                    operation = new TwoAxesPlaneConstraintOperation(getWorkspaceLocal(),8,targetPlane,sourceProxy, inclusion, null, true,true,false,true,xguid);
                }
                else if (producer is ITangentPlaneProducer)
                {
                    operation = new TangentPlaneConstraintOperation(getWorkspaceLocal(),8,targetPlane,sourceProxy, inclusion, null, true,true,false,true,xguid);
                }
                else if (producer is ITangentSlopePlaneProducer)
                {
                    operation = new TangentSlopePlaneConstraintOperation(getWorkspaceLocal(),8,targetPlane,sourceProxy, inclusion, null, true,true,false,true,xguid);
                }
                else if (producer is IThreePointPlaneProducer)
                {
                    operation = new ThreePointPlaneConstraintOperation(getWorkspaceLocal(),8,targetPlane,sourceProxy, inclusion, null, true,true,false,true,xguid);
                }
                else if (producer is IEdgeEndPlaneProducer)
                {
                    operation = new EdgeEndPlaneConstraintOperation(getWorkspaceLocal(),8,targetPlane,sourceProxy, inclusion, null, true,true,false,true,xguid);
                }
            }
            // With id2 "Owner-Plane1" and instname "Sub" the name becomes "<Owner-Plane1>
            // <Sub>§", with two spaces between the parts.
            concatname = "<" + id2 + ">  <" + instname + ">§";

            //if we're here, we have figured out what needs doing.
            //HOWEVER, we have not checked if we are updating an existing
            //mating.  So we check for that condition first and bag out
            //if we should just update.

            com.fenvovio.jgl.Sequence matings = ((DesignAssembly) this.design).getAllMatings();
            // The mating list is cast to an assembly's, and scanned backwards from the last mating
            // through the trailing run of inter-design matings.
            int i = matings.size();
            bool coast = true;
            bool done = false;
            while ((i > 0) && (coast == up))
                 {
                i = i - 1;
                Mating mating = (Mating) matings.at(i);
                // The scan stops at the first mating, counting back, that is not an inter-design
                // mating.
                if (mating.isInterDesignMating())
                    {
                    // A placeholder for this same master is updated in place with the new
                    // operation and name, and no new mating is made.
                    if (mating.getOperationLocal() is NullMateOperation)
                        {
                        if (((InterDesignMating) mating).getMaster().Equals(inputMaster))
                            {
                            mating.setOperation(operation);
                            mating.setName(concatname);
                            done = true;
                            break;
                            }
                        }
                    else if (mating.getOperationLocal() is MateOperation)
                        {
                        // A mate operation with the same first target keeps the scan going; one
                        // with another first target stops it, as any other operation type does.
                        if (!((MateOperation)mating.getOperationLocal()).getFirstTarget().Equals(operation.getFirstTarget()))
                            {
                            coast = false;
                            }
                        }
                    else
                        {
                        coast = false;
                        }
                    }
                else
                    {
                    coast = false;
                    }
                }
            // Example: with matings [A plain, B placeholder of master M2, C placeholder of master
            // M1] and input M1, C is updated; with input M3, C and B are passed and A stops the
            // scan, so a new mating is added.
            if (!done)
                {
                ((DesignAssembly) this.design).newMating(operation, concatname, true, inputMaster);
                }
       }

		/// <summary>
		/// Removes every inter-design mating whose first or second target is the given object.
		/// </summary>
		public virtual void removeMasterMating(IRemote targetObject, OperationTargetProxy sourceProxy, DesignMaster inputMaster)
		{
			// Matings come from the workspace's owned design through the remote interface, and the
			// design is assumed to be an assembly.
			IDesignAssembly assembly = (IDesignAssembly) getWorkspace().getOwnedDesign();
			com.fenvovio.jgl.Sequence matings = assembly.getMatings();
			com.fenvovio.jgl.ForwardIterator iterator = matings.start();

			while (!iterator.atEnd())
			{
				Mating mating = (Mating)iterator.nextElement();
				// Placeholder matings and matings without an operation are skipped; the others are
				// taken to hold a MateOperation.
				if (mating is InterDesignMating && mating.getOperation() != null && !(mating.getOperation() is NullMateOperation))
				{
					IRemote firstTarget = (IRemote) ((MateOperation) mating.getOperation()).getFirstTarget();
					IRemote secondTarget = (IRemote) ((MateOperation) mating.getOperation()).getSecondTarget();
					// A mating is removed only when both targets are set and either one equals the
					// given object.
					if (firstTarget != null && secondTarget != null)
					{
						if (firstTarget.Equals(targetObject) || secondTarget.Equals(targetObject))
						{
							((DesignAssembly) assembly).removeMating(mating, false, false);
						}
					}
				}
			}
		}
		#endregion

		#region Release 1.2 Enabling

        public virtual OperationTargetProxy newTargetProxyWithSMOpcode(IMember targetMember, IRemote targetObject, int SMOpcode)
        {
			OperationTargetProxy proxy;

			// Only an edge with a nonzero opcode gets the four-argument proxy; any other target,
			// or opcode 0, goes through newTargetProxy.
			if (targetObject is IEdge && SMOpcode != 0)
			{

				proxy = new OperationTargetProxy((Member) orb.narrow(targetMember), orb.narrow(targetObject), 0, SMOpcode);
			}
			else
			{
				proxy = newTargetProxy((Member) orb.narrow(targetMember), orb.narrow(targetObject));
			}
			return proxy;
		}

        public virtual object findTargetFromProxy(object targetProxy)
        {
            object target;
            // Anything that is not an OperationTargetProxy resolves to null; a proxy is resolved
            // against this session's workspace.
            if (targetProxy is OperationTargetProxy)
            {
                target = ((OperationTargetProxy) targetProxy).findTarget(getWorkspace());
            }
            else
            {
                target = null;
            }
            return target;
        }

		/// <summary>
		/// Returns an Object suitable for setting as the target or parameter proxy on an
		/// Operation.  This proxy will be properly initialized.
		/// </summary>
		public virtual object createNewProxyObject(IMember targetMember, IRemote targetObject)
		{
			// Delegates to newTargetProxy and returns the proxy typed as object.
			return newTargetProxy(targetMember, targetObject);
		}
		/// <summary>
		///  Builds a target proxy for the member and object, taking the
		///  inclusion path of an in-place edit into account.
		/// </summary>
		public virtual OperationTargetProxy newTargetProxy(IMember targetMember, IRemote targetObject)
		{
			DesignSession threadSel = this;
			OperationTargetProxy ret;

			// Without a member the proxy refers to the narrowed target object alone.
			if (targetMember == null)
			{// no member - make master proxy
				ret = new OperationTargetProxy(orb.narrow(targetObject));
			}
			else
			{ 
				// see if in place and below
				com.fenvovio.jgl.Sequence inPlacePath = this.getInclusionPath();

				// A non-empty inclusion path means an in-place edit below the root session's
				// design.
				if (!inPlacePath.isEmpty()) // if editing in place
				{

					IDesignAssembly rootAssembly = (IDesignAssembly) ((DesignSession)this.getRootSession()).getWorkspace().getOwnedDesign();
					// The walk starts at the root session's assembly and follows the path until it
					// is empty, relying on findNextInclusionInPath to consume entries;
					// testInclusion ends as the deepest inclusion and designLink as the design it
					// includes.
					IDesignInclusion testInclusion = threadSel.findNextInclusionInPath(inPlacePath, rootAssembly);
					IDesign designLink;

					designLink = testInclusion.getIncludedDesign();
					while (!inPlacePath.isEmpty())
					{
						testInclusion = threadSel.findNextInclusionInPath(inPlacePath, designLink);
						designLink = testInclusion.getIncludedDesign();
					}

					IDesignInclusion memberInclusion;
					// A design member that is neither at the root nor at the leaf of the path is
					// swapped for its corresponding member at the root before its inclusion is
					// read.
					if ((targetMember is IDesignMember) && !threadSel.isMemberAtRootOrLeafOfInclusionPath((IDesignMember) targetMember))
					{
						targetMember = threadSel.getCorrespondingMemberAtRoot((IDesignMember) targetMember);
					}
					memberInclusion = targetMember.getInclusion();

					// When the member lies in the edited inclusion or downstream of it, a part
					// gets an untargeted proxy and any other design a proxy holding the member.
					if (testInclusion == memberInclusion || threadSel.isInclusionDownStream(testInclusion, memberInclusion))
					{ // we are in the downstream assembly
						if (designLink is IDesignPart)
						{ // use untargeted slave for geometry improvements
							ret = new OperationTargetProxy(orb.narrow(targetObject));
						}
						else
						{ // use live slave for sketch follower and other structures
							ret = new OperationTargetProxy((Member) orb.narrow(targetMember), targetObject);
						}
					}
					else if ((designLink is IDesignPart) && (targetMember is IDesignMember) && (testInclusion == threadSel.findLowestLevelInclusion((IDesignMember) targetMember)))
					{ // we are at head of path and reffing parts at that level
						ret = new OperationTargetProxy(orb.narrow(targetObject));
					}
					else
					{ // construct slave for deep geometry refs
						// All other in-place references get a proxy built on a forced slave for
						// the member and object.
						ret = new OperationTargetProxy(threadSel.forceSlave(targetMember, targetObject));
					}
				}
				else // we are in main design and slave it if not yet alive
				{
					// Outside an in-place edit the proxy holds the narrowed member and the target
					// object.
					ret = new OperationTargetProxy((Member) orb.narrow(targetMember), targetObject);
				}
			}
			return ret;
		}
		#endregion
	}
}
