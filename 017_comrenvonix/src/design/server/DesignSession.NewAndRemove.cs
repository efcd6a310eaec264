/*
 * Creates, modifies and removes design objects in a session: exploded views, reference geometry,
 * surfaces, sub-assembly and part inclusions, matings and sketch sessions, and regenerates the
 * design and its sub-designs. Most operations narrow client references to server classes with
 * orb.narrow, wrap the work in a change item given to recordSessionChange, and then post a
 * localized message through the collaboration session agent. Many assembly-only operations check
 * that design is a DesignAssembly and do nothing otherwise. Overload chains for newMating,
 * newMatings, newVersionInclusion and regenerateDesign fill in defaults and end in one full
 * overload. Preview variants call the assembly or implementation methods directly instead of
 * recording a change item.
 */
using System;

using com.renvonix.net;
using com.renvonix.utils;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.engineering.server;
using com.renvonix.design.ops;
using com.renvonix.design.server.sketchXYZ;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.engineering;
using com.renvonix.repository;
using com.renvonix.drawing;

namespace com.renvonix.design.server
{
	public partial class DesignSession : EngineeringSession, IDesignSessionServerOnly
	{
		/// <summary>
		/// The new view comes back through createdViews: the sequence is handed to
		/// NewExplodedViewItem and read back after recording, so the return value is whatever the
		/// item put in it.
		/// </summary>
		public virtual IAssemblyExplodedView newAssemblyExplodedView(System.String name, IAssemblyExplodedView inputExplodedView)
		{
			base.startRecordingAndObserving();

			// A null input gives a null expView, which is passed on to the item unchanged;
			// otherwise the client reference is narrowed to the server AssemblyExplodedView class.
			AssemblyExplodedView expView = (inputExplodedView != null) ? (com.renvonix.design.server.AssemblyExplodedView)orb.narrow(inputExplodedView) : null;
			com.fenvovio.jgl.Sequence createdViews = new com.fenvovio.jgl.Array();
			IAssemblyExplodedView newExplodedView = null;

			this.recordSessionChange( new NewExplodedViewItem( this, name, expView, createdViews ));

			this.stopRecordingAndObserving();
			// The message is posted after recording has stopped and uses the name argument as
			// given.
			this.getCollaborationSessionAgent().postSessionMessage(new com.renvonix.executive.locale.LStringWithArguments("SERVER_OPERATION__NEW_4_0", name));

			// Only the first entry is returned; an empty sequence gives null and any further
			// entries are ignored.
			if (createdViews.size() >= 1)
				newExplodedView = (IAssemblyExplodedView) createdViews.at(0);
			else
				newExplodedView = null;

			return newExplodedView;
		}
		
		/// <summary>
		/// The copy is recorded as an unnamed item; the "copy of" name built below is used only for
		/// the posted message, and a null input yields a null argument to the localized template.
		/// </summary>
		public virtual void newCopyOfAssemblyExplodedView(IAssemblyExplodedView inputExplodedView)
		{
			base.startRecordingAndObserving();

			AssemblyExplodedView expView = (inputExplodedView != null) ? (com.renvonix.design.server.AssemblyExplodedView) orb.narrow(inputExplodedView) : null;

			System.String name = LString.getLocalizedString("SERVER_COPY_OF_0",
				(expView == null) ? null : expView.getName());

			this.recordSessionChange(new NewUnnamedExplodedViewItem(this, expView));

			this.stopRecordingAndObserving();
			this.getCollaborationSessionAgent().postSessionMessage(new com.renvonix.executive.locale.LStringWithArguments("SERVER_OPERATION__NEW_5_0", name));
		}

		/// <summary>
		/// The factory builds the geometry from the producer, and the result is wrapped in the
		/// operation class matching its concrete type, tested in the order axis, plane, point; a
		/// null result or any other type returns null. Nothing is recorded or posted here.
		/// </summary>
		public virtual IDesignGeometryOperation newDesignGeometry(IGeometryProducer geometryProducer)
		{			
			NamedDesignInhabitant newDesignGeometry = this.geometryFactory.newDesignGeometry(geometryProducer);

			IDesignGeometryOperation designGeometryOperation;
			if (newDesignGeometry == null)
				designGeometryOperation = null;
			else if (newDesignGeometry is DesignAssociatedAxis)
				designGeometryOperation = new DesignAxisOperation((DesignAssociatedAxis)newDesignGeometry);
			else if (newDesignGeometry is DesignAssociatedPlane)
				designGeometryOperation = new DesignPlaneOperation((DesignAssociatedPlane)newDesignGeometry);
			else if (newDesignGeometry is DesignAssociatedPoint)
				designGeometryOperation = new DesignPointOperation((DesignAssociatedPoint)newDesignGeometry);
			else
				designGeometryOperation = null;

			return designGeometryOperation;
		}

