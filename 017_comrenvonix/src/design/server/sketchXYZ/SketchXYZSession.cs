/*
 * Runs a server-side editing session over one SketchXYZ: it holds the sketch, records edits in a
 * ChangeContext that supports undo and redo, and reports them to observers. Edits follow a fixed
 * pattern: openChangeTransaction, then the model changes, then closeChangeTransaction or
 * cancelChangeTransaction, with observation started on open and stopped on close or cancel.
 * Deletion removes the requested figures, dimensions and constraint symbols, then makes a second
 * pass for node primitives that the removed figures leave behind. Lookup methods map design
 * topology, planes, axes, points and sketches to existing helper construction primitives, and
 * commit hands the result to the owning DesignSession.
 */
using com.ms.vjsharp.cor;

using java.lang;

using com.renvonix.geometry;
using com.renvonix.constraint.server;
using com.renvonix.design.ops;
using com.renvonix.design.sketchXYZ;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.net;
using com.renvonix.net.collaboration;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;

namespace com.renvonix.design.server.sketchXYZ
{
	[JavaInterfaces(@"3;com/renvonix/design/sketchXYZ/ISketchXYZSession;com/renvonix/design/server/sketchXYZ/ISketchXYZSessionReplicatedInternal;com/renvonix/engineering/ISketchConstraintSession;")]
	public partial class SketchXYZSession : ReplicatingSession, com.renvonix.design.sketchXYZ.ISketchXYZSession, ISketchXYZSessionReplicatedInternal, com.renvonix.engineering.ISketchConstraintSession
	{
		/// <summary>
		/// Type codes for createConstraintConsort. Only BLOCK_REL_CONSORT, FILLET_CONSORT,
		/// TANGENT_CONSORT, COINCIDENT_CONSORT and TANGENT_CONTINUOUS_CONSORT build a consort. The
		/// other codes (0, 2, 3, 5, 6, 8) fall to the default case and return null.
		/// </summary>
		public const int AUTO_DIM_MANAGER = 0;
		public const int BLOCK_REL_CONSORT = 1;
		public const int CHAMFER_CONSORT = 2;
		public const int EXTENSION_CONSORT = 3;
		public const int FILLET_CONSORT = 4;
		public const int NORMAL_CONSORT = 5;
		public const int OFFSET_CONSORT = 6;
		public const int TANGENT_CONSORT = 7;
		public const int TRIM_CONSORT = 8;
		
		public const int COINCIDENT_CONSORT = 9;
		public const int TANGENT_CONTINUOUS_CONSORT = 10;	

		private const string SKETCH_FORMAT_NAME = "RENVONIX_SKETCH_XYZ";

		private static bool suppressEvaluation;

		private SketchXYZ sketch;

		private SketchXYZObservable observable;
		private SketchXYZRelationsConsort relations;
		private FilletConSortXYZ filletConsort;
		private TangentXYZConsort tangentConsort;
		private TangentContinuousXYZConsort tangentContinuousConsort;
		private CoincidentConstraintXYZConsort coincidentConsort;
		private ConstraintPairXYZ coincidentHelper;
		private ConstraintPairXYZ concentricCenter;
		private EngineeringBridgeObserver parentObserver;
		private EntityHeaderProperties headerProperties;
		private Orb orb;
		private PointXYZ startPoint;
		private PointXYZ stopPoint;
		/// <summary>
		/// Non-null while a reference figure transform is in progress;
		/// cancelReferenceFigureTransform acts only when it is set.
		/// </summary>
		private com.renvonix.constraint.IReferenceFigureXYZ pendingRefFigure;
		private PointXYZ pendingStartPoint;
		private com.renvonix.constraint.IReferencePointXYZ centerRefPoint;
		private com.renvonix.constraint.IReferencePointXYZ helperRefPoint;
		private bool importChecked;
		/// <summary>
		/// Undo/redo history and transaction state; every open/close/cancel/undo/redo in this
		/// session goes through it.
		/// </summary>
		private ChangeContext changes;

