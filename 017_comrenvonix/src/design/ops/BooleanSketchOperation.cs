/*
 * Provides the shared base for boolean operations whose tool bodies come from one sketch. The
 * sketch is reported as the operation's only sketch, and its plane proxy and primitive proxies are
 * added to the target proxies. applyBooleanToPart validates the sketch and builds one tool from
 * the figure made of non-complex primitives. It then builds one more tool per complex figure with
 * its loop-id map and passes each to applyToolToPart. The base newClosedFigureToolBody throws, so
 * a subclass must override it to produce any body.
 */
using System;

using com.renvonix.topology;
using com.renvonix.design.server;
using com.renvonix.design.SM;
using com.renvonix.geometry;
using com.renvonix.topology.server;
using Sequence = com.fenvovio.jgl.Sequence;
using ForwardIterator = com.fenvovio.jgl.ForwardIterator;
using Pair = com.fenvovio.jgl.Pair;
using HashMap = com.fenvovio.jgl.HashMap;

namespace com.renvonix.design.ops
{
	/// <summary> An abstract operation that applies a boolean operation to a part based on the body
	/// sweept along from a given sketch.  This class is abstract and, therefor, cannot be directly
	/// constructed.  This class acts a common parent for other boolean operations.
	/// 
	/// </summary>
	/// <seealso cref="TopologyOperation">
	/// 
	/// </seealso>
	[Serializable]
	public abstract class BooleanSketchOperation:BooleanOperation, IDesignSketchProducer, IBooleanSketchOperation
	{
		/// <summary>
		/// The one sketch this operation sweeps; it supplies the plane, figures and proxies read by
		/// the methods below.
		/// </summary>
		private DesignSketch sketch;
		
		public BooleanSketchOperation(DesignSketch sketch, BooleanOperator @operator):base(sketch.getWorkspace(), @operator)
		{
			this.sketch = sketch;
		}
		
		public override com.fenvovio.jgl.Sequence getSketches()
		{
			// A single-element sequence holding the sketch.
			com.fenvovio.jgl.Sequence sketches = new com.fenvovio.jgl.Array(1, sketch);
			
			return sketches;
		}
		
		/// <summary> Gets the sketch used by this operation.
		/// 
		/// </summary>
		/// <returns> DesignSketchLocal which is the sketch used by this
		/// operation.
		/// </returns>
		
		public virtual IDesignSketch getSketch()
		{
			IDesignSketch sketch = this.sketch;
			
			return sketch;
		}
		
		/// <summary> Gets the sketch used by this Operation.
		/// 
		/// </summary>
		/// <returns> DesignSketchLocal
		/// </returns>
		public virtual DesignSketch getSketchLocal()
		{
			DesignSketch sketch = this.sketch;
			
			return sketch;
		}
		
		/// <summary> Gets the operation target proxies in this operation.
		/// 
		/// </summary>
		/// <returns> Sequence
		/// </returns>
		
		public override com.fenvovio.jgl.Sequence getTargetProxies()
		{
			OperationTargetProxy proxy;
			
			com.fenvovio.jgl.Sequence proxies = base.getTargetProxies();
			// Proxies are appended after the base ones, with the sketch plane first and then each
			// primitive in the sketch's order.
			proxies.add(sketch.getPlaneProxy());
			com.fenvovio.jgl.Sequence primitiveProxies = sketch.getPrimitiveProxies();
			com.fenvovio.jgl.ForwardIterator iterator = primitiveProxies.start();
			
			while (!iterator.atEnd())
			{
                // Every element of the primitive sequence must be an OperationTargetProxy,
                // otherwise the cast throws InvalidCastException.
                proxy = (OperationTargetProxy)iterator.nextElement();
				proxies.add(proxy);
			}
			
			return proxies;
		}
		
		/// <summary> Test if this operation includes a given sketch.
		/// 
		/// </summary>
		/// <param name="sketch">sketch to test
		/// </param>
		/// <returns> true if this operation includes the sketch.
		/// </returns>
		public override bool includesSketch(DesignSketch sketch)
		{
			// Reference equality, so an equal but distinct sketch object does not count.
			return (this.sketch == sketch);
		}
		
