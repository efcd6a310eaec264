/*
 * Builds the point-definition holder that matches the current selection. For design geometry,
 * createDesignGeometryInfo reads the counts of selected planes, points, axes and curved surfaces
 * and runs them through a chain of private predicates. It passes the chosen items, plus
 * coordinates or a ratio from PointSpecificationMediator, into the matching holder, and an empty
 * selection means direct coordinate entry. For sketches, createSketchGeometryInfo chooses between
 * one reference point and two primitives. Any other selection returns a null holder.
 */
using com.fenvovio.jgl;
using com.renvonix.design;
using com.renvonix.net;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.constraint;
using com.renvonix.topology;
using com.renvonix.engineering;
using com.renvonix.engineering.client;

namespace com.renvonix.design.client
{
	public sealed class PointInfoHolderFactory : GeometryInfoHolderFactory
	{
		private static PointInfoHolderFactory singleton = null;
		public static PointInfoHolderFactory getSingleton()
		{
			if (PointInfoHolderFactory.singleton == null)
				return new PointInfoHolderFactory();
			return PointInfoHolderFactory.singleton;
		}
		public override GeometryInfoHolder createDesignGeometryInfo(GeometrySpecificationMediator geometryMediator)
		{
			PointInfoHolderFactory self = this;
			// The cast throws unless a PointSpecificationMediator is passed; its coordinates and
			// ratio feed several holders.
			PointSpecificationMediator specMediator = ((PointSpecificationMediator)(geometryMediator));
			// The design path defaults to the point-specific null holder, while the sketch path
			// below uses the generic one.
			GeometryInfoHolder holder = new com.renvonix.design.NullPointInfoHolder();

			// With nothing selected, the point comes from the mediator coordinates alone.
			if (self.selectNothing())
			{
				holder = new DirectEntryPointInfoHolder(specMediator.getCoordinates());
			} else if (self.selectOnePoint()) {
				MatingInstance point = (MatingInstance)(getPoints().at(0));
				holder = new OffsetPointInfoHolder(point.getMember(true), point.getTarget(), specMediator.getCoordinates());
			} else if (self.selectOneCircularEdge()) {
				EdgeInstance edge = (EdgeInstance)(getAxes().at(0));
				holder = new CenterPointInfoHolder(edge.getMember(true), edge.getEdge());
			} else if (self.selectOneToroidalFace()) {
				FaceInstance surface = (FaceInstance)(getCurvedSurfaces().at(0));
				holder = new ToroidPointInfoHolder(surface.getMember(true), surface.getFace());
			} else if (self.selectTwoAxes()) {
				MatingInstance axis1 = (MatingInstance)(getAxes().at(0));
				MatingInstance axis2 = (MatingInstance)(getAxes().at(1));
				holder = new TwoAxisPointInfoHolder(axis1.getMember(true), axis1.getTarget(), axis2.getMember(true), axis2.getTarget());
			} else if (self.selectTwoPoints()) {
				MatingInstance point = (MatingInstance)(getPoints().at(0));
				MatingInstance point2 = (MatingInstance)(getPoints().at(1));
				holder = new MidRatioPointInfoHolder(point.getMember(true), point.getTarget(), point2.getMember(true), point2.getTarget(), specMediator.getRatio());
			} else if (self.selectThreePlanes()) {
				MatingInstance plane1 = (MatingInstance)(getPlanes().at(0));
				MatingInstance plane2 = (MatingInstance)(getPlanes().at(1));
				MatingInstance plane3 = (MatingInstance)(getPlanes().at(2));
				holder = new ThreePlanePointInfoHolder(plane1.getMember(true), plane1.getTarget(), plane2.getMember(true), plane2.getTarget(), plane3.getMember(true), plane3.getTarget());
			} else if (self.selectOnePlaneOneAxis()) {
				MatingInstance plane = (MatingInstance)(getPlanes().at(0));
				MatingInstance axis = (MatingInstance)(getAxes().at(0));
				holder = new PlaneAxisPointInfoHolder(plane.getMember(true), plane.getTarget(), axis.getMember(true), axis.getTarget());
			} else if (self.selectOneStraightEdge()) {
				EdgeInstance edge = (EdgeInstance)(getAxes().at(0));
				holder = new AlongEdgePointInfoHolder(edge.getMember(true), edge.getEdge(), specMediator.getRatio());
			} else if (self.selectOnePlaneOnePoint()) {
				MatingInstance plane = (MatingInstance)(getPlanes().at(0));
				MatingInstance point = (MatingInstance)(getPoints().at(0));
				holder = new PlaneProjectedPointInfoHolder(plane.getMember(true), plane.getTarget(), point.getMember(true), point.getTarget(), specMediator.getCoordinates());
			}
			
			return holder;
		}
		