		private com.fenvovio.jgl.HashMap temporaryNormalPrimitives;
		private com.fenvovio.jgl.HashMap temporaryConstructionPrimitives;
		// DesignSession that owns this Session.
		private DesignSession designSession;
		
		// DesignSketch that represents the SketchXYZ in the DesignSession
		// In rare cases, this could be null, using for Unit Tests.
		private DesignSketchXYZ designSketch;
		
		/// <summary>
		/// Newest design state whose topology the lookup methods accept; a topology source from a
		/// later state is rejected.
		/// </summary>
		private int latestStateID;
		/// <summary>
		/// Started and stopped around every transaction, undo and redo so model changes made in
		/// between are observed.
		/// </summary>
		private ObservationContext observations;
		
		/// <summary>
		/// designSession must be non-null here, because its session broker is read before the
		/// private constructor runs.
		/// </summary>
		public SketchXYZSession(DesignSession designSession, DesignSketchXYZ designSketch)
			: this(designSession.getSessionBroker(), designSession, designSketch)
		{

		}

		private SketchXYZSession(IEngineeringSessionBroker broker, DesignSession designSession, DesignSketchXYZ inputDesignSketch)
			: base(broker, 0)
		{
			// The observable is created first because parentObserver wraps it and is then
			// registered on the design session.
			observable = new SketchXYZObservable(this);

			parentObserver = new EngineeringBridgeObserver(observable);
			orb = Orb.getSingleton();
			importChecked = false;
			changes = new ChangeContext();

			temporaryNormalPrimitives = new com.fenvovio.jgl.HashMap();
			temporaryConstructionPrimitives = new com.fenvovio.jgl.HashMap();

			observations = new SketchXYZSessionAnonymous1(this);

			this.designSession = designSession;
			designSession.addWeakObserver(parentObserver);

			broker.registerSession(this);
			designSketch = inputDesignSketch;
			// With no DesignSketchXYZ, a fresh standalone sketch is created; otherwise the session
			// edits the sketch the design sketch already holds.
			if (designSketch == null)
			{
				sketch = SketchXYZ.newInstance();
			}
			else
			{
				sketch = (SketchXYZ)designSketch.getSketchXYZ();
			}

			// Applies the same function to every existing normal and construction primitive of the
			// sketch; a null sequence is skipped rather than iterated.
			UnaryFunction tmp = new SketchXYZSessionAnonymous0(this);
			Sequence normals = sketch.getNormalPrimitives();
			Sequence constructions = sketch.getConstructionPrimitives();
			if (normals != null)
				Applying.forEach(normals, tmp);
			if (constructions != null)
				Applying.forEach(constructions, tmp);
		}

		/// <summary>Whether a primitive change can be redone.</summary>
		public virtual bool canRedo()
		{
			// Reports false when there is no change context instead of failing.
			return changes != null ? changes.canRedo() : false;
		}

		public virtual bool canUndo()
		{
			return changes != null ? changes.canUndo() : false;
		}

		public virtual void resetChanges()
		{
			// Unlike canUndo/canRedo, this has no null guard on changes.
			changes.reset();
		}

		public virtual bool canDeleteObject(object @object)
		{
			// Only ISketchXYZComponent instances qualify; a null argument gives false because the
			// is test fails on null.
			bool @bool = @object is ISketchXYZComponent;
			return @bool;
		}

		public virtual object copyObjects(string format, Container collection)
		{
			object @object = null;
			return @object;
		}

		/// <summary>Copies the given objects and, if a copy was made, removes them from the sketch.</summary>
		public virtual object cutObjects(string format, Container collection)
		{
			collection = orb.narrowContainer(collection);
			object @object = copyObjects(format, collection);
			if (@object != null)
				deleteObjects(collection);
			return @object;
		}

		public virtual java.lang.Class[] getCutCopyTypes()
		{
			return new java.lang.Class[0];
		}

		public virtual java.lang.Class[] getDeleteTypes()
		{
			return new java.lang.Class[]{ java.lang.Class.FromType(typeof(com.renvonix.design.sketchXYZ.ISketchXYZComponent)), java.lang.Class.FromType(typeof(com.renvonix.design.sketchXYZ.IDimensionPrimitiveXYZ)), java.lang.Class.FromType(typeof(com.renvonix.engineering.ConstraintSymbol)) };
		}