		/// <summary>
		/// The producer is set through the type-specific setter and the same object is then wrapped
		/// like in newDesignGeometry. The three checks are separate ifs, so an object matching more
		/// than one type gets every matching setter; an object matching none is left unchanged and
		/// null is returned.
		/// </summary>
		public virtual IDesignGeometryOperation modifyDesignGeometry(NamedDesignInhabitant designGeometry, IGeometryProducer geometryProducer)
		{
			if (designGeometry is DesignAssociatedAxis)
			{
				((DesignAssociatedAxis)designGeometry).setAxisProducer(geometryProducer);
			}
			if (designGeometry is DesignAssociatedPlane)
			{
				((DesignAssociatedPlane)designGeometry).setPlaneProducer(geometryProducer);
			}
			if (designGeometry is DesignAssociatedPoint)
			{
				((DesignAssociatedPoint)designGeometry).setPointProducer(geometryProducer);
			}

			IDesignGeometryOperation designGeometryOperation;
			if (designGeometry is DesignAssociatedAxis)
				designGeometryOperation = new DesignAxisOperation((DesignAssociatedAxis)designGeometry);
			else if (designGeometry is DesignAssociatedPlane)
				designGeometryOperation = new DesignPlaneOperation((DesignAssociatedPlane)designGeometry);
			else if (designGeometry is DesignAssociatedPoint)
				designGeometryOperation = new DesignPointOperation((DesignAssociatedPoint)designGeometry);
			else
				designGeometryOperation = null;

			return designGeometryOperation;
		}

		/// <summary>
		/// The wrapper is cast straight to the server EntityStringWrapper class, so any other
		/// implementation throws InvalidCastException.
		/// </summary>
		public virtual com.renvonix.topology.ISolidBody getBodyFromWrapperWithLogOff(com.renvonix.topology.IEntityStringWrapper wrapper)
		{
			// The body is restored into this session's topology context with ACIS logging off.
			return ((com.renvonix.topology.server.EntityStringWrapper) wrapper).getBodyWithLoggingOff(this.workspace.getTopologyContext());
		}

		/// <summary>
		/// The surface is built directly in this session's workspace; nothing is recorded and no
		/// message is posted. The wrapper must be the server EntityStringWrapper class for the cast
		/// to succeed.
		/// </summary>
		public virtual IDesignSurface newDesignSurface(com.renvonix.topology.IEntityStringWrapper entityStringWrapper, TransformXYZ transform)
		{
			IDesignSurface designSurface = new DesignSurface(this.workspace, (com.renvonix.topology.server.EntityStringWrapper)entityStringWrapper, transform);

			return designSurface;
		}

		/// <summary>
		/// A plain cast, not orb.narrow, is used here, so only server DesignSurface instances are
		/// accepted; the transform is set without a change item.
		/// </summary>
		public virtual void modifyDesignSurface(IDesignSurface designSurface, TransformXYZ transform)
		{
			DesignSurface surface = (DesignSurface)designSurface;

			surface.setTransform(transform);
		}

		/// <summary>
		/// Only in an assembly: a new child session is created through sessionFactory with this
		/// session as the last argument, marked dirty, and its current version is included through
		/// newVersionInclusion. Returns null when the design is not an assembly, when the factory
		/// returns null, or when anything throws.
		/// </summary>
		public virtual IDesignInclusion newEmptyAssemblyInclusion(Profile userProfile, System.String name, TransformXYZ transformMatrix)
		{
			IDesignInclusion newEmptyAssemblyInclusion;
			try
			{
				if (this.design is DesignAssembly)
				{
					IDesignSession session = this.sessionFactory.newEmptyAssemblySession(base.getUserContext(), userProfile, name, this);
					if (session != null)
					{
						session.makeDirty();

						newEmptyAssemblyInclusion = this.newVersionInclusion(session.getWorkspace().getCurrentVersion(), transformMatrix);
						return newEmptyAssemblyInclusion;
					}
				}
			}
			catch (System.Exception e)
			{
                // The exception is wrapped as a java.lang.Throwable for handleException and not
                // rethrown, so the caller sees only the null result below.
                java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				this.handleException(t);
			}

			newEmptyAssemblyInclusion = null;
			return newEmptyAssemblyInclusion;
		}

