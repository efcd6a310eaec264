/*
 * Builds the plane-definition holder that matches what is currently selected, and the plane
 * mediator reaches it through getSingleton. createDesignGeometryInfo reads the counts of selected
 * planes, points, axes, curved surfaces and sketch XYZs through inherited getters. It tests those
 * counts against the private predicates below, then passes the chosen items and option flags from
 * PlaneSpecificationMediator into the matching holder constructor. With sectioned geometry present
 * the only accepted choice is an offset from one plane. A selection that fits no rule gets a
 * NullGeometryInfoHolder.
 */
using com.fenvovio.jgl;
using com.renvonix.design;
using com.renvonix.net;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.engineering;
using com.renvonix.engineering.client;

namespace com.renvonix.design.client
{
	public sealed class PlaneInfoHolderFactory : GeometryInfoHolderFactory
	{
		private static PlaneInfoHolderFactory singleton = null;
		public static PlaneInfoHolderFactory getSingleton()
		{
			if (PlaneInfoHolderFactory.singleton == null)
				return new PlaneInfoHolderFactory();
			return PlaneInfoHolderFactory.singleton;
		}
		/// <summary>
		/// The mediator must be a PlaneSpecificationMediator, since the cast below throws otherwise
		/// and its flags and face data feed several holders.
		/// </summary>
		public override GeometryInfoHolder createDesignGeometryInfo(com.renvonix.design.client.GeometrySpecificationMediator geometryMediator)
		{
			PlaneInfoHolderFactory self = this;
			PlaneSpecificationMediator specMediator = ((PlaneSpecificationMediator)(geometryMediator));
			// Starts as the null holder, so a selection that matches no branch still returns an
			// object.
			GeometryInfoHolder holder = new NullGeometryInfoHolder();

			// With sectioned geometry present, only a single selected plane is accepted; every
			// other selection, three points for example, keeps the null holder.
			if (hasSectionedGeometry())
			{
				if (self.selectOnePlaneOrFace())
				{
					MatingInstance plane = (MatingInstance)(getPlanes().at(0));
					holder = new OffsetPlaneInfoHolder(plane.getMember(true), plane.getTarget());
				}
			}
			else
			{
				// Face data stored by setCurrentGeometry is read only in the single-edge branch,
				// so it is dropped as soon as the selection is anything else. Reselecting one edge
				// afterwards then builds the face-less edge-end holder.
				if(!self.selectOneEdge())
				{
					specMediator.clearFaceData();
				}
				// Each predicate pins all five selection counts to a different combination, so at
				// most one branch matches and their order does not change the result. For example,
				// one plane plus one axis reaches only the axis-angle holder.
				if (self.selectThreePoints())
				{
					MatingInstance point1 = (MatingInstance)(getPoints().at(0));
					MatingInstance point2 = (MatingInstance)(getPoints().at(1));
					MatingInstance point3 = (MatingInstance)(getPoints().at(2));		
					holder = new ThreePointPlaneInfoHolder(point1.getMember(true), point1.getTarget(), point2.getMember(true), point2.getTarget(), point3.getMember(true), point3.getTarget());
				} else if (self.selectOnePlaneOrFace()) {
					MatingInstance plane = (MatingInstance)(getPlanes().at(0));
					holder = new OffsetPlaneInfoHolder(plane.getMember(true), plane.getTarget());
				} else if (self.selectTwoAxesOrEdges()) {
					MatingInstance axis1 = (MatingInstance)(getAxes().at(0));
					MatingInstance axis2 = (MatingInstance)(getAxes().at(1));
					holder = new TwoAxesPlaneInfoHolder(axis1.getMember(true), axis1.getTarget(), axis2.getMember(true), axis2.getTarget());
				} else if (self.selectOnePlaneOnePoint()) {
					MatingInstance plane = (MatingInstance)(getPlanes().at(0));
					MatingInstance point = (MatingInstance)(getPoints().at(0));
					holder = new OffsetPointPlaneInfoHolder(plane.getMember(true), plane.getTarget(), point.getMember(true), point.getTarget());
				} else if (self.selectOneEdge()) {
					// selectOneEdge guarantees this axis is an EdgeInstance, but only its member
					// and target are used.
					MatingInstance edge = (MatingInstance)(getAxes().at(0));
					IRemote face = specMediator.getFace();
					// A face is present only when setCurrentGeometry loaded an edge-end producer
					// and the selection has stayed a single edge since then. Without it, the
					// holder gets the origin point in place of face member and face.
					if(face != null)
						holder = new EdgeEndPlaneInfoHolder(specMediator.getFaceMember(), face, edge.getMember(), edge.getTarget(), specMediator.isReversed());
					else
						holder = new EdgeEndPlaneInfoHolder(edge.getMember(), edge.getTarget(), new PointXYZ(0, 0, 0), specMediator.isReversed());
				} else if(self.selectOnePointOneAxis()) {
					MatingInstance point = (MatingInstance)(getPoints().at(0));
					MatingInstance axis = (MatingInstance)(getAxes().at(0));
					// The normal flag comes from the mediator, either copied from an existing
					// point-axis producer or set through setIsNormal.
					holder = new PointAxisPlaneInfoHolder(point.getMember(true), point.getTarget(), axis.getMember(true), axis.getTarget(), specMediator.isNormal());
				} else if(self.selectOnePlaneOneAxis()) {
					MatingInstance plane = (MatingInstance)(getPlanes().at(0));
					MatingInstance axis = (MatingInstance)(getAxes().at(0));
					holder = new AxisAnglePlaneInfoHolder(plane.getMember(true), plane.getTarget(), axis.getMember(true), axis.getTarget());
				} else if(self.selectOnePointOneCurvedSurface()) {
					// Curved surfaces are cast to FaceInstance and supply their face rather than a
					// mating target.
					FaceInstance surface = (FaceInstance)(getCurvedSurfaces().at(0));
					MatingInstance point = (MatingInstance)(getPoints().at(0));
					holder = new TangentPlaneInfoHolder(surface.getMember(true), surface.getFace(), point.getMember(true), point.getTarget());
				} else if(self.selectOnePlaneOneCurvedSurface()) {
					MatingInstance plane = (MatingInstance)(getPlanes().at(0));
					FaceInstance surface = (FaceInstance)(getCurvedSurfaces().at(0));
					// Axis, reversed and version ID come from the mediator, which copies them from
					// an existing tangent-slope producer in setCurrentGeometry.
					holder = new TangentSlopePlaneInfoHolder(plane.getMember(true), plane.getTarget(), surface.getMember(true), surface.getFace(), specMediator.isAxis(), specMediator.isReversed(), specMediator.getVersionID());
				} else if(self.selectOneDesignSketchXYZ()) {
					com.renvonix.design.sketchXYZ.IDesignSketchXYZ sketchXYZ = (com.renvonix.design.sketchXYZ.IDesignSketchXYZ)(getDesignSketchXYZs().at(0));
					holder = new SketchXYZEndPlaneInfoHolder(null, sketchXYZ, specMediator.isReversed());
				}
			}
			
			return holder;
		}
		