		public virtual System.String[] getPasteFormats()
		{
			return new System.String[]{  };
		}

		/// <summary>Find all the secondaryRefPoints for figures going away.  These can become orphaned when
		/// the figure is removed from the Sketch.</summary>
		private SketchXYZSession.InsertionOrderedSet getCandidateOrphanedReferencePoints(Sequence removedPrimitives)
		{
			// Candidates are kept in insertion order and without duplicates, so a point shared by
			// several removed figures is listed once.
			InsertionOrderedSet orphanedSecondaryPoints = new InsertionOrderedSet(this);
			for (ForwardIterator it0 = removedPrimitives.start(); it0.hasMoreElements(); it0.advance())
			{
				// Every entry must be a PrimitiveXYZ, or the cast throws.
				PrimitiveXYZ primitive = (PrimitiveXYZ)it0.get();
				Sequence figures = primitive.getReferenceFigures();
				for (ForwardIterator it1 = figures.start(); it1.hasMoreElements(); it1.advance())
				{
					object figureEntry = it1.get();
					if (figureEntry is com.renvonix.dcm.ApplicationPointXYZ)
					{
						com.renvonix.dcm.ApplicationPointXYZ pointXYZ = (com.renvonix.dcm.ApplicationPointXYZ)figureEntry;
						Sequence constraints = findExternalConstraints(pointXYZ);
						for (ForwardIterator it2 = constraints.start(); it2.hasMoreElements(); it2.advance())
						{
							com.renvonix.constraint.server.ConstraintXYZ constraint = (com.renvonix.constraint.server.ConstraintXYZ)it2.get();
							if (constraint is ConstraintPairXYZ)
							{
								ConstraintPairXYZ pairXYZ = (ConstraintPairXYZ)constraint;
								// Only pair constraints of this type code contribute a candidate;
								// other constraints are ignored.
								if (pairXYZ.getType() == 6)
								{
									Sequence refFigures = pairXYZ.getReferenceFigures();
									// Adds the end of the pair that is not the removed figure's
									// point. Example: a pair with front P and back Q, reached from
									// P, adds Q; reached from Q, the front P is added.
									if (refFigures.front() != pointXYZ)
										orphanedSecondaryPoints.add(refFigures.front());
									else
										orphanedSecondaryPoints.add(refFigures.back());
								}
							}
						}
					}
				}
			}
			return orphanedSecondaryPoints;
		}
		
		/// <summary>Remove the object(s) in the given collection from the sketch model.</summary>
		public virtual void deleteObjects(Container collection)
		{
			deleteObjects(collection, null);
		}
		
