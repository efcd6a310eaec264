/*
 * Maps the current geometry selection to an info holder that describes an axis. The private select
 * methods test the base factory's collections, each requiring exact counts: planes, points, axes
 * and curved surfaces for designs, and primitives and reference points for sketches. The pattern
 * that matches chooses which holder class is built from the selected items' members and targets.
 * When no pattern matches, a NullGeometryInfoHolder is returned. getSingleton hands out one shared
 * instance.
 */
namespace com.renvonix.design.client
{
	using IBlockComponent = com.renvonix.engineering.IBlockComponent;
	using IBlockPrimitive = com.renvonix.engineering.IBlockPrimitive;
	using IReferencePointUV = com.renvonix.constraint.IReferencePointUV;
	using SketchGeometrySpecificationMediator = com.renvonix.engineering.client.SketchGeometrySpecificationMediator;
	using LineUV = com.renvonix.geometry.LineUV;
    using com.ms.vjsharp.lang;

	/// <summary> this singleton makes the mapping from the geometry - ie the inputs to
	/// the specification mediator, to the salient info needed for the axis.  The
	/// info does not include shapes that are not strictly necessary for the axis definition
	/// </summary>
	public sealed class AxisInfoHolderFactory : GeometryInfoHolderFactory
	{
		
		/// <summary>
		/// Created on the first call to getSingleton and reused for every later call.
		/// </summary>
		private static AxisInfoHolderFactory singleton = null;
		
		// singleton
		public static AxisInfoHolderFactory getSingleton()
		{
			// Returns the stored instance if there is one and otherwise creates it; the result is
			// stored back either way.
			AxisInfoHolderFactory lsingleton = (singleton != null)?singleton:new AxisInfoHolderFactory();
			AxisInfoHolderFactory local = lsingleton;
			AxisInfoHolderFactory.singleton = lsingleton;
			return local;
		}
		
		/// <summary> Create the geometry info holder for the currently selected geometry in
		/// a design
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override GeometryInfoHolder createDesignGeometryInfo(GeometrySpecificationMediator mediator)
		{
			AxisInfoHolderFactory thisVar = this;
			GeometryInfoHolder retVal = new NullGeometryInfoHolder();
			// With sectioned geometry only the single-edge pattern is accepted, and every other
			// selection yields the null holder.
			if (this.hasSectionedGeometry())
			{
				if (thisVar.selectOneEdge())
				{
					MatingInstance mi = (MatingInstance) getAxes().at(0);
					retVal = new OneEdgeAxisInfoHolder(mi.getMember(true), mi.getTarget());
				}
			}
			
			// design geom mode
			else if (thisVar.selectTwoPlanes())
			{
				// The design patterns need different exact counts, so at most one can match and
				// their order does not change the result. For example, one axis and one plane with
				// no points or curved surfaces matches only selectAxisPlane.
				MatingInstance mi1 = (MatingInstance) getPlanes().at(0);
				MatingInstance mi2 = (MatingInstance) getPlanes().at(1);
				retVal = new TwoPlaneAxisInfoHolder(mi1.getMember(true), mi1.getTarget(), mi2.getMember(true), mi2.getTarget());
			}
			else if (thisVar.selectOneEdge())
			{
				MatingInstance mi = (MatingInstance) getAxes().at(0);
				retVal = new OneEdgeAxisInfoHolder(mi.getMember(true), mi.getTarget());
			}
			else if (thisVar.selectOnePointOnePlane())
			{
				MatingInstance mi1 = (MatingInstance) getPoints().at(0);
				MatingInstance mi2 = (MatingInstance) getPlanes().at(0);
				retVal = new PointPlaneAxisInfoHolder(mi1.getMember(true), mi1.getTarget(), mi2.getMember(true), mi2.getTarget());
			}
			else if (thisVar.selectTwoPoints())
			{
				MatingInstance mi1 = (MatingInstance) getPoints().at(0);
				MatingInstance mi2 = (MatingInstance) getPoints().at(1);
				retVal = new TwoPointAxisInfoHolder(mi1.getMember(true), mi1.getTarget(), mi2.getMember(true), mi2.getTarget());
			}
			else if (thisVar.selectAxisPlane())
			{
				MatingInstance mi1 = (MatingInstance) getAxes().at(0);
				MatingInstance mi2 = (MatingInstance) getPlanes().at(0);
				retVal = new AxisPlaneAxisInfoHolder(mi1.getMember(true), mi1.getTarget(), mi2.getMember(true), mi2.getTarget());
			}
			else if (thisVar.selectOneCurvedFace())
			{
				FaceInstance mi = (FaceInstance) getCurvedSurfaces().at(0);
				retVal = new RevolvedFaceAxisInfoHolder(mi.getMember(true), mi.getFace());
			}
			return retVal;
		}
		