		/// <summary>
		/// Same sequence as newEmptyAssemblyInclusion, but through newEmptyPartSession with the
		/// flag set to false.
		/// </summary>
		public virtual IDesignInclusion newEmptyPartInclusion(Profile userProfile, System.String name, TransformXYZ transformMatrix)
		{
			IDesignInclusion newEmptyPartInclusion;
			try
			{
				if (this.design is DesignAssembly)
				{
					IDesignSession session = this.sessionFactory.newEmptyPartSession(base.getUserContext(), userProfile, name, false, this);
					if (session != null)
					{
						session.makeDirty();

						newEmptyPartInclusion = this.newVersionInclusion(session.getWorkspace().getCurrentVersion(), transformMatrix);
						return newEmptyPartInclusion;
					}
				}
			}
			catch (System.Exception e)
			{
                java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				this.handleException(t);
			}

			newEmptyPartInclusion = null;
			return newEmptyPartInclusion;
		}

		/// <summary>
		/// Differs from newEmptyPartInclusion only in passing true as the newEmptyPartSession flag.
		/// </summary>
		public virtual IDesignInclusion newEmptySheetMetalInclusion(Profile userProfile, System.String name, TransformXYZ transformMatrix)
		{
			IDesignInclusion newEmptySheetMetalInclusion;
			try
			{
				if (this.design is DesignAssembly)
				{
                    IDesignSession session = this.sessionFactory.newEmptyPartSession(base.getUserContext(), userProfile, name, true, this);
					if (session != null)
					{
						session.makeDirty();

						newEmptySheetMetalInclusion = this.newVersionInclusion(session.getWorkspace().getCurrentVersion(), transformMatrix);
						return newEmptySheetMetalInclusion;
					}
				}
			}
			catch (System.Exception e)
			{
                java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				this.handleException(t);
			}

			newEmptySheetMetalInclusion = null;
			return newEmptySheetMetalInclusion;
		}

		public virtual void newImportedInclusion(Profile userProfile, RemoteFile remoteFile, ImportFileOperationOptions importFileOptions, Out @out)
		{
			try
			{
				if (this.design is DesignAssembly)
				{
					IEngineeringSession session = new ImportFileMediator(this, base.getUserContext(), userProfile, this.sessionFactory, null, base.getBusyBodyContext()).importFile(remoteFile, importFileOptions, @out, null);
					if (session is IDesignSession)
					{
						// A null transform becomes IDENTITY_TRANSFORM inside newVersionInclusion,
						// so the import is placed at the origin.
						newVersionInclusion(session.getEngineeringWorkspace().getCurrentVersion(), null);
						return;
					}

					System.String message = LString.getLocalizedString("SERVER_THIS_FILE_CANNOT");
					object argument = @out.getArgument();
					if (argument is com.fenvovio.jgl.Sequence)
					{
						(argument as com.fenvovio.jgl.Sequence).add(message);
					}

					// This throw is inside the try, so it is caught just below and passed to
					// handleException; the caller does not receive it.
					throw new InsertionException(this, "SERVER_THIS_FILE_CANNOT", true);
				}
			}
			catch (System.Exception e)
			{
                java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                this.handleException(t);
			}
		}

		public virtual void newMating(IParameterTransaction transaction, IDesignAssemblyOperation operation, System.String name)
		{
			// No mating master: passes null as the master, which resolves to the master-only
			// overload and so appends at the end.
			newMating(transaction, operation, name, null);
		}

		public virtual void newMating(IParameterTransaction transaction, IDesignAssemblyOperation operation, System.String name, int indexToUse)
		{
			// The null literal here binds to the DesignMaster parameter of the five-argument
			// overload, keeping the caller's index.
			newMating(transaction, operation, name, null, indexToUse);
		}

		public virtual void newMating(IParameterTransaction transaction, IDesignAssemblyOperation operation, System.String name, DesignMaster matingMaster)
		{
			// The default index is the current mating count, so with three matings the new one
			// goes at index 3, the end. The cast requires the design to be a DesignAssembly.
			newMating(transaction, operation, name, matingMaster, ((DesignAssembly)this.design).getNumberOfMatings());
		}

		/// <summary>
		/// Preview path: parameter changes are applied and implementNewMatings runs directly with a
		/// null sixth argument and a final true, with no change item, snapshots or message.
		/// </summary>
		public virtual void newMatingsForPreview(IMember fixedMember, IDesignMember transformedMember, TransformXYZ finalTransform, IParameterTransaction transaction,
			com.fenvovio.jgl.Sequence operations, com.fenvovio.jgl.Sequence names, int indexToInsert, Boolean regenerateAssembly)
		{
			this.applyParameterChanges(transaction);
			implementNewMatings(fixedMember, transformedMember, finalTransform, operations, names, null, indexToInsert, regenerateAssembly, true);
		}