		public virtual void deleteObjects(Container collection, IBusyBodyContextObject busyBodyContextObj)
		{

			// The deletion below is one transaction, so the dimension removals, the
			// constraint-symbol removals and both primitive removal passes are recorded together.
			SketchXYZSession sketchXYZSession = this;
			collection = orb.narrowContainer(collection);
			openChangeTransaction();
			Array objectArray = new com.fenvovio.jgl.Array();
			Array constraintSymbols = new com.fenvovio.jgl.Array();
			for (ForwardIterator iter = collection.start(); !iter.atEnd(); )
			{
				// Sorts entries by kind: figures are gathered for later removal, dimensions are
				// removed at once, and constraint symbols are gathered. Any other type goes to
				// ErrorHandling.errorFound.
				object collectionEntry = iter.nextElement();
				if (collectionEntry is FigurePrimitiveXYZ)
					objectArray.add(collectionEntry);
				else if (collectionEntry is DimensionPrimitiveXYZ)
					recordRemoveDimension((DimensionPrimitiveXYZ)collectionEntry);
				else if (collectionEntry is com.renvonix.engineering.ConstraintSymbol)
					constraintSymbols.add(collectionEntry);
				else
					ErrorHandling.errorFound();
			}
			// Runs before removePrimitives so it reads the figures' constraints as they stand
			// before anything is removed.
			SketchXYZSession.InsertionOrderedSet orphanedSecondaryPoints = sketchXYZSession.getCandidateOrphanedReferencePoints(objectArray);

			sketchXYZSession.removeConstraintsForSymbols(constraintSymbols);

			// First pass: removes the requested figure primitives after their symbol-linked
			// constraints are gone.
			removePrimitives(objectArray, true, false);

			Sequence seq = new com.fenvovio.jgl.Array();
			Sequence objs = sketch.getNormalPrimitives();
			for (ForwardIterator iter2 = objs.start(); iter2.hasMoreElements(); iter2.advance())
			{
				PrimitiveXYZ primitive = (PrimitiveXYZ)iter2.get();
				// Short-circuit order matters: the cast of the primary reference figure is reached
				// only for primitives with a source whose figure is a NodeXYZ. A node is removed
				// only if it is also a collected candidate and its reference count is below 3.
				if (primitive.getSource() != null && primitive.getFigure() is NodeXYZ && ((com.renvonix.dcm.ApplicationGeometryXYZ)primitive.getPrimaryReferenceFigure()).getReferenceCount() < 3 && orphanedSecondaryPoints.contains(primitive.getPrimaryReferenceFigure()))
				{
					// This is an orphaned node.
					seq.add(primitive);
				}
			}

			// Second pass: removes the node primitives left behind by the first pass, inside the
			// same transaction.
			removePrimitives(seq, true, false);

			evaluateDefinition();
			closeChangeTransaction();

			// Observers are notified whenever the input collection was non-empty, even if some
			// entries were rejected above.
			if (collection.size() > 0)
			{
				setChanged();
				notifyObservers();
			}
		}


		public virtual void pasteObject(object @object)
		{
		}

		public virtual void pasteObject(object @object, bool pasteWithinSameWorkspace)
		{
		}

		/// <summary>Create the constraint consort of the given type.</summary>
		public virtual object createConstraintConsort(int type)
		{
			// Stores the new consort in its matching field and returns it; calling again with the
			// same type replaces the stored instance.
			switch (type)
			{
				case BLOCK_REL_CONSORT: 
					return relations = new SketchXYZRelationsConsort(this);
				
				case TANGENT_CONSORT: 
					return tangentConsort = new TangentXYZConsort(this);
				
				case TANGENT_CONTINUOUS_CONSORT: 
					return tangentContinuousConsort = new TangentContinuousXYZConsort(this);
				
				case COINCIDENT_CONSORT: 
					return coincidentConsort = new CoincidentConstraintXYZConsort(this);
				
				case FILLET_CONSORT: 
					return filletConsort = new FilletConSortXYZ(this);
				
				default: 
					return null;
				
			}
		}

		/// <summary>Commit the current edits to the sketch.</summary>
		public virtual void  cancel()
		{
			// Delegates to commit(), so it takes the same path as commit(false).
			commit();
		}
		
		/// <summary>Commit the current edits to the sketch.</summary>
		public virtual void  commit()
		{
			commit(false);
		}
		
		/// <summary>Commit the current edits to the sketch.</summary>
		public virtual void commit(bool allowEmpty)
		{
			// A session without a design session has nothing to commit into.
			if (designSession == null)
			{
				return ;
			}
			ISketchXYZ currentSketch = getSketch();
			
			// If the sketch was already created, then just update it.
			if (designSketch != null)
			{
				designSession.modifySketchXYZInternal();
			}
			else
			{
				// If there is no changed sketch created then it is a new sketch, otherwise just
				// cancel this one.
				if (currentSketch != null && (currentSketch.getFigure() != null || allowEmpty))
				{
					designSession.newSketchXYZInternal();
				}
				else
				{
					// Just cancel.
					designSession.cancelSketchXYZInternal();
				}
			}
			// designSketch is read again here after the design session calls; when present, its
			// operation's state becomes the session's current state.
			if (designSketch != null)
			{
				// Make the state of the designSketch's operation the current state.
				IDesignOperation operation = designSketch.getOperation();

				if (operation != null)
				{
					IDesignState maxState = operation.getState();
					if (maxState != null)
					{
						designSession.setCurrentState(maxState);
					}
				}
			}
		}