		/// <summary> for a single straight primitive, two reference points or
		/// a single reference point</summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override GeometryInfoHolder createSketchGeometryInfo(SketchGeometrySpecificationMediator mediator)
		{
			AxisInfoHolderFactory thisVar = this;
			GeometryInfoHolder retVal = new NullGeometryInfoHolder();
			// The three sketch patterns are also exclusive: one line primitive with no reference
			// points, or no primitives with either two reference points or one.
			if (thisVar.selectOneLinePrimitive())
			{
                retVal = new OneLineSketchAxisInfoHolder(mediator.getSketch(), mediator.getSketchPlane(), (IBlockPrimitive)getPrimitives().front(), mediator.getOffset());
			}
			else if (thisVar.selectTwoReferencePoints())
			{
				retVal = new TwoPointSketchAxisInfoHolder(mediator.getSketch(), mediator.getSketchPlane(), (IReferencePointUV) getReferencePoints().front(),(IReferencePointUV) getReferencePoints().back());
			}
			else if (thisVar.selectOneReferencePoint())
			{
				retVal = new PointNormalSketchAxisInfoHolder(mediator.getSketch(), mediator.getSketchPlane(), (IReferencePointUV) getReferencePoints().front());
			}
			return retVal;
		}
		
		private bool selectAxisPlane()
		{
			int v;
			// All four design collections must have exact sizes here: one plane, one axis, and no
			// points or curved surfaces.
			if (getPlanes().size() != 1 || getPoints().size() != 0 || getCurvedSurfaces().size() != 0 || getAxes().size() != 1)
			{
				v = 0;
			}
			else
			{
				v = 1;
			}
			return v != 0;
		}
		
		private bool selectOneCurvedFace()
		{
			int v;
			if (getPlanes().size() != 0 || getPoints().size() != 0 || getAxes().size() != 0 || getCurvedSurfaces().size() != 1)
			{
				v = 0;
			}
			else
			{
				v = 1;
			}
			return v != 0;
		}
		
		/* one edge */
		private bool selectOneEdge()
		{
			int v;
			if (getPlanes().size() != 0 || getPoints().size() != 0 || getCurvedSurfaces().size() != 0 || getAxes().size() != 1)
			{
				v = 0;
			}
			else
			{
				v = 1;
			}
			return v != 0;
		}
		
		private bool selectOneLinePrimitive()
		{
			int v;
			// The figure check is reached only when exactly one primitive is selected, because the
			// size test short-circuits first, so front() is never read from an empty list.
			if (getPrimitives().size() != 1 || getReferencePoints().size() != 0 || !(((IBlockPrimitive)getPrimitives().front()).getFigure() is LineUV))
			{
				v = 0;
			}
			else
			{
				v = 1;
			}
			return v != 0;
		}
		
		private bool selectOnePointOnePlane()
		{
			int v;
			if (getPlanes().size() != 1 || getPoints().size() != 1 || getCurvedSurfaces().size() != 0 || getAxes().size() != 0)
			{
				v = 0;
			}
			else
			{
				v = 1;
			}
			return v != 0;
		}
		
		private bool selectOneReferencePoint()
		{
			int v;
			// Any selected primitive rules this pattern out, even when exactly one reference point
			// is present.
			if (getPrimitives().size() != 0 || getReferencePoints().size() != 1)
			{
				v = 0;
			}
			else
			{
				v = 1;
			}
			return v != 0;
		}
		
        private bool selectTwoPlanes()
		{
			int v;
			if (getPlanes().size() != 2 || getPoints().size() != 0 || getCurvedSurfaces().size() != 0 || getAxes().size() != 0)
			{
				v = 0;
			}
			else
			{
				v = 1;
			}
			return v != 0;
		}
		
		private bool selectTwoPoints()
		{
			int v;
			if (getPlanes().size() != 0 || getPoints().size() != 2 || getCurvedSurfaces().size() != 0 || getAxes().size() != 0)
			{
				v = 0;
			}
			else
			{
				v = 1;
			}
			return v != 0;
		}
		
		private bool selectTwoReferencePoints()
		{
			int v;
			if (getPrimitives().size() != 0 || getReferencePoints().size() != 2)
			{
				v = 0;
			}
			else
			{
				v = 1;
			}
			return v != 0;
		}
	}
}
