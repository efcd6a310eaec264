/*
 * Serves as the shared base for operations that change solid topology. execute picks executePart
 * or executeAssembly from the owning design's type; the base versions of both throw the nested
 * not-supported exceptions, which execute catches and records as errors on the local state.
 * Targets are held as proxies and are turned into live topology by getTargetsFromProxies, but only
 * when the workspace owns a part. copyTransform and mirror let patterns build copies: the base
 * single-argument versions return null, and the overloads that take a pattern flag mark the copy
 * and store its transform. setState points each reported sketch back at the operation, and
 * terminate ends only the sketches that still point at it.
 */
#pragma warning disable 108
#pragma warning disable 162
namespace com.renvonix.design.ops
{
	using System;
	using System.ComponentModel;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp;
	using com.ms.vjsharp.lang;
	
	[JavaInterfaces("1;com/renvonix/design/ITopologyOperation;")]
	public abstract class TopologyOperation : DesignOperation, ITopologyOperation
	{
		/// <summary>
		/// Set only through setGeometryPatternInstanceTrue, which the flagged copyTransform and
		/// mirror overloads call on the copy; as a NonSerialized field it reads false after
		/// deserialization.
		/// </summary>
		[NonSerialized, JavaFlags(0x82)]
		private bool isGeometryPatternInstance = false;
		
		/// <summary>
		/// Transform that produced this pattern instance; for a mirrored copy it is the result of
		/// the plane's mirrorAbout. It is not serialized, so it is null after deserialization.
		/// </summary>
		[NonSerialized, JavaFlags(0x82)]
		private geometry.TransformXYZ geometryPatternTransform = null;
		
		[NonSerialized, JavaFlags(0x82)]
		private TopologyOperation originalOperation = null;
		
		/// <summary>
		/// Set through setIsShadedPreview; unlike the three fields above, it is serialized with the
		/// operation.
		/// </summary>
		private bool shadedPreview = false;
		
		public TopologyOperation(server.DesignWorkspace workspace) : base(workspace)
		{
			// Each topology operation starts out patternable; TrimModelOperation turns this off in
			// its own constructor after this one runs.
			this.setIsPatternable(true);
		}
		
		/// <summary>
		/// Builds a new array with each target moved by transform, and gives null rather than an
		/// empty array when oldTargets is null. Items of any type not tested below are dropped, so
		/// the result can be shorter than the input.
		/// </summary>
		public static fenvovio.jgl.Sequence copyTransformTargets(geometry.TransformXYZ transform, fenvovio.jgl.Sequence oldTargets)
		{
			if (oldTargets == null)
			{
				return null;
			}
			else
			{
				fenvovio.jgl.Sequence newTargets = new fenvovio.jgl.Array();
				fenvovio.jgl.ForwardIterator oldTargetsi = oldTargets.start();
				while (!oldTargetsi.atEnd())
				{
					object oldTarget = oldTargetsi.nextElement();
					if (oldTarget is server.DesignSketch)
					{
						newTargets.add(((server.DesignSketch) oldTarget).copyTransform(transform));
					}
					else
					{
						if (oldTarget is server.sketchXYZ.DesignSketchXYZ)
						{
							// The entry added here is a moved FigureXYZ, not a DesignSketchXYZ, so
							// callers get a different type back for these items.
							newTargets.add(((server.sketchXYZ.DesignSketchXYZ) oldTarget).getFigureXYZ().copyTransform(transform));
						}
						else
						{
							if (oldTarget is geometry.FigureXYZ)
							{
								newTargets.add(((geometry.FigureXYZ) oldTarget).copyTransform(transform));
							}
							else
							{
								if (oldTarget is OperationTargetProxy)
								{
									newTargets.add(((OperationTargetProxy) oldTarget).copyTransform(transform));
								}
							}
						}
					}
				}
				return newTargets;
			}
		}
		