		public virtual void newMatings(IMember fixedMember, IDesignMember transformedMember, TransformXYZ finalTransform, IParameterTransaction transaction,
			com.fenvovio.jgl.Sequence operations, com.fenvovio.jgl.Sequence names, int indexToInsert, Boolean regenerateAssembly)
		{
			// Starts from an empty snapshot sequence and applyFirstTime set to true.
			this.newMatings(new com.fenvovio.jgl.Array(0), true, fixedMember, transformedMember, finalTransform, transaction, 
				                    operations, names, indexToInsert, regenerateAssembly);							
		}

		/// <summary>
		/// Order inside the recording window: apply parameter changes, record the before-snapshot,
		/// record the NewMatingsItem, then record the after-snapshot taken from getSnapshot. The
		/// message names only the first entry of names.
		/// </summary>
		public virtual void newMatings(com.fenvovio.jgl.Sequence initialSnapshot, bool applyFirstTime, IMember fixedMember, IDesignMember transformedMember, TransformXYZ finalTransform, IParameterTransaction transaction,
			com.fenvovio.jgl.Sequence operations, com.fenvovio.jgl.Sequence names, int indexToInsert, Boolean regenerateAssembly)
		{
			base.startRecordingAndObserving();

			this.applyParameterChanges(transaction);

			// A null initialSnapshot skips only the before-snapshot; the after-snapshot is still
			// recorded.
			if (initialSnapshot != null)
				recordAssemblySnapshotBeforeChange(initialSnapshot);

			this.recordSessionChange(new NewMatingsItem(this, fixedMember, transformedMember, finalTransform, operations, names, indexToInsert, regenerateAssembly));

			recordAssemblySnapshotAfterChange(getSnapshot());

			this.stopRecordingAndObserving();
			this.getCollaborationSessionAgent().postSessionMessage(new com.renvonix.executive.locale.LStringWithArguments("SERVER_OPERATION__NEW_6_0", names.front()));
		}

		public virtual void newMating(IParameterTransaction transaction, IDesignAssemblyOperation operation, System.String name, DesignMaster matingMaster, int indexToInsert)
		{
			base.startRecordingAndObserving();

			// Parameter changes are applied inside the recording window and before the item is
			// recorded, so the item is built after the changed parameters are in place.
			this.applyParameterChanges(transaction);
			DesignAssemblyOperation op = (com.renvonix.design.ops.DesignAssemblyOperation)orb.narrow(operation);

			this.recordSessionChange(new NewMatingItem(this, op, name, matingMaster, indexToInsert));

			this.stopRecordingAndObserving();
			this.getCollaborationSessionAgent().postSessionMessage(new com.renvonix.executive.locale.LStringWithArguments("SERVER_OPERATION__NEW_6_0", name));
		}

		/// <summary>
		/// Only one sketch session can be active: a non-null currentSketchSession makes this throw.
		/// The plane proxy and name are stored in fields before the session is created, so they are
		/// in place when newInstance and setupSketchSession run. The field is assigned before
		/// setup, so if setup throws the field stays set.
		/// </summary>
		public virtual IDesignSketchSession newSketchSessionInternal(PlaneXYZ actualPlane, OperationTargetProxy planeProxy, System.String name, DesignSketch designSketch, bool beginSketchMode, bool adjustPlane)
		{
			if (this.currentSketchSession != null)
			{
				throw new DesignSketchSessionAlreadyExists();
			}

			this.currentSketchPlaneProxy = planeProxy;
			this.newSketchName = name;

			this.currentSketchSession = DesignSketchSession.newInstance(this, designSketch);

			this.currentSketchSession.setupSketchSession(designSketch, actualPlane, adjustPlane);

			// The BEGINSKETCHMODE flag is added to the add-note only when beginSketchMode is true.
			if (beginSketchMode)
				this.getObservationContext().newAddNote(this.currentSketchSession.getDesignSketch(), this.design, IDesignSession.BEGINSKETCHMODE);
			else
				this.getObservationContext().newAddNote(this.currentSketchSession.getDesignSketch(), this.design);

			return this.currentSketchSession;
		}