		/// <summary> Subclasses should override this method if they can support sketches
		/// with segments that share segment end points with multiple other segments.
		/// 
		/// </summary>
		/// <returns> true if the result of the canonicalization of this sketch
		/// is valid.
		/// </returns>
		protected internal virtual bool isSharedEndPointsSketchValid()
		{
			// Returning true accepts sketches whose endpoints are shared by several segments, and
			// returning false makes applyBooleanToPart reject a figure with polyvalent points.
			return true;
		}
		
		public bool hasComplexFigurePrimitives()
		{
			return sketch.hasComplexFigures();
		}

		public virtual bool supportsComplexFigurePrimitives()
		{
			return false;
		}

      	/// <exception cref="TopologyException">  </exception>
		protected internal virtual void validateSketchForComplexFigurePrimitives()
		{
			// This throws only when the sketch has complex figures and the subclass has not opted
			// in by overriding supportsComplexFigurePrimitives.
			if (!supportsComplexFigurePrimitives() && hasComplexFigurePrimitives())
			{
				throw new ComplexFigureSketchsNotSupportedException();
			}
		}

        /// <exception cref="TopologyException">  </exception>
        protected internal override void applyBooleanToPart(DesignPartState state, TopologyTransaction transaction)
        {
            // The complex-figure check runs first, so a sketch with unsupported complex primitives
            // fails here before any other check or any body is built.
            validateSketchForComplexFigurePrimitives();

            PlaneXYZ plane = sketch.getPlane();
            FigureUV nonComplexFigure = sketch.getNonComplexFigurePrimitivesFigure();

            com.fenvovio.jgl.Sequence complexFigures = sketch.getComplexFigurePrimitvesFiguresWithLoopIds();

            // A sketch with neither a non-complex figure nor any complex figure has nothing to
            // sweep and is rejected.
            if (nonComplexFigure == null && complexFigures.isEmpty())
            {
                throw new InvalidSketchException(this);
            }

            // Sketch has a polyvalent point and it's not cannonicalized
            if (nonComplexFigure != null && nonComplexFigure.hasPolyvalentPoints() && !this.isSharedEndPointsSketchValid())
            {
                throw new EndpointSharedWithMultiplePrimitives(this);
            }

            // Open figures that are not degenerate cannot bound a tool body, so they are rejected
            // before any tool is applied.
            if (nonComplexFigure != null && nonComplexFigure.hasNonDegenerateOpenFigures())
            {
                throw new OpenFigureNotSupportedException(this);
            }

            if (nonComplexFigure != null)
            {
                // The non-complex tool is applied before any complex one, so if the part state has
                // no body yet, this tool becomes the body and later tools are combined with it.
                this.applyToolToPart(state, transaction, this.newClosedFigureToolBody(transaction, plane, nonComplexFigure));
            }

            // Each element is a Pair whose first member is the complex figure and whose second is
            // its loop-id map.
            java.util.Enumeration e = complexFigures.elements();
            while (e.hasMoreElements())
            {
                Pair p = (Pair)e.nextElement();
                CompositeFigureUV cfigure = (CompositeFigureUV)p.first;
                HashMap loopIdMap = (HashMap)p.second;
                // The return value is not checked, so a complex figure with near-zero extent is
                // skipped without error. If a later tool throws a TopologyException, executePart
                // clears any body that applyToolToPart set during this call.
                this.applyToolBodyFigure(state, transaction, plane, cfigure, loopIdMap);
            }
        }
 

        /// <summary>
        /// This and the sibling exceptions pass a resource ID to TopologyException and keep the
        /// failing operation in a field.
        /// </summary>
        [Serializable]
        public class InvalidSketchException : TopologyException
        {
            private BooleanSketchOperation operation;

            public InvalidSketchException(BooleanSketchOperation operation)
                : base("SERVER_9000_THE_SKETCH", true)
            {
                this.operation = operation;
                this.operation.GetType();
            }

            /// <exception cref="CloneNotSupportedException"> </exception>
            public override System.Object MemberwiseClone()
            {
                return base.MemberwiseClone();
            }
        }

        [Serializable]
        public class ClosedFigureNotSupportedException : TopologyException
        {
            private BooleanSketchOperation operation;
            public ClosedFigureNotSupportedException(BooleanSketchOperation operation)
                : base("SERVER_9001_CLOSED_FIGURES", true)
            {
                this.operation = operation;
                this.operation.GetType();
            }
            /// <exception cref="CloneNotSupportedException"> </exception>
            public override System.Object MemberwiseClone()
            {
                return base.MemberwiseClone();
            }
        }