		/// <summary>
		/// Uses the same walk and type dispatch as copyTransformTargets but mirrors each item in
		/// plane; null input gives null, and items of other types are left out.
		/// </summary>
		public static fenvovio.jgl.Sequence mirrorTargets(geometry.PlaneXYZ plane, fenvovio.jgl.Sequence oldTargets)
		{
			if (oldTargets == null)
			{
				return null;
			}
			else
			{
				fenvovio.jgl.Sequence newTargets = new fenvovio.jgl.Array();
				fenvovio.jgl.ForwardIterator oldTargetsi = oldTargets.start();
				while (!oldTargetsi.atEnd())
				{
					object oldTarget = oldTargetsi.nextElement();
					if (oldTarget is server.DesignSketch)
					{
						newTargets.add(((server.DesignSketch) oldTarget).mirror(plane));
					}
					else
					{
						if (oldTarget is server.sketchXYZ.DesignSketchXYZ)
						{
							newTargets.add(((server.sketchXYZ.DesignSketchXYZ) oldTarget).getFigureXYZ().mirror(plane));
						}
						else
						{
							if (oldTarget is geometry.FigureXYZ)
							{
								newTargets.add(((geometry.FigureXYZ) oldTarget).mirror(plane));
							}
							else
							{
								if (oldTarget is OperationTargetProxy)
								{
									newTargets.add(((OperationTargetProxy) oldTarget).mirror(plane));
								}
							}
						}
					}
				}
				return newTargets;
			}
		}
		
		/// <summary>
		/// The base resolves external proxies the same way as its own, logging and skipping any
		/// that cannot be found.
		/// </summary>
		public virtual fenvovio.jgl.Sequence getTargetsFromExternalProxies(fenvovio.jgl.Sequence proxies)
		{
			return this.getTargetsFromProxies(proxies);
		}
		
		/// <summary>
		/// Empty hooks in the base; subclasses override them to act around invalidation or after
		/// the topology transaction closes.
		/// </summary>
		public virtual void preInvalidate()
		{
		}
		
		public virtual void postInvalidate()
		{
		}
		
		public virtual void postTopologyTransactionClose()
		{
		}
		
		/// <summary>
		/// The base reports no sketches, so the loops in setState, terminate and updateDependencies
		/// do nothing unless a subclass overrides this and getSketchXYZs.
		/// </summary>
		public virtual fenvovio.jgl.Sequence getSketches()
		{
			return new fenvovio.jgl.Array();
		}
		
		public virtual fenvovio.jgl.Sequence getSketchXYZs()
		{
			return new fenvovio.jgl.Array();
		}
		
		/// <summary>
		/// The result is empty unless the workspace owns a part, because getTargetsFromProxies
		/// checks this.
		/// </summary>
		public virtual fenvovio.jgl.Sequence getTargets()
		{
			return this.getTargetsFromProxies(this.getTargetProxies());
		}
		
		/// <summary>
		/// The base returns null to mean the operation cannot be copied; the overloads below pass
		/// that null through unchanged.
		/// </summary>
		public virtual TopologyOperation copyTransform(geometry.TransformXYZ transform)
		{
			return null;
		}
		
		public virtual TopologyOperation copyTransform(geometry.TransformXYZ transform, bool isGeometryPatternInstance)
		{
			TopologyOperation copy = this.copyTransform(transform);
			if (copy != null)
			{
				// Only an actual copy made for a geometry pattern gets the instance flag and the
				// transform. A plain copy keeps both fields at their defaults.
				if (isGeometryPatternInstance)
				{
					copy.setGeometryPatternInstanceTrue();
					copy.setGeometryPatternTransform(transform);
				}
			}
			return copy;
		}
		
		/// <summary>
		/// patternVersion is ignored here; TopologyPatternOperation seals this overload so that it
		/// returns null.
		/// </summary>
		public virtual TopologyOperation copyTransform(geometry.TransformXYZ transform, bool isGeometryPatternInstance, utils.ProductVersion patternVersion)
		{
			return this.copyTransform(transform, isGeometryPatternInstance);
		}
		
		[JavaFlags(0x11)]
		public void execute(topology.server.TopologyTransaction transaction)
		{
			// Writes the state name to standard output at the start of every run.
			java.lang.System.@out.println(this.getState().getName() + ".execute()");
			try
			{
				object design = this.getDesign();
				// The design type chooses the branch, and getStateLocal is cast to the matching
				// state type. It must therefore hold a DesignPartState for a part and a
				// DesignAssemblyState for an assembly.
				if (design is server.DesignPart)
				{
					this.executePart((server.DesignPartState)this.getStateLocal(), transaction);
				}
				else
				{
					if (design is server.DesignAssembly)
					{
						this.executeAssembly((server.DesignAssemblyState)this.getStateLocal(), transaction);
					}
					else
					{
						// A design of neither type is reported through ErrorHandling and is not
						// recorded on the state.
						utils.ErrorHandling.errorFound("Unknown Design type.");
					}
				}
			}
			catch (topology.TopologyException ec)
			{
				topology.TopologyException exception = ec;
				// Only TopologyException is caught here, including the not-supported exceptions
				// thrown by the base executePart and executeAssembly; it is stored as an error on
				// the local state.
				this.recordError(exception);
			}
		}
		