		/// <summary>
		/// Uses its own slot, currentSketchXYZSession, so it is guarded separately from
		/// currentSketchSession, but it shares newSketchName. No plane is involved and null is
		/// passed as the design sketch and to setup.
		/// </summary>
		public virtual com.renvonix.design.sketchXYZ.ISketchXYZSession newSketchXYZSessionInternal(System.String name, bool beginSketchMode)
		{
			if (this.currentSketchXYZSession != null)
			{
				throw new DesignSketchSessionAlreadyExists();
			}

			this.newSketchName = name;

			this.currentSketchXYZSession = SketchXYZSession.newInstance(this, null);

			this.currentSketchXYZSession.setupSketchSession(null);

			if (beginSketchMode)
				this.getObservationContext().newAddNote(this.currentSketchXYZSession.getDesignSketch(), this.design, IDesignSession.BEGINSKETCHXYZMODE);
			else
				this.getObservationContext().newAddNote(this.currentSketchXYZSession.getDesignSketch(), this.design);

			return this.currentSketchXYZSession;
		}

		public virtual IDesignInclusion newVersionInclusion(RepositoryVersionReference version, TransformXYZ transformMatrix)
		{
			// Defaults the configuration ID to null.
			IDesignInclusion designInclusion = this.newVersionInclusion(version, null, transformMatrix);

			return designInclusion;
		}

		/// <summary>
		/// Records a VersionInclusionItem carrying the root session, this workspace, the repository
		/// reference of this workspace's current version and the version to include, then returns
		/// the inclusion read from the item after recording.
		/// </summary>
		public virtual IDesignInclusion newVersionInclusion(RepositoryVersionReference version, java.lang.Integer configID, TransformXYZ transformMatrix)
		{
			// use default if smoe transform is not specified.
			TransformXYZ transform = (transformMatrix != null) ? transformMatrix : TransformXYZ.IDENTITY_TRANSFORM;

			RepositoryReference repositoryRef = this.getWorkspaceLocal().getCurrentVersion().getRepositoryItemReference();
			RepositoryReference includedRepositoryRef = version.getRepositoryItemReference();

			IEngineeringSession rootEngSession = this.getRootSession();

			VersionInclusionItem item = new VersionInclusionItem(this, rootEngSession, this.getWorkspace(), repositoryRef, version, configID, transform);
			this.recordSessionChange(item);

			this.getCollaborationSessionAgent().postSessionMessage(new com.renvonix.executive.locale.LStringWithArguments("SERVER_OPERATION__INCLUDING_0", version.toDisplayString()));

			IDesignInclusion designInclusion = item.getDesignInclusion();

			return designInclusion;
		}

		/// <summary>
		/// Builds a preview inclusion on the assembly at insertPoint inside its own observation
		/// window, applies configID through fixInclusionConfigurationID and posts an add-note
		/// flagged PREVIEW. Nothing is recorded. The cast requires the design to be a
		/// DesignAssembly.
		/// </summary>
		public virtual IDesignInclusion newVersionInclusionPreview(RepositoryVersionReference version, java.lang.Integer configID, PointXYZ insertPoint)
		{
			this.getObservationContext().startObserving();

			DesignAssembly assembly = (DesignAssembly)this.design;
			PreviewInclusion newVersionInclusionPreview = assembly.newVersionInclusionPreview(version, insertPoint);

			this.fixInclusionConfigurationID(newVersionInclusionPreview, configID);

			this.getObservationContext().newAddNote(newVersionInclusionPreview, assembly, IEngineeringSession.PREVIEW);

			this.getObservationContext().stopObserving();

			return newVersionInclusionPreview;
		}

		/// <summary>
		/// Pre-increment: a counter of 0 becomes 1 and 1 is returned. The addition is unchecked by
		/// default, so at int.MaxValue it wraps to int.MinValue.
		/// </summary>
		public virtual int nextSketchCounter()
		{
			int nextSketchCounter;
			this.sketchCounter = nextSketchCounter = this.sketchCounter + 1;

			return nextSketchCounter;
		}

		/// <summary>
		/// Non-assembly designs report false without calling anything; assemblies return their own
		/// result.
		/// </summary>
		public virtual bool suspendInternalConstraints()
		{
			bool suspendInternalConstraints;

			if (this.design is DesignAssembly)
			{
				suspendInternalConstraints = ((DesignAssembly)this.design).suspendInternalConstraints();
			}
			else
			{
				suspendInternalConstraints = false;
			}

			return suspendInternalConstraints;
		}

		/// <summary>
		/// Like suspendInternalConstraints, this acts only on assemblies and does nothing for other
		/// designs.
		/// </summary>
		public virtual void restoreInternalConstraints()
		{
			if (this.design is DesignAssembly)
			{
				((DesignAssembly)this.design).restoreInternalConstraints();
			}
		}

		public virtual void refreshMemberConstraints()
		{
			// Delegates with false as the only argument.
			applyConstraintsForAssembliesWithFlexibleMembers(false);
		}