		/// <summary>Cancel the in-flight reference figure transformation.</summary>
		public virtual void cancelReferenceFigureTransform()
		{
			SketchXYZSession session = this;
			// With no transform pending this does nothing. Otherwise the stop is recorded first,
			// then the open transaction is cancelled, which also stops observation.
			if (pendingRefFigure != null)
			{
				session.recordStopReferenceFigureTransform();
				cancelChangeTransaction();
			}
		}
		
		/// <summary>Return the current model unit conversion factor associated with this sketch.</summary>
		public virtual double getModelUnitConversionFactor()
		{
			// Requires a non-null designSession; the factor comes from the workspace's distance
			// factory.
			return designSession.getWorkspaceLocal().getDistanceFactory().getCurrentModelUnitConversionFactor();
		}
		
		/// <summary>Return the transform for transforming primitives into assembly space. This is always the identity transform</summary>
		public virtual com.renvonix.geometry.TransformXYZ getTransform()
		{
			return com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM;
		}
		
		public virtual bool isDeletionValid(object @object)
		{
			return true;
		}
		
		/// <summary>Open a new transaction for changes.</summary>
		public virtual void openChangeTransaction()
		{
			// Observation starts before the transaction opens. Each open must be matched by
			// closeChangeTransaction or cancelChangeTransaction, which stop it again.
			observations.startObserving();
			changes.openTransaction();
		}

		/// <summary>Close the transaction that openChangeTransaction opened, ending its observation.</summary>
		public virtual void closeChangeTransaction()
		{
			try
			{
				// The finally block stops observation even if closing the transaction throws,
				// keeping start and stop paired.
				changes.closeTransaction();
			}
			finally
			{
				observations.stopObserving();
			}
		}

		/// <summary>Cancel the transaction that openChangeTransaction opened, undoing what was recorded in it.</summary>
		public virtual void cancelChangeTransaction()
		{
			try
			{
				changes.cancelTransaction();
			}
			finally
			{
				observations.stopObserving();
			}
		}

		public virtual void recordSessionChange(com.renvonix.utils.ChangeItem change)
		{
			changes.recordChange(change);
		}

		public virtual void undoChange()
		{
			// Observation wraps the undo so its model changes are observed. When nothing can be
			// undone, observation is still started and stopped with no change made.
			observations.startObserving();
			try
			{
				if (changes.canUndo())
				{
					changes.undo();
				}
			}
			finally
			{
				observations.stopObserving();
			}
		}

		public virtual void redoChange()
		{
			// Same pairing as undoChange: observation starts and stops even when there is nothing
			// to redo.
			observations.startObserving();
			try
			{
				if (changes.canRedo())
				{
					changes.redo();
				}
			}
			finally
			{
				observations.stopObserving();
			}
		}
		
		public virtual void setAnnotationOwner(object owner)
		{
		}
		
		public virtual IDesignAssociatedGeometry addReferenceGeometry(IGeometryProducer geometryProducer)
		{
			return null;
		}
		
		public virtual void modifyReferenceGeometry(IDesignAssociatedGeometry geometry, IGeometryProducer geometryProducer)
		{
		}
		
		public virtual void cancelSketch()
		{
			designSession.cancelSketchInternal();
		}
		
		public virtual com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ findPrimitiveForPrimaryReferenceGeometry(com.renvonix.constraint.IReferenceFigureXYZ primaryRefFigure)
		{
			return sketch.getNormalPrimitiveForRefFigure(primaryRefFigure);
		}
		