        [Serializable]
        public class OpenFigureNotSupportedException : TopologyException
        {
            private BooleanSketchOperation operation;

            public OpenFigureNotSupportedException(BooleanSketchOperation operation)
                : base("SERVER_9002_OPEN_OR", true)
            {
                this.operation = operation;
                this.operation.GetType();
            }
            /// <exception cref="CloneNotSupportedException"> </exception>
            public override System.Object MemberwiseClone()
            {
                return base.MemberwiseClone();
            }
        }

        [Serializable]
        public class EndpointSharedWithMultiplePrimitives : TopologyException
        {
            private BooleanSketchOperation operation;

            public EndpointSharedWithMultiplePrimitives(BooleanSketchOperation operation)
                : base("SERVER_9003_THE_SKETCH", true)
            {
                this.operation = operation;
                this.operation.GetType();
            }
            /// <exception cref="CloneNotSupportedException"> </exception>
            public override System.Object MemberwiseClone()
            {
                return base.MemberwiseClone();
            }
        }

        [Serializable]
        public class InvalidGeometryForOperationException : TopologyException
        {
            private BooleanSketchOperation operation;

            public InvalidGeometryForOperationException(BooleanSketchOperation operation)
                : base("SERVER_9006_INVALID_GEOMETRY", true)
            {
                this.operation = operation;
                this.operation.GetType();
            }

            /// <exception cref="CloneNotSupportedException"> </exception>
            public override System.Object MemberwiseClone()
            {
                return base.MemberwiseClone();
            }
        }

        [Serializable]
        public class DisjointLoopsNotSupportedException : TopologyException
        {
            private BooleanSketchOperation operation;
            public DisjointLoopsNotSupportedException(BooleanSketchOperation operation)
                : base("SERVER_9007_DISJOINT_LOOPS", true)
            {
                this.operation = operation;
                this.operation.GetType();
            }
            /// <exception cref="CloneNotSupportedException"> </exception>
            public override System.Object MemberwiseClone()
            {
                return base.MemberwiseClone();
            }
        }

        /// <summary>
        /// Unlike most siblings, this one passes a literal message, with isResourceID false.
        /// </summary>
        [Serializable]
        public class SweepAlongComplexFigureSketchNotSupportedException : TopologyException
        {
            public SweepAlongComplexFigureSketchNotSupportedException(BooleanSketchOperation operation)
                : base("Cannot sweep along sketches containing text", false)
            {
                this.operation = operation;
                this.operation.GetType();
            }

            /// <exception cref="CloneNotSupportedException"> </exception>
            public override System.Object MemberwiseClone()
            {
                return base.MemberwiseClone();
            }

            private BooleanSketchOperation operation;
        }

        /// <exception cref="TopologyException">  </exception>
        public virtual bool applyToolBodyFigure(DesignPartState state, TopologyTransaction transaction, PlaneXYZ plane, FigureUV figure, HashMap loopIdMap)
        {
            // The diagonal of the figure's UV bounding box is used as a size test, so a figure
            // spanning (0,0) to (3,4) gives 5 and is applied.
            ExtentUV extents = figure.getExtents();
            double dist = extents.upper.distance(extents.lower);
            // NaN, infinite or sub-1E-6 diagonals mean the figure has no usable area, so no tool
            // is built and false is returned.
            if (System.Double.IsNaN(dist) || System.Double.IsInfinity(dist) || (dist < 1E-6))
            {
                return false;
            }

            this.applyToolToPart(state, transaction, this.newClosedFigureToolBody(transaction, plane, figure, loopIdMap));
            return true;
        }

        /// <exception cref="TopologyException">  </exception>
        protected internal virtual SolidBody newClosedFigureToolBody(TopologyTransaction transaction, PlaneXYZ plane, FigureUV figure)
        {
            // This overload passes a null loop-id map, which is the path applyBooleanToPart uses
            // for the non-complex figure.
            return this.newClosedFigureToolBody(transaction, plane, figure, null);
        }

        /// <exception cref="TopologyException">  </exception>
        protected internal virtual SolidBody newClosedFigureToolBody(TopologyTransaction transaction, PlaneXYZ plane, FigureUV figure, HashMap loopIdMap)
        {
            // This is the default for operations that cannot build bodies from closed figures, so
            // any subclass that sweeps sketches must override this overload.
            throw new ClosedFigureNotSupportedException(this);
        }
 
	}
}