		public virtual void regenerateDesign(bool regenerateSubSessions)
		{
			// Defaults invalidateAllConfigurations to false.
			this.regenerateDesign(regenerateSubSessions, false);
		}

		public virtual void regenerateDesign(bool regenerateSubSessions, bool invalidateAllConfigurations)
		{
			// Defaults softGeometries to null.
			this.regenerateDesign(regenerateSubSessions, invalidateAllConfigurations, null);
		}

		/// <summary>
		/// The sub-session pass runs only for the root session when regenerateSubSessions is true.
		/// It loads every workspace and builds the dependency tree, then regenerates children by
		/// level, lowest first, for levels 1 up to one below the root's level. With a root level of
		/// 3, level-1 children run and then level-2 children. Children at level 0 or at or above
		/// the root's level are not regenerated in this pass.
		/// </summary>
		public virtual void regenerateDesign(bool regenerateSubSessions, bool invalidateAllConfigurations, com.fenvovio.jgl.Sequence softGeometries)
		{
			if (regenerateSubSessions && (this.getRootSession() == this))
			{
				com.fenvovio.jgl.Sequence workspaces = new com.fenvovio.jgl.Array();
				this.loadFullWorkspaces(workspaces);

				this.createDependencyTree();

				// The root and every loaded child are flagged as processing before any
				// regeneration and unflagged only after the whole level loop.
				this.setIsProcessingDependencyTree(true);

				com.fenvovio.jgl.ForwardIterator enumListWS = workspaces.start();
				while (!enumListWS.atEnd())
				{
					DesignSession child = (DesignSession) enumListWS.get();
					child.setIsProcessingDependencyTree(true);
					enumListWS.advance();
				}

				// The bound is read from the root on every iteration; the root's level is only
				// reset after the loop.
				for (int i = 1; i < this.getDependencyTreeLevel(); i++)
				{
					com.fenvovio.jgl.ForwardIterator enumList = workspaces.start();
					while (!enumList.atEnd())
					{
						DesignSession child = (DesignSession) enumList.get();

						if (child.getDependencyTreeLevel() == i)
						{
							// The child's level is cleared before regeneration, so it cannot match
							// any later level of the loop.
							child.setDependencyTreeLevel(0);
							
							Design design = child.getWorkspaceLocal().getOwnedDesignLocal();

							// Parts go through regenerateDesignInternal; other designs use
							// regenerateDesignWithoutNotification. Both are marked dirty
							// afterwards.
							if (design is DesignPart)
							{
								// Prints a banner with the workspace name to standard output for
								// each part regenerated.
								java.lang.System.@out.println("=================================================");
                                java.lang.System.@out.println("=                                               =");
                                java.lang.System.@out.println("=   Regenerating: " + child.getWorkspaceLocal().getName());
                                java.lang.System.@out.println("=   -------------                               =");
								java.lang.System.@out.println("=================================================");

								child.regenerateDesignInternal(true);
								child.makeDirty();
							}
							else
							{
								child.regenerateDesignWithoutNotification(true, false);
								child.makeDirty();
							}
						}

						enumList.advance();
					}
				}

				this.setDependencyTreeLevel(0);

				this.setIsProcessingDependencyTree(false);

				com.fenvovio.jgl.ForwardIterator enumListWSMod = workspaces.start();
				while (!enumListWSMod.atEnd())
				{
					DesignSession child = (DesignSession) enumListWSMod.get();
					child.setIsProcessingDependencyTree(false);
					enumListWSMod.advance();
				}
			}

			// Always runs, whether or not the sub-session pass ran; invalidateAllConfigurations
			// and softGeometries only reach this call.
			this.regenerateDesignInternal(true, true, invalidateAllConfigurations, false, softGeometries);
		}

		public virtual void removeAxis(IDesignAxis axis)
		{
			DesignAxis designAxis = (DesignAxis)orb.narrow(axis);

			// A null narrow result or an axis that cannot be deleted is ignored with no record and
			// no message. removeSurface, removePlane, removePoint and removeState follow the same
			// pattern.
			if ((designAxis != null) && designAxis.canDelete())
			{
				this.recordSessionChange(new RemoveAxisItem(this, designAxis));
				this.getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__REMOVE_2"));
			}
		}

