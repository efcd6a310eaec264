using com.renvonix.acis;
using com.renvonix.design.server;
using com.renvonix.design.server.sketchXYZ;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.parametrics.server;
using com.renvonix.net;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;

namespace com.renvonix.design.ops
{
	/// <summary>
	/// Provides a way to instantiate Sweep operations
	/// </summary>
	[JavaInterfaces("1;com/renvonix/design/ISweepSketchOperation;")]
	public partial class SweepSketchOperation : DraftSketchOperation, ISweepSketchOperation
	{
		/// <summary>
		/// Mixed list: sketches, 3D sketches, edge holders, splines and other figures, in path
		/// order.
		/// </summary>
		private Sequence pathObjects;
		private bool rigid;
		private SweepTerminationCondition sweepEndCondition;

		/// <summary>
		/// Instantiates a Sweep operation
		/// </summary>
		/// <param name="sketch">Sketch to sweep</param>
		/// <param name="pathObjects">Path to sweep along</param>
		/// <param name="draftAngle">Draft angle</param>
		/// <param name="outsideOffset">Outside offset</param>
		/// <param name="insideOffset">Inside offset</param>
		/// <param name="isRigid">Rigid</param>
		/// <param name="gapType">Gap type</param>
		/// <param name="operator">Boolean operation</param>
		/// <param name="sweepEndCondition">Sweep termination condition</param>
		public SweepSketchOperation(DesignSketch sketch, Sequence pathObjects, AngleParameter draftAngle, DoubleParameter outsideOffset,
			DoubleParameter insideOffset, bool isRigid, int gapType, BooleanOperator @operator, SweepTerminationCondition sweepEndCondition)
			: base(sketch, draftAngle, outsideOffset, insideOffset, gapType, @operator)
		{
			// Edge proxies are wrapped in holders so the edge's curve can be cached and refreshed;
			// other path objects are kept unchanged.
			this.pathObjects = new Array();

			ForwardIterator it = pathObjects.start();
			while (it.hasMoreElements())
			{
				object val = it.get();

				if (val is OperationTargetProxy)
				{
					EdgeFigureXYZHolder holder = new EdgeFigureXYZHolder(
						(OperationTargetProxy)val, this.getWorkspace());

					this.pathObjects.add(holder);
				}
				else
				{
					this.pathObjects.add(val);
				}

				// The iterator is advanced by hand since get() does not move it.
				it.advance();
			}
			this.rigid = isRigid;
			this.sweepEndCondition = sweepEndCondition;
		}
		/// <summary>
		/// Gets the sketches
		/// </summary>
		/// <returns>Sketches</returns>
		public override Sequence getSketches()
		{
			// Sketches used as path are added after the profile sketches from the base, so
			// dependency tracking sees both.
			Sequence container = base.getSketches();
			ForwardIterator it = this.pathObjects.start();
			while (it.hasMoreElements())
			{
				object val = it.get();
				if (val is DesignSketch)
					container.add(val);
				it.advance();
			}
			return container;
		}
		/// <summary>
		/// Gets the sketch XYZ's
		/// </summary>
		/// <returns>Sketch XYZ's</returns>
		public override Sequence getSketchXYZs()
		{
			Sequence container = base.getSketchXYZs();
			ForwardIterator it = this.pathObjects.start();
			while (it.hasMoreElements())
			{
				object val = it.get();
				if (val is DesignSketchXYZ)
					container.add(val);
				it.advance();
			}

			return container;
		}
		/// <summary>
		/// Gets the path target objects
		/// </summary>
		/// <returns>Path target objects</returns>
		public virtual Sequence getPathTargetObjects()
		{
			// Edge proxies and other path objects are split so only proxies are resolved to
			// topology.
			Sequence targetHolders = new Array();
			Sequence normals = new Array();
			ForwardIterator it = this.pathObjects.start();
			while (it.hasMoreElements())
			{
				object val = it.get();
				if (val is EdgeFigureXYZHolder)
				{
					targetHolders.add(((EdgeFigureXYZHolder)val).getEdgeProxy());
				}
				else
				{
					normals.add(val);
				}

				it.advance();
			}
			Sequence targets = this.getTargetsFromProxies(targetHolders);
			// Non-edge path objects follow all resolved edges in the result, so path order is not
			// kept.
			Copying.copy(normals, targets);
			return targets;
		}
		/// <summary>
		/// Gets the path objects
		/// </summary>
		/// <returns>Path objects</returns>
		public virtual Sequence getPathObjects()
		{
			Sequence val = this.pathObjects;

			return val;
		}
		/// <summary>
		/// Gets the path figure XYZ
		/// </summary>
		/// <returns>Path figure XYZ</returns>
		public virtual FigureXYZ getPathFigureXYZ()
		{
			// The public form checks edge validity; invalid edges are dropped from the path.
			FigureXYZ val = this.getPathFigureXYZ(true);

			return val;
		}
		/// <summary>
		/// Indicates whether the shape is rigid
		/// </summary>
		/// <returns>false if sketch parallel to path, otherwise true</returns>
		public virtual bool isRigid()
		{
			bool val = this.rigid;

			return val;
		}
		/// <summary>
		/// Provides a copy of an operation transformed into a part. Used for pattern operations.
		/// </summary>
		/// <param name="transform">Transform to be applied</param>
		/// <returns>A transformed operation</returns>
		public override TopologyOperation copyTransform(TransformXYZ transform)
		{
			// A plain copy is not a geometry pattern instance.
			TopologyOperation val = this.copyTransform(transform, false);

			return val;
		}
		/// <summary>
		/// Provides a copy of an operation transformed into a part. Used for pattern operations.
		/// </summary>
		/// <param name="transform">Transform to be applied</param>
		/// <param name="isGeometryPatternInstance">True if the copy is a result of a geometry pattern</param>
		/// <returns>A transformed operation</returns>
		public override TopologyOperation copyTransform(TransformXYZ transform, bool isGeometryPatternInstance)
		{
			DesignSketch sketch = ((DesignSketch)this.getSketch()).copyTransform(transform);
			// The path is frozen to a figure without checking edges, and that figure becomes the
			// new path, so the copy no longer follows the source edges.
			FigureXYZ newPath = this.getPathFigureXYZ(false).copyTransform(transform);
			// The end condition is transformed too, so the copy stops at the matching place.
			SweepTerminationCondition newEndCondition = (SweepTerminationCondition)this.sweepEndCondition.copyTransform(transform, isGeometryPatternInstance);

			TopologyOperation newOp = null;

			newOp = new SweepSketchOperation(sketch, new Array(1, newPath),
			this.getDraftAngleCopy(), this.getOutsideOffsetCopy(), this.getInsideOffsetCopy(),
			this.rigid, this.getGapType(), this.getOperator(), newEndCondition);

			if (newOp != null)
			{
				// Geometry pattern instances record their transform, which newClosedFigureToolBody
				// uses to place the termination surface.
				if (isGeometryPatternInstance == true)
				{
					newOp.setGeometryPatternInstanceTrue();
					newOp.setGeometryPatternTransform(transform);
				}
			}

			return newOp;
		}
		/// <summary>
		/// Gets the target proxies
		/// </summary>
		/// <returns>Target proxies</returns>
		public override Sequence getTargetProxies()
		{
			// Plane proxies of path sketches, path edge proxies and the termination target are
			// added, so any of them changing marks this operation.
			Sequence proxies = base.getTargetProxies();
			ForwardIterator it = this.pathObjects.start();

			while (it.hasMoreElements())
			{
				object val = it.get();

				if (val is DesignSketch)
				{
					proxies.add(((DesignSketch)val).getPlaneProxy());
				}

				if (val is EdgeFigureXYZHolder)
				{
					proxies.add(((EdgeFigureXYZHolder)val).getEdgeProxy());
				}

				it.advance();
			}

			if (this.sweepEndCondition is SweepToGeometryCondition)
			{
				proxies.add(((SweepToGeometryCondition)this.sweepEndCondition).getGeometryTargetProxy());
			}

			return proxies;
		}
		/// <summary>
		/// Gets the sweep termination condition
		/// </summary>
		/// <returns>Sweep termination condition</returns>
		public virtual ISweepTerminationCondition getTerminationCondition()
		{
			ISweepTerminationCondition val = this.sweepEndCondition;

			return val;
		}
		/// <summary>
		/// Determines if the sketch is included
		/// </summary>
		/// <param name="sketch">Sketch to check</param>
		/// <returns>True if included, otherwise false</returns>
		public override bool includesSketch(DesignSketch sketch)
		{
			bool retVal;

			// Identity comparison is used; an equal but distinct sketch is not counted.
			if (base.includesSketch(sketch) == true)
				retVal = true;
			else
			{
				retVal = false;
				ForwardIterator it = this.pathObjects.start();
				while (it.hasMoreElements())
				{
					if (it.get() == sketch)
					{
						retVal = true;
						break;
					}

					it.advance();
				}
			}

			return retVal;
		}
		/// <summary>
		/// Determines if the sketch XYZ is included
		/// </summary>
		/// <param name="sketch">Sketch XYZ to check</param>
		/// <returns>True if included, otherwise false</returns>
		public override bool includesSketchXYZ(DesignSketchXYZ sketch)
		{
			bool val;

			if (base.includesSketchXYZ(sketch) == true)
			{
				val = true;
			}
			else
			{
				val = false;
				ForwardIterator it = this.pathObjects.start();
				while (it.hasMoreElements())
				{
					if (it.get() == sketch)
					{
						val = true;
						break;
					}

					it.advance();
				}
			}

			return val;
		}
		/// <summary>
		/// Provides the mirror transform of the sketch operation
		/// </summary>
		/// <param name="plane">Plane</param>
		/// <returns>Mirror transform</returns>
		public override TopologyOperation mirror(PlaneXYZ plane)
		{
			TopologyOperation val = this.mirror(plane, false);

			return val;
		}
		/// <summary>
		/// Provides a mirror of the operation
		/// </summary>
		/// <param name="plane">Plane</param>
		/// <param name="isGeometryPatternInstance">True if the copy is a result of a geometry pattern</param>
		/// <returns></returns>
		public override TopologyOperation mirror(PlaneXYZ plane, bool isGeometryPatternInstance)
		{
			DesignSketch sketch = ((DesignSketch)this.getSketch()).mirror(plane);
			FigureXYZ path = this.getPathFigureXYZ(false).mirror(plane);
			// Mirroring the end condition uses the plane's reflection transform, as copyTransform
			// does for a pattern.
			SweepTerminationCondition newEndCondition = (SweepTerminationCondition)this.sweepEndCondition.copyTransform(plane.mirrorAbout(), isGeometryPatternInstance);

			TopologyOperation newOp = null;

			newOp = new SweepSketchOperation(sketch, new Array(1, path),
				this.getDraftAngleCopy(), this.getOutsideOffsetCopy(), this.getInsideOffsetCopy(),
				this.rigid, this.getGapType(), this.getOperator(), newEndCondition);

			if (newOp != null)
			{
				if (isGeometryPatternInstance == true)
				{
					newOp.setGeometryPatternInstanceTrue();
					newOp.setGeometryPatternTransform(plane.mirrorAbout());
				}
			}

			return newOp;
		}
		/// <summary>
		/// Creates a new SolidBody object based on the closed figure given
		/// </summary>
		/// <param name="transaction">TopologyTransaction object</param>
		/// <param name="plane">Plane in which to do the operation</param>
		/// <param name="figure">Figure to use in operation</param>
		/// <param name="loopIdMap">Optional map to associate curves and loop references</param>
		/// <returns>New body created from the figure</returns>
		/// <exception cref="TopologyException">Provides information about an error with a topology
		/// container containing parts.</exception>
		/// <exception cref="ACISException">Provides information about an error with a topology container containing parts.</exception>
		[JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		[JavaFlags(4)]
		protected internal override SolidBody newClosedFigureToolBody(TopologyTransaction transaction, PlaneXYZ plane, FigureUV figure,
			HashMap loopIdMap)
		{
			// The profile is first made a planar body, which is then swept.
			SolidBody solidBody = this.createPlanarBody(transaction, plane, figure);

			FigureXYZ path = this.getPathFigureXYZ();

			if (path is CompositeFigureXYZ)
			{
				CompositeFigureXYZ pathFig = (CompositeFigureXYZ)path;

				// A composite path must hold exactly one closed or open figure; none or several is
				// an error with its own localized message.
				int count = pathFig.getClosedAndOpenFigures().size();
				if (count != 1)
				{
					if (count > 1)
						throw new ACISException(new java.lang.Exception(LString.getLocalizedString("SWP_ERROR_MULTIPLE_PATHS")));
					else
						throw new ACISException(new java.lang.Exception(LString.getLocalizedString("SWP_ERROR_NO_PATHS")));
				}
			}

			// The path is turned into a wire in this transaction for the sweep.
			Wire pathWire = WireFactory.getSingleton().newInstance(transaction, path);

			// Defaults mean the sweep runs the full path with no termination surface.
			double geomOffset = 0;
			IRemote surfaceToTerminateAt = null;
			TransformXYZ surfaceToTerminateAtTransformForIteration = null;

			if (this.sweepEndCondition is SweepToGeometryCondition)
			{
				SweepToGeometryCondition toGeom = (SweepToGeometryCondition)this.sweepEndCondition;
				geomOffset = toGeom.getGeometryOffset();
				OperationTargetProxy proxy = toGeom.getGeometryTargetProxy();

				// For an ordinary feature the live target is looked up and stored in the holder,
				// so pattern instances can reuse it later.
				if (this.getIsGeometryPatternInstance() == false)
				{
					object val = proxy.findTarget(this.getWorkspace());

					// A DesignSlave target is not used as the termination surface, and neither is
					// a target that is not IRemote.
					if (!(val is DesignSlave) && val is IRemote)
					{
						surfaceToTerminateAt = (IRemote)val;

						SurfaceHolder holder = toGeom.getSurfaceHolder();

						if (holder != null)
						{
							holder.setSurface(surfaceToTerminateAt);
						}

						surfaceToTerminateAtTransformForIteration = proxy.getTransform();
					}
				}
				else
				{
					// A pattern instance has no own target; it uses the surface cached in the
					// holder by the source feature, placed by the proxy transform.
					surfaceToTerminateAtTransformForIteration = proxy.getTransform();
					surfaceToTerminateAt = toGeom.getSurfaceHolder();
				}
			}

			TransformXYZ ignore = null;

			//if the surface to end at is a surface holder and there is no target, we can't do anything.
			if (surfaceToTerminateAt is SurfaceHolder == true && ((SurfaceHolder)surfaceToTerminateAt).hasTarget() == false)
			{
				// A pattern instance whose source never filled the holder cannot be swept.
				throw new PatternOperation.PatternException("SERVER_DEPENDENT_GEOMETRY_NOT", true);
			}

			SolidBody sweepBody = null;

			// The sketch's own loop map is used when the caller gives none.
			sweepBody = SolidBodyFactory.getSingleton().sweepAlongPath(transaction, solidBody, pathWire,
				this.getActualDraftAngle(), this.rigid, geomOffset, surfaceToTerminateAtTransformForIteration, surfaceToTerminateAt,
				ignore, (loopIdMap == null) ? this.getSketch().getLoopIdMap() : loopIdMap);

			return sweepBody;
		}
		/// <summary>
		/// Provides a way to get a path figure XYZ
		/// </summary>
		/// <param name="checkEdgeValidity"></param>
		/// <returns></returns>
		private FigureXYZ getPathFigureXYZ(bool checkEdgeValidity)
		{
			// A composite figure is the default; a single figure is used only when the state's
			// version compares younger than the given one and the path has fewer than two objects.
			bool useCompositeFigure = true;
			ProductVersion version;

			if (this.getState() != null)
			{
				version = this.getState().getVersion();
				if (version != null && version.isYoungerThan(new ProductVersion("PRODUCTVERSION 8,0,0,8000")) == true && this.pathObjects.size() < 2)
				{
					useCompositeFigure = false;
				}
			}

			CompositeFigureXYZ currentFigure = new CompositeFigureXYZ();
			ForwardIterator it = this.pathObjects.start();

			while (it.hasMoreElements())
			{
				object o = it.get();

				if (o is DesignSketch)
				{
					DesignSketch sketch = (DesignSketch)o;

					// Sketches with complex figures cannot be a sweep path.
					if (sketch.hasComplexFigures() == true)
					{
						throw new SweepAlongComplexFigureSketchNotSupportedException(this);
					}

					currentFigure.addFigure(new PlanarPathXYZ(sketch.getFigureForSweep(useCompositeFigure), sketch.getPlane()));
				}
				else if (o is DesignSketchXYZ)
				{
					currentFigure.addFigure(((DesignSketchXYZ)o).getFigureXYZ(useCompositeFigure));
				}
				else if (o is EdgeFigureXYZHolder)
				{
					EdgeFigureXYZHolder holder = (EdgeFigureXYZHolder)o;

					bool goodEdge = true;
					if (checkEdgeValidity == true)
					{
						// When checking, the holder refreshes its curve from the edge and reports
						// whether it is still valid; when not checking the cached figure is used
						// as is.
						goodEdge = holder.updateFigure(true);
					}

					if (goodEdge == true)
					{
						currentFigure.addFigure(holder.getCachedFigureXYZ());
					}
				}
				else if (o is SplineXYZ)
				{
					currentFigure.addFigure(((PathXYZ)o));
				}
				else if (o is FigureXYZ)
				{
					currentFigure.addFigure((FigureXYZ)o);
				}

				it.advance();
			}

			FigureXYZ ret;
			if (useCompositeFigure == false)
			{
				// With one path object this takes the only figure; with an empty path list the
				// composite has no figure 0.
				ret = currentFigure.getFigure(0);
			}
			else
			{
				ret = currentFigure;
			}

			return ret;
		}
	}
}