		public virtual bool includesSketch(server.DesignSketch sketch)
		{
			return false;
		}
		
		public virtual bool includesSketchXYZ(server.sketchXYZ.DesignSketchXYZ sketch)
		{
			return false;
		}
		
		public virtual TopologyOperation mirror(geometry.PlaneXYZ plane)
		{
			return null;
		}
		
		public virtual TopologyOperation mirror(geometry.PlaneXYZ plane, bool isGeometryPatternInstance)
		{
			TopologyOperation copy = this.mirror(plane);
			if (copy != null)
			{
				if (isGeometryPatternInstance)
				{
					copy.setGeometryPatternInstanceTrue();
					copy.setGeometryPatternTransform(plane.mirrorAbout());
				}
			}
			return copy;
		}
		
		public virtual TopologyOperation mirror(geometry.PlaneXYZ plane, bool isGeometryPatternInstance, utils.ProductVersion patternVersion)
		{
			return this.mirror(plane, isGeometryPatternInstance);
		}
		
		/// <summary>
		/// An ACIS failure is reported under the ACIS subsystem and a DCM failure under DCM; any
		/// other exception by its message alone.
		/// </summary>
		public static utils.ErrorState newErrorState(java.lang.Exception exception)
		{
			int source = exception is acis.ACISException ? utils.ErrorState.ACIS_SUBSYSTEM : (exception is dcm.DCMException ? utils.ErrorState.DCM_SUBSYSTEM : 0);
			// The error code is always 0 and the last argument null; only the subsystem and the
			// message vary. Example: a DCMException gives DCM_SUBSYSTEM, while a plain exception
			// gives 0.
			return new utils.ErrorState(source, 0, exception.getMessage(), null);
		}

		/// <summary>
		/// Gives in ids[0] the sub-state under which the transaction marks the topology that the
		/// next kernel call creates.
		/// </summary>
		public static void flagCreatedTopology(java.lang.Integer[] ids, topology.server.TopologyTransaction transaction, server.DesignPartState state)
		{
			// Only ids[0] is written, so the caller must pass an array with at least one element.
			ids[0] = new java.lang.Integer(transaction.getCurrentSubStateID());
		}

		[JavaFlags(0x11)]
		public void recordError(java.lang.Exception exception)
		{
			// Both methods write to the local state; execute and updateDependencies use
			// recordError for the TopologyExceptions they catch.
			this.getStateLocal().addError(newErrorState(exception));
		}
		
		[JavaFlags(0x11)]
		public void recordWarning(java.lang.Exception exception)
		{
			this.getStateLocal().addWarning(newErrorState(exception));
		}
		
		public override utils.Restorer removeFromDesign()
		{
			// The state is cleared before the base removal; because setState relinks sketches only
			// for a non-null state, no relinking happens here.
			this.setState(null);
			return base.removeFromDesign();
		}
		
		[JavaFlags(0x11)]
		public override sealed void setState(server.DesignState state)
		{
			base.setState(state);
			if (state != null)
			{
				// The state IDs are reset to the new state's ID with sub-state 0.
				this.setStateIDs(state.getStateID(), 0);
				{
					// Each sketch and 3D sketch reported by the operation is pointed back at it,
					// which lets terminate later tell which sketches this operation still owns.
					fenvovio.jgl.ForwardIterator si = this.getSketches().start();
					while (!si.atEnd())
					{
						((server.DesignSketch)si.nextElement()).setOperation(this);
					}
				}
				{
					fenvovio.jgl.ForwardIterator si = this.getSketchXYZs().start();
					while (!si.atEnd())
					{
						((server.sketchXYZ.DesignSketchXYZ)si.nextElement()).setOperation(this);
					}
				}
			}
		}
		