		public virtual com.renvonix.design.sketchXYZ.IPrimitiveXYZ findPrimitiveForObject(IRemote context, IRemote source, bool display, bool rememberAssociation, bool isHelper)
		{
			// Passes -1 as the primitive ID, so a SketchFigureProducer source matches only if its
			// primitive id decodes to -1.
			return findPrimitiveForObject(context, source, -1, display, rememberAssociation, isHelper);
		}
		public virtual com.renvonix.design.sketchXYZ.IPrimitiveXYZ findPrimitiveForObject(IRemote context, IRemote source, int primitiveID, bool display, bool rememberAssociation, bool isHelper)
		{
			
			// Only topology, design plane/axis/point, block primitive and design sketch sources
			// are looked up; anything else returns null.
			if (source is com.renvonix.topology.ITopologyObject || source is IDesignPlane || source is IDesignAxis || source is IDesignPoint || source is com.renvonix.engineering.IBlockPrimitive || source is IDesignSketch)
			{
				if (context == null || context is IDesignMember)
				{
					IDesignMember member = (IDesignMember)context;
					// Make sure that the member is in the current state if the source is a TopologyObject.  Otherwise, just return null.
					if (designSession.isRootMember(member) && source is com.renvonix.topology.ITopologyObject)
					{
						Design design = designSession.getWorkspaceLocal().getOwnedDesignLocal();
						DesignState sourceState = design.findStateForID(((com.renvonix.topology.ITopologyObject)source).getStateID());
						DesignState latestState = design.findStateForID(latestStateID);
						
						if (latestState == null || sourceState == null || design.isStateAfter(sourceState, latestState))
						{
							return null;
						}
					}
					OperationTargetProxy proxy = designSession.newTargetProxy(member, source);
					
					com.renvonix.design.sketchXYZ.IPrimitiveXYZ primitive = null;
					// Only helper lookups search. When isHelper is false, this branch returns null
					// even for an accepted source.
					if (isHelper)
					{
						for (ForwardIterator it = getSketch().getConstructionPrimitives().start(); !it.atEnd(); )
						{
							PrimitiveXYZ otherPrim = (PrimitiveXYZ)it.nextElement();
							object otherSource = otherPrim.getSource();
							if (otherPrim.isHelper())
							{
								if (otherSource is OperationTargetProxy)
								{
									// Matches by proxy equality, not identity, so a newly built
									// proxy for the same member and source can match a stored one.
									if (proxy.Equals(otherSource))
									{
										primitive = otherPrim;
										break;
									}
								}
								else if (otherSource is SketchFigureProducer)
								{
									SketchFigureProducer producer = (SketchFigureProducer)otherSource;
									Sequence proxies = producer.getAllProxies();
									for (ForwardIterator proxyIt = proxies.start(); !proxyIt.atEnd(); )
									{
										object otherSourceProxy = proxyIt.nextElement();
										if (proxy.Equals(otherSourceProxy))
										{
											string primitiveId = producer.getPrimitiveId();
											// Integer.decode also accepts hex and signed forms; a
											// non-numeric id throws NumberFormatException out of
											// this method.
											int prmID = Integer.decode(primitiveId).intValue();
											if (primitiveID == prmID)
											{
												primitive = otherPrim;
												// This break exits only the proxy loop. The scan of
												// construction primitives continues, so a later
												// matching helper replaces this one.
												break;
											}
										}
									}
								}
							}
						}
					}
					return primitive;
				}
			}
			
			return null;
		}