		/// <summary>
		/// Planes have no sketch-based definition here, so every sketch selection gives the null
		/// holder.
		/// </summary>
		public override GeometryInfoHolder createSketchGeometryInfo(com.renvonix.engineering.client.SketchGeometrySpecificationMediator geometryMediator)
		{
			return new NullGeometryInfoHolder();
		}
		/// <summary>
		/// Besides the counts, the single axis must be an EdgeInstance. A lone axis of another kind
		/// matches no predicate used by the factory, which leaves the null holder.
		/// </summary>
		private bool selectOneEdge()
		{
			return (getPlanes().size() == 0 && getPoints().size() == 0 && getCurvedSurfaces().size() == 0
				&& getAxes().size() == 1 && getDesignSketchXYZs().size() == 0
				&& getAxes().at(0) is EdgeInstance);
		}
		private bool selectOneDesignSketchXYZ()
		{
			return (getPlanes().size() == 0 && getPoints().size() == 0 && getCurvedSurfaces().size() == 0
				&& getAxes().size() == 0 && getDesignSketchXYZs().size() == 1);
		}
		private bool selectOnePlaneOnePoint()
		{
			return (getPlanes().size() == 1 && getPoints().size() == 1 && getCurvedSurfaces().size() == 0
				&& getAxes().size() == 0 && getDesignSketchXYZs().size() == 0);
		}
		/// <summary>
		/// Matches exactly one plane and nothing else; it serves both the sectioned path and the
		/// plain offset case.
		/// </summary>
		private bool selectOnePlaneOrFace()
		{
			return (getPlanes().size() == 1 && getPoints().size() == 0 && getCurvedSurfaces().size() == 0
				&& getAxes().size() == 0 && getDesignSketchXYZs().size() == 0);
		}
		private bool selectOnePlaneOneAxis()
		{
			return (getPlanes().size() == 1 && getPoints().size() == 0 && getCurvedSurfaces().size() == 0
				&& getAxes().size() == 1 && getDesignSketchXYZs().size() == 0);
		}
		/// <summary>
		/// A point with a straight edge or with a non-edge axis passes. With a curved edge it
		/// returns false, and since no later branch fits that selection, the factory returns the
		/// null holder.
		/// </summary>
		private bool selectOnePointOneAxis()
		{
			if (getPlanes().size() == 0 && getPoints().size() == 1 && getCurvedSurfaces().size() == 0
				&& getAxes().size() == 1 && getDesignSketchXYZs().size() == 0)
			{
				// The list hands back an untyped object, so its type is tested before the edge is
				// read.
				object target = getAxes().at(0);
				if (target is EdgeInstance)
					return ((EdgeInstance)(target)).getEdge().isStraight();
				else
					return true;
			} else {
				return false;
			}
		}
		private bool selectOneAxis()
		{
			return (getPlanes().size() == 0 && getPoints().size() == 0 && getCurvedSurfaces().size() == 0
				&& getAxes().size() == 1 && getDesignSketchXYZs().size() == 0);
		}
		private bool selectOnePlaneOneCurvedSurface()
		{
			return (getPlanes().size() == 1 && getPoints().size() == 0 && getCurvedSurfaces().size() == 1
				&& getAxes().size() == 0 && getDesignSketchXYZs().size() == 0);
		}
		private bool selectOnePointOneCurvedSurface()
		{
			return (getPlanes().size() == 0 && getPoints().size() == 1 && getCurvedSurfaces().size() == 1
				&& getAxes().size() == 0 && getDesignSketchXYZs().size() == 0);
		}
		private bool selectTwoAxesOrEdges()
		{
			return (getPlanes().size() == 0 && getPoints().size() == 0 && getCurvedSurfaces().size() == 0
				&& getAxes().size() == 2 && getDesignSketchXYZs().size() == 0);
		}
		private bool selectThreePoints()
		{
			return (getPlanes().size() == 0 && getPoints().size() == 3 && getCurvedSurfaces().size() == 0
				&& getAxes().size() == 0 && getDesignSketchXYZs().size() == 0);
		}
	}
}