		public override void terminate()
		{
			{
				fenvovio.jgl.ForwardIterator sketchesi = this.getSketches().start();
				while (!sketchesi.atEnd())
				{
					server.DesignSketch sketch = (server.DesignSketch)sketchesi.nextElement();
					// A sketch that another operation has since claimed is left alone; only
					// sketches still pointing here are terminated.
					if (this == sketch.getOperation())
					{
                        sketch.terminate();
					}
				}
			}
			this.setState(null);
			base.terminate();
		}
		
		public virtual void updateDependencies()
		{
			// Each sketch, then each 3D sketch, updates against this operation. The first
			// TopologyException stops the remaining updates and is recorded as an error.
			try
			{
				{
					fenvovio.jgl.ForwardIterator si = this.getSketches().start();
					while (!si.atEnd())
					{
						((server.DesignSketch)si.nextElement()).updateDependencies(this);
					}
				}
				{
					fenvovio.jgl.ForwardIterator si = this.getSketchXYZs().start();
					while (!si.atEnd())
					{
						((server.sketchXYZ.DesignSketchXYZ)si.nextElement()).updateDependencies(this);
					}
				}
			}
			catch (topology.TopologyException ec)
			{
				topology.TopologyException exception = ec;
				this.recordError(exception);
			}
		}
		
		public virtual void updateProxies()
		{
			try
			{
				// Refreshes each target proxy's cache. Any exception ends the loop, so proxies
				// after the failing one keep their old cache, and the exception is neither
				// rethrown nor recorded.
				fenvovio.jgl.ForwardIterator si = this.getTargetProxies().start();
				while (!si.atEnd())
				{
					((OperationTargetProxy)si.nextElement()).updateCache();
				}
			}
			catch (global::System.Exception ec)
			{
				global::System.Exception exception = ec;
				java.lang.Throwable throwable1 = ThrowableWrapper.wrapThrowable(exception);
				java.lang.Throwable throwable2 = throwable1;
			}
		}
		
		[JavaFlags(0x04)]
		public virtual void addSubStateOperations(fenvovio.jgl.Sequence subStateOperations, geometry.TransformXYZ currentTransform)
		{
			// Adds one pair holding this operation and the transform it was reached under; because
			// the method is virtual, subclasses can add more entries.
			subStateOperations.add(new fenvovio.jgl.Pair(this, currentTransform));
		}
		