		public virtual com.renvonix.design.sketchXYZ.IPrimitiveXYZ findPrimitiveWithEdgeEndAxisProducer(IRemote context, IRemote source, PointXYZ pickPoint, bool display, bool rememberAssociation, bool isHelper)
		{
			if (source is com.renvonix.topology.IEdge)
			{
				if (context == null || context is IDesignMember)
				{
					IDesignMember member = (IDesignMember)context;
					// Make sure that the member is in the current state.  Otherwise, just return null.
					if (designSession.isRootMember(member) && source is com.renvonix.topology.ITopologyObject)
					{
						Design design = designSession.getWorkspaceLocal().getOwnedDesignLocal();
						DesignState sourceState = design.findStateForID(((com.renvonix.topology.ITopologyObject)source).getStateID());
						DesignState latestState = design.findStateForID(latestStateID);
						
						// Same staleness rule as findPrimitiveForObject: an unknown state, or a
						// source state after latestStateID's state, yields null.
						if (latestState == null || sourceState == null || design.isStateAfter(sourceState, latestState))
						{
							return null;
						}
					}
					com.renvonix.topology.IEdge inputEdge = (com.renvonix.topology.IEdge)source;
					EdgeEndAxisInfoHolder infoHolder = new EdgeEndAxisInfoHolder(member, inputEdge, pickPoint);
					// Builds the producer for the picked edge so its edge and face proxies can be
					// resolved into this workspace below.
					EdgeEndAxisProducer inputProducer = (EdgeEndAxisProducer)designSession.getGeometryProducer(infoHolder);
	    
					OperationTargetProxy inputEdgeProxy = (OperationTargetProxy) inputProducer.getEdgeProxy();
					OperationTargetProxy inputFaceProxy = (OperationTargetProxy) inputProducer.getFaceProxy();
	    
					IDesignWorkspace ws = getDesignSession().getWorkspace();
					com.renvonix.topology.IEdge inputEdgeTopology = (com.renvonix.topology.IEdge) inputEdgeProxy.findTopologyTarget(ws);
					com.renvonix.topology.IFace inputFaceTopology = (com.renvonix.topology.IFace) inputFaceProxy.findTopologyTarget(ws);
					
					if (isHelper)
					{
						for (ForwardIterator it = getSketch().getConstructionPrimitives().start(); ! it.atEnd(); )
						{
							PrimitiveXYZ otherPrim = (PrimitiveXYZ)it.nextElement();
							if (otherPrim.isHelper())
							{
								object otherSource = otherPrim.getSource();
								if (otherSource is EdgeEndAxisProducer)
								{
									EdgeEndAxisProducer otherProducer = (EdgeEndAxisProducer)otherSource;
	    
									OperationTargetProxy otherEdgeProxy = (OperationTargetProxy)otherProducer.getEdgeProxy();
									OperationTargetProxy otherFaceProxy = (OperationTargetProxy)otherProducer.getFaceProxy();
	    
									com.renvonix.topology.IEdge otherEdgeTopology = (com.renvonix.topology.IEdge)otherEdgeProxy.findTopologyTarget(ws);
									com.renvonix.topology.IFace otherFaceTopology = (com.renvonix.topology.IFace)otherFaceProxy.findTopologyTarget(ws);

									// Helpers match when their producer resolves to the same edge
									// and face objects (reference equality); the first such helper
									// is returned.
									if (inputEdgeTopology == otherEdgeTopology && inputFaceTopology == otherFaceTopology)
									{
										return otherPrim;
									}
								}
							}
						}
					}
				}
			}
			
			return null;
		}
	
		// Find the IDesignMember and corresponding Primitive/Topological Object associated 
		// with the given primitive.
		public virtual com.fenvovio.jgl.Pair findSourceMemberPairForPrimitive(com.renvonix.design.sketchXYZ.IPrimitiveXYZ primitive)
		{
			// The primitive is narrowed first so its local source can be read.
			PrimitiveXYZ primXYZ = (PrimitiveXYZ)com.renvonix.net.Orb.getSingleton().narrow(primitive);
			object source = primXYZ.getSource();
			if (source != null)
			{
				if (source is OperationTargetProxy)
				{
					OperationTargetProxy proxy = (OperationTargetProxy)source;
					try
					{
						// Only OperationTargetProxy sources produce a pair. A TopologyException
						// while resolving the member or target yields null instead of propagating.
						IMember member = proxy.getMemberOriginal(true);
						object target = proxy.findTarget(designSession.getWorkspaceLocal());
						return new com.fenvovio.jgl.Pair(member, target);
					}
					catch (com.renvonix.topology.TopologyException)
					{
						return null;
					}
				}
			}
			return null;
		}
		
		/// <summary>Returns the design session that this sketch is connected to.</summary>
		public virtual IDesignSession getDesignSession()
		{
			return designSession;
		}
		
		/// <summary>Returns the sketch replaced by this SketchSession.  Most of what
		/// this object does is to interact with and change the state of the sketch.</summary>
		public virtual com.renvonix.design.sketchXYZ.ISketchXYZ getSketch()
		{
			// getSketch and getSketchLocal return the same object; only the declared return type
			// differs.
			return sketch;
		}
		
		/// <summary>Returns the sketch replaced by this SketchSession.  Most of what
		/// this object does is to interact with and change the state of the sketch.</summary>
		public virtual SketchXYZ getSketchLocal()
		{
			return sketch;
		}
		