		/// <summary>
		/// Sketch holders receive the sketch and sketch plane from the mediator together with the
		/// selected sketch items.
		/// </summary>
		public override GeometryInfoHolder createSketchGeometryInfo(SketchGeometrySpecificationMediator geometryMediator)
		{
			PointInfoHolderFactory self = this;
			GeometryInfoHolder holder = new NullGeometryInfoHolder();
				
			if (self.selectOneReferencePoint())
			{
	                // The predicate guarantees exactly one reference point, so front returns it.
	                holder = new PointSketchPointInfoHolder(geometryMediator.getSketch(), geometryMediator.getSketchPlane(), (IReferencePointUV)(getReferencePoints().front()));
			} else if (self.selectTwoPrimitives())	{
				// front and back are the first and second of exactly two primitives, so the holder
				// receives them in list order.
				holder = new TwoFigureSketchPointInfoHolder(geometryMediator.getSketch(), geometryMediator.getSketchPlane(), (IBlockPrimitive)(getPrimitives().front()), (IBlockPrimitive)(getPrimitives().back()));
			}
			
			return holder;
		}
		
		/// <summary>
		/// Sketch XYZ selections are not counted by any of the point predicates.
		/// </summary>
		private bool selectNothing()
		{
			return (getPlanes().size() == 0 && getPoints().size() == 0 && getAxes().size() == 0 && getCurvedSurfaces().size() == 0);
		}
		private bool selectOneCircularEdge()
		{
			// && short-circuits, so the cast and getEdge run only once the count is one and the
			// axis is an EdgeInstance. For an axis of another kind, evaluation stops at the is
			// test.
			return (getPlanes().size() == 0 && getPoints().size() == 0 && getAxes().size() == 1
				&& getAxes().front() is EdgeInstance
				&& ((EdgeInstance)(getAxes().front())).getEdge().isCircular()
				&& getCurvedSurfaces().size() == 0);
		}
		private bool selectOneToroidalFace()
		{
			return (getPlanes().size() == 0 && getPoints().size() == 0 && getCurvedSurfaces().size() == 1
				&& getCurvedSurfaces().front() is FaceInstance
				&& ((FaceInstance)(getCurvedSurfaces().front())).getFace().isToroidal());
		}
		private bool selectOnePlaneOneAxis()
		{
			return (getPlanes().size() == 1 && getPoints().size() == 0 && getAxes().size() == 1 && getCurvedSurfaces().size() == 0);
		}
		private bool selectOnePlaneOnePoint()
		{
			return (getPlanes().size() == 1 && getPoints().size() == 1 && getAxes().size() == 0 && getCurvedSurfaces().size() == 0);
		}
		private bool selectOnePoint()
		{
			return (getPlanes().size() == 0 && getPoints().size() == 1 && getAxes().size() == 0 && getCurvedSurfaces().size() == 0);
		}
		/// <summary>
		/// Reference points and primitives are the sketch-side lists and are checked apart from the
		/// design lists used by the other predicates.
		/// </summary>
		private bool selectOneReferencePoint()
		{
			return ((getPrimitives().size() == 0)&&(getReferencePoints().size() == 1));
		}
		private bool selectOneStraightEdge()
		{
			return (getPlanes().size() == 0 && getPoints().size() == 0 && getAxes().size() == 1
				&& getAxes().front() is EdgeInstance
				&& ((EdgeInstance)(getAxes().front())).getEdge().isStraight()
				&& getCurvedSurfaces().size() == 0);
		}
		private bool selectThreePlanes()
		{
			return (getPlanes().size() == 3 && getPoints().size() == 0 && getAxes().size() == 0 && getCurvedSurfaces().size() == 0);
		}
		private bool selectTwoAxes()
		{
			return (getPlanes().size() == 0 && getPoints().size() == 0 && getAxes().size() == 2 && getCurvedSurfaces().size() == 0);
		}
		private bool selectTwoPoints()
		{
			return (getPlanes().size() == 0 && getPoints().size() == 2 && getAxes().size() == 0 && getCurvedSurfaces().size() == 0);
		}
		private bool selectTwoPrimitives()
		{
			return ((getReferencePoints().size() == 0)&&(getPrimitives().size() == 2));
		}
	}
}