		/// <summary>
		/// Each entry is narrowed to the server class and the whole batch is recorded as one
		/// RemoveExplodedViewsItem. An empty input still records an item and posts the generic
		/// message.
		/// </summary>
		public virtual void removeAssemblyExplodedViews(com.fenvovio.jgl.Sequence inputExplodedViews)
		{
			com.fenvovio.jgl.Sequence expViews = new com.fenvovio.jgl.Array();

			com.fenvovio.jgl.ForwardIterator eum = inputExplodedViews.start();
			// The loop has no advance() call; nextElement is the only call in the loop that can
			// move the iterator.
			while (!eum.atEnd())
			{
				IAssemblyExplodedView inputExpView = (IAssemblyExplodedView)eum.nextElement();
				AssemblyExplodedView expView = (AssemblyExplodedView)orb.narrow(inputExpView);
				expViews.add(expView);
			}

			this.recordSessionChange(new RemoveExplodedViewsItem(this, expViews));
			// Exactly one view gets a message with its name; any other count gets the generic
			// message.
			if (expViews.size() == 1)
			{
				AssemblyExplodedView expView = (AssemblyExplodedView)expViews.front();
				this.getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__REMOVE_3_0", expView.getName()));
			}
			else
				this.getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__REMOVE_4"));
		}

		public virtual void removeDesignConfiguration(IDesignConfiguration configuration)
		{
			// A null configuration is ignored. The configuration is passed to the item without
			// narrowing.
			if (configuration != null)
			{
				this.recordSessionChange(new RemoveConfigurationItem(this, configuration));
				this.getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__REMOVE_10"));
			}
		}

		public virtual void removeInclusion(IDesignInclusion inclusion)
		{
			if (this.design is DesignAssembly)
			{
				DesignInclusion include = (DesignInclusion)orb.narrow(inclusion);

				// Blank-part inclusions are left in place silently, with no record and no message.
				if (include.isBlankPart())
					return;

				this.recordSessionChange(new RemoveInclusionItem(this, include));
				this.getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__REMOVE_5_0", include.getVersion().toDisplayString()));
			}
		}

		/// <summary>
		/// Counterpart of newVersionInclusionPreview: removes the preview from the assembly
		/// directly and posts a remove-note flagged PREVIEW. Nothing is recorded.
		/// </summary>
		public virtual void removeInclusionPreview(IDesignInclusion inclusion)
		{
			if (this.design is DesignAssembly)
			{
				DesignAssembly design = (DesignAssembly)this.design;

				DesignInclusion include = (DesignInclusion)orb.narrow(inclusion);

				design.removeInclusionPreview(include);

				this.getObservationContext().newRemoveNote(include, design, com.renvonix.engineering.IEngineeringSession.PREVIEW);
			}
		}

		/// <summary>
		/// Forwards to the assembly with the narrowed inclusion. Nothing is recorded and no message
		/// is posted; non-assembly designs do nothing.
		/// </summary>
		public virtual void removeMaster(com.renvonix.utils.Guid guid, IDesignInclusion inputInclusion)
		{
			if (this.design is DesignAssembly)
			{
				DesignInclusion inclusion = (DesignInclusion)orb.narrow(inputInclusion);
				((DesignAssembly)this.design).removeMaster(guid, inclusion);
			}
		}

		public virtual void removeMatings(com.fenvovio.jgl.Sequence matings, bool resetToOldPosition)
		{
			// No fixed member: null is passed.
			removeMatings(null, matings, resetToOldPosition);
		}

		/// <summary>
		/// Same narrowing as removeMatings, but the matings are removed through
		/// implementRemoveMatings directly instead of a recorded item. The removal message is still
		/// posted, with a name only when exactly one mating is given.
		/// </summary>
		public virtual void removeMatingsForPreview(IDesignMember fixedMember, com.fenvovio.jgl.Sequence matings, bool resetToOldPosition)
		{
			if (this.design is DesignAssembly)
			{
				com.fenvovio.jgl.Sequence newMatings = new com.fenvovio.jgl.Array();

				com.fenvovio.jgl.ForwardIterator enumList = matings.start();
				while (enumList.hasMoreElements())
				{
					IMating clientMating = (IMating)enumList.nextElement();
					Mating servMating = (Mating)orb.narrow(clientMating);
					newMatings.add(servMating);
				}

				this.implementRemoveMatings(fixedMember, newMatings, resetToOldPosition);

				if (newMatings.size() == 1)
				{
					Mating mating = (Mating)newMatings.front();
					this.getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__REMOVE_6_0", mating.getName()));
				}
				else
					this.getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__REMOVE_7"));
			}
		}