		public virtual com.renvonix.design.sketchXYZ.IDesignSketchXYZ getDesignSketch()
		{
			return designSketch;
		}
		
		public virtual com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ newPrimitiveNodeForObject(IMember member, IRemote source, PointXYZ hitPoint, bool display, bool isHidden, bool isHelper, IDesignSketch sketchUV, bool forceInSolution)
		{
			IGeometryProducer point = null;
			bool allowEdit = true;
			OperationTargetProxy proxy = designSession.newTargetProxy(member, source);

			// The hit point is mapped through the inverse of the proxy transform, so the edge
			// parameter and UV lookups below use the source's own coordinates.
			hitPoint = proxy.getTransform().invert().transform(hitPoint);
			if (source is com.renvonix.topology.IEdge)
			{
				com.renvonix.topology.IEdge edge = (com.renvonix.topology.IEdge)source;
				// The pick becomes a parameter on the edge; the producer stores that parameter,
				// not the raw point.
				double t = edge.getParam(hitPoint);
				AtEdgeParameterPointInfoHolder infoHolder = new AtEdgeParameterPointInfoHolder(member, (com.renvonix.topology.IEdge)source, t);
				point = designSession.getGeometryProducer(infoHolder);
			}
			else if (source is com.renvonix.topology.IVertex)
			{
				com.renvonix.topology.IVertex vertex = (com.renvonix.topology.IVertex)source;
				VertexPointInfoHolder infoHolder = new VertexPointInfoHolder(member, (com.renvonix.topology.IVertex)source);
				point = designSession.getGeometryProducer(infoHolder);
			}
			else if (source is com.renvonix.engineering.IBlockPrimitive)
			{
				// Requires the concrete BlockPrimitive and a non-null sketchUV. The hit point is
				// projected onto the sketch plane as UV, and the primitive's ID is passed as a
				// string with the parameter.
				com.renvonix.engineering.server.BlockPrimitive bp = (com.renvonix.engineering.server.BlockPrimitive)source;
				// We need to convert the hit point into U,V in order to compute the parameter on
				// the primitive.
				com.renvonix.geometry.PlaneXYZ plane = sketchUV.getPlane();

				PointUV uv = plane.mapXYZtoUV(hitPoint);
				double param = bp.getFigure().getParameterAtPoint(uv);
				
				SketchFigurePointInfoHolder infoHolder = new SketchFigurePointInfoHolder(member, sketchUV, Integer.toString(bp.getID()), param);
				point = designSession.getGeometryProducer(infoHolder);
			}
			else if (source is com.renvonix.constraint.IReferencePointUV)
			{
				com.renvonix.constraint.IReferencePointUV uv = (com.renvonix.constraint.IReferencePointUV)source;
				com.renvonix.geometry.PlaneXYZ plane = sketchUV.getPlane();

				PointSketchPointInfoHolder infoHolder = new PointSketchPointInfoHolder(sketchUV, plane, uv);
				point = designSession.getGeometryProducer(infoHolder);
			}
			else if (source is IDesignPoint)
			{
				IDesignPoint point3d = (IDesignPoint)source;
				VertexPointInfoHolder infoHolder = new VertexPointInfoHolder(member, point3d);
				point = designSession.getGeometryProducer(infoHolder);
			}

			com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ primitive = null;
			setHeaderProperties(getHeaderProperties());
			openChangeTransaction();
			// The node, its reference point and the node primitive are created inside one
			// transaction, so they are undone together.
			NodeXYZ node = new NodeXYZ(((com.renvonix.geometry.IPointProducerXYZ)point).getPoint());
			com.renvonix.constraint.IReferencePointXYZ sp = newReferencePoint(node.getStart());
			primitive = newNodePrimitive(sp, display, allowEdit, forceInSolution);
			closeChangeTransaction();
			if (primitive != null)
			{
				// The point producer is attached as the primitive's source only after the
				// transaction closes, and only when a primitive was created.
				setPrimitiveSource(primitive, point, true, isHelper);
			}
			return primitive;
		}
	}
}