		[JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		[JavaFlags(0x04)]
		public virtual void executeAssembly(server.DesignAssemblyState state, topology.server.TopologyTransaction transaction)
		{
			// The base rejects assemblies, and execute records this as an error; subclasses that
			// support assemblies override this.
			throw new DesignAssemblyNotSupportedException(this);
		}
		
		[JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		[JavaFlags(0x04)]
		public virtual void executePart(server.DesignPartState state, topology.server.TopologyTransaction transaction)
		{
			// The base rejects parts in the same way; subclasses that support parts override this.
			throw new DesignPartNotSupportedException(this);
		}
		
		/// <summary>
		/// Gives an empty sequence unless the workspace owns a part. Each proxy is resolved to its
		/// topology object, a proxy that cannot be found is logged and skipped, and other items
		/// pass through unchanged. Example: [proxy A, sketch S, missing proxy B] gives [topology of
		/// A, S].
		/// </summary>
		[JavaFlags(0x14)]
		public fenvovio.jgl.Sequence getTargetsFromProxies(fenvovio.jgl.Sequence proxies)
		{
			fenvovio.jgl.Sequence targets = new fenvovio.jgl.Array();
			server.Design workspaceDesign = this.getWorkspace().getOwnedDesignLocal();
			if (workspaceDesign is server.DesignPart && !proxies.isEmpty())
			{
				fenvovio.jgl.ForwardIterator proxiesi = proxies.start();
				while (!proxiesi.atEnd())
				{
					object item = proxiesi.nextElement();
					if (item is OperationTargetProxy)
					{
						try
						{
							topology.ITopologyObject topologyTarget = ((OperationTargetProxy) item).findTopologyTarget(this.getWorkspace());
							targets.add(topologyTarget);
						}
						catch (topology.TopologyException ex)
						{
							topology.TopologyException exception = ex;
							utils.ApplicationContext.logException(exception);
						}
					}
					else
					{
						targets.add(item);
					}
				}
			}
			return targets;
		}
		
		[JavaFlags(0x14)]
		[JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public fenvovio.jgl.Sequence getTargetsFromProxiesWithExceptions(fenvovio.jgl.Sequence proxies)
		{
			fenvovio.jgl.Sequence targets = new fenvovio.jgl.Array();
			server.Design workspaceDesign = this.getWorkspace().getOwnedDesignLocal();
			if (workspaceDesign is server.DesignPart && !proxies.isEmpty())
			{
				fenvovio.jgl.ForwardIterator proxiesi = proxies.start();
				while (!proxiesi.atEnd())
				{
					object item = proxiesi.nextElement();
					if (item is OperationTargetProxy)
					{
						topology.ITopologyObject topologyTarget = ((OperationTargetProxy) item).findTopologyTarget(this.getWorkspace());
						targets.add(topologyTarget);
					}
					else
					{
						targets.add(item);
					}
				}
			}
			return targets;
		}
		
		[JavaFlags(0x04)]
		public virtual bool getIsGeometryPatternInstance()
		{
			return (bool) this.isGeometryPatternInstance;
		}
		
		[JavaFlags(0x04)]
		public virtual void setGeometryPatternInstanceTrue()
		{
			this.isGeometryPatternInstance = true;
		}
		
		[JavaFlags(0x04)]
		public virtual geometry.TransformXYZ getGeometryPatternTransform()
		{
			return (geometry.TransformXYZ) this.geometryPatternTransform;
		}
		
		[JavaFlags(0x04)]
		public virtual void setGeometryPatternTransform(geometry.TransformXYZ value)
		{
			this.geometryPatternTransform = value;
		}
		
		[JavaFlags(0x04)]
		public virtual TopologyOperation getOriginalOperation()
		{
			return (TopologyOperation) this.originalOperation;
		}
		
		[JavaFlags(0x04)]
		public virtual void setOriginalOperation(TopologyOperation target)
		{
			this.originalOperation = target;
		}
		
		public virtual void setIsShadedPreview(bool flag)
		{
			this.shadedPreview = flag;
		}
		
		public virtual bool isShadedPreview()
		{
			return (bool) this.shadedPreview;
		}
		
		/// <summary>
		/// Thrown by the base executeAssembly; the message is passed as a resource ID because of
		/// the true flag.
		/// </summary>
		[JavaFlags(0x24), Inner]
		public class DesignAssemblyNotSupportedException : topology.TopologyException
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(0x8002)]
			private TopologyOperation operation;
			
			public DesignAssemblyNotSupportedException(TopologyOperation operation) : base("SERVER_9003_ASSEMBLIES_ARE", true)
			{
				this.operation = operation;
				if (operation == null)
				{
					ObjectImpl.getClass(operation);
				}
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(0x408005)]
			public override object MemberwiseClone()
			{
				return ObjectImpl.clone(this);
			}
		}
		
		/// <summary>
		/// Thrown by the base executePart, and built the same way with its own resource ID.
		/// </summary>
		[JavaFlags(0x24), Inner]
		public class DesignPartNotSupportedException : topology.TopologyException
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(0x8002)]
			private TopologyOperation operation;
			
			public DesignPartNotSupportedException(TopologyOperation operation) : base("SERVER_9004_PARTS_ARE", true)
			{
				this.operation = operation;
				if (operation == null)
				{
					ObjectImpl.getClass(operation);
				}
			}
			
			[JavaFlags(0x408005)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override object MemberwiseClone()
			{
				return ObjectImpl.clone(this);
			}
		}
		
		/// <summary>
		/// Built like the two exceptions above, with its own resource ID.
		/// </summary>
		[JavaFlags(0x24), Inner]
		public class SolidBodyNotFoundException : topology.TopologyException
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(0x8002)]
			private TopologyOperation operation;
			
			public SolidBodyNotFoundException(TopologyOperation operation) : base("SERVER_9005_NO_SOLID", true)
			{
				this.operation = operation;
				if (operation == null)
				{
					ObjectImpl.getClass(operation);
				}
			}
			
			[JavaFlags(0x408005)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override object MemberwiseClone()
			{
				return ObjectImpl.clone(this);
			}
		}
	}
}