		/// <summary>
		/// Records the narrowed matings as one RemoveMatingsItem. The message names the mating when
		/// there is exactly one and is generic otherwise, including for an empty sequence.
		/// </summary>
		public virtual void removeMatings(IDesignMember fixedMember, com.fenvovio.jgl.Sequence matings, bool resetToOldPosition)
		{
			if (this.design is DesignAssembly)
			{
				com.fenvovio.jgl.Sequence newMatings = new com.fenvovio.jgl.Array();

				com.fenvovio.jgl.ForwardIterator enumList = matings.start();
				while (enumList.hasMoreElements())
				{
					IMating clientMating = (IMating)enumList.nextElement();
					Mating servMating = (Mating)orb.narrow(clientMating);
					newMatings.add(servMating);
				}

				this.recordSessionChange(new RemoveMatingsItem(this, fixedMember, newMatings, resetToOldPosition));

				if (newMatings.size() == 1)
				{
					Mating mating = (Mating)newMatings.front();
					this.getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__REMOVE_6_0", mating.getName()));
				}
				else
					this.getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__REMOVE_7"));
			}
		}

		public virtual void removeSurface(IDesignSurface surface)
		{
			DesignSurface designSurface = (DesignSurface)orb.narrow(surface);

			if ((designSurface != null) && designSurface.canDelete())
			{
				this.recordSessionChange(new RemoveSurfaceItem(this, designSurface));
				this.getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__REMOVE_16"));
			}
		}

		public virtual void removePlane(IDesignPlane plane)
		{
			DesignPlane designPlane = (DesignPlane)orb.narrow(plane);

			if ((designPlane != null) && designPlane.canDelete())
			{
				this.recordSessionChange(new RemovePlaneItem(this, designPlane));
				this.getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__REMOVE_8"));
			}
		}

		public virtual void removePoint(IDesignPoint point)
		{
			DesignPoint designPoint = (DesignPoint)orb.narrow(point);

			if ((designPoint != null) && designPoint.canDelete())
			{
				this.recordSessionChange(new RemovePointItem(this, designPoint));
				this.getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__REMOVE_9"));
			}
		}

		public virtual void removeSectionView(DesignSectionView sectionView)
		{
			// Whether this is the current section view is found by reference comparison before the
			// item is recorded, so it reflects the state before removal. This runs even when
			// sectionView is null, though nothing is recorded then.
			bool removeCurrentSectionView = (this.design.getCurrentSectionView() == sectionView);

			if (sectionView != null)
			{
				this.recordSessionChange(new RemoveSectionViewItem(this, sectionView, removeCurrentSectionView));
				this.getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__REMOVE_10"));
			}
		}

		/// <summary>
		/// The sketch is removed through its operation's state: removeState narrows again and
		/// applies its own canDelete check, so both the sketch and the state must allow deletion.
		/// The message carries the state's name.
		/// </summary>
		public virtual void removeSketch(IDesignSketch sketch)
		{
			DesignSketch designSketch = (DesignSketch)orb.narrow(sketch);

			if ((designSketch != null) && designSketch.canDelete())
			{
				removeState(designSketch.getOperation().getState());
			}
		}

		/// <summary>
		/// Same as removeSketch for the XYZ sketch class.
		/// </summary>
		public virtual void removeSketchXYZ(com.renvonix.design.sketchXYZ.IDesignSketchXYZ sketch)
		{
			com.renvonix.design.server.sketchXYZ.DesignSketchXYZ designSketch = (com.renvonix.design.server.sketchXYZ.DesignSketchXYZ)orb.narrow(sketch);

			if ((designSketch != null) && designSketch.canDelete())
			{
				removeState(designSketch.getOperation().getState());
			}
		}

		public virtual void removeState(IDesignState state)
		{
			DesignState designState = (DesignState)orb.narrow(state);

			if ((designState != null) && designState.canDelete())
			{
				this.recordSessionChange(new RemoveStateItem(this, designState));
				this.getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__REMOVE_11_0", designState.getName()));
			}
		}

		/// <summary>
		/// Configurations are compared by reference; selecting the already-active one returns early
		/// with no record and no message. The message takes its name from the client configuration
		/// argument.
		/// </summary>
		public virtual void setActiveDesignConfiguration(IDesignConfiguration configuration)
		{
			DesignConfiguration newActiveConfiguration = (DesignConfiguration)orb.narrow(configuration);
			DesignConfiguration oldActiveConfiguration = (DesignConfiguration)this.design.getActiveConfiguration();

			if (newActiveConfiguration == oldActiveConfiguration)
				return;

			recordSessionChange(new SetActiveConfigurationItem(this, newActiveConfiguration, oldActiveConfiguration));
			this.getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION_CHANGE_ACTIVE_CONFIGURATION", configuration.getName()));
		
		}
	}
}
