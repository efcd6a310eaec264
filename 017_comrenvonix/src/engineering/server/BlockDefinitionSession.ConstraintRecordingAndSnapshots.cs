/*
 * Records sketch figures, dimensions and preset shapes into the block definition's constraint
 * system as session changes. The figure and dimension methods share one pattern: they bind
 * geometry holders to reference points, axes or radii with recordAddDependent calls, record the
 * constraints between those references, and attach the references to a primitive with
 * recordAddReferenceFigure. The helpers build on each other: the elliptical arc reuses the ellipse
 * builder, and the polygon builder calls recordConstrainLine once per edge. The polygon and
 * rectangle builders open a change transaction, record their primitives, call evaluateDefinition
 * inside it, and then close it. The midpoint, symmetry and snapshot methods each wrap a single
 * change item and pass it to recordSessionChange.
 */
namespace com.renvonix.engineering.server
{
	using System;
	using com.renvonix.utils;
	using com.renvonix.constraint.server;
	using com.renvonix.constraint;
	using com.renvonix.net.collaboration;
	using com.renvonix.parametrics.server;
	using com.renvonix.parametrics;
	using com.renvonix.geometry;
	using com.fenvovio.jgl;

public abstract partial class BlockDefinitionSession : com.renvonix.net.collaboration.ReplicatingSession, IBlockDefinitionSession , IBlockDefinitionSessionReplicatedInternal , ISketchConstraintSession , IModifyDimensionSessionInternal
{
	/// <summary>
	/// Binds the figure's center holder to refCenter, creates a reference circle, binds the radius
	/// holder to that circle, makes the circle concentric with refCenter, and attaches both
	/// references to the primitive. The circle is returned so the caller can add further
	/// constraints to it, as the polygon builder does with coincidence and tangency.
	/// </summary>
	[com.ms.vjsharp.cor.JavaFlags(0)]
	public virtual com.renvonix.constraint.server.ReferenceCircleUV recordConstrainCircularFigure(BlockPrimitive primitive, com.renvonix.geometry.CircularFigureUV figure, com.renvonix.constraint.server.ReferencePointUV refCenter)
	{
		ReferenceCircleUV circleRef=null;

		this.recordAddDependentPoint(refCenter,figure.getCenterHolder());
		// The circle is seeded from the figure's current center and start point, which are plain
		// coordinates rather than references. Its link to refCenter comes from the concentric
		// constraint recorded two steps later.
		circleRef=definition.getConstraintContext().newReferenceCircle(figure.getCenter(), figure.getStart());
		this.recordAddDependentRadius(circleRef,figure.getRadiusHolder());
		this.recordConstrainConcentric(circleRef,refCenter);
		this.recordAddReferenceFigure(primitive, circleRef);
		this.recordAddReferenceFigure(primitive, refCenter);
		return circleRef;
	}


	/// <summary>
	/// Binds the arc's end holders first, then delegates the center, radii and axes to
	/// recordConstrainEllipticalFigure. It then keeps both endpoints on the returned ellipse with
	/// coincidence constraints. On the primitive, the start and end references are registered after
	/// the six references added by the ellipse builder.
	/// </summary>
	private void recordConstrainEllipticalArc(BlockPrimitive primitive, com.renvonix.geometry.EllipticalArcUV arc, com.renvonix.constraint.server.ReferencePointUV refCenter, com.renvonix.constraint.server.ReferencePointUV refMajorRadius, com.renvonix.constraint.server.ReferencePointUV refMinorRadius, com.renvonix.constraint.server.ReferencePointUV refStart, com.renvonix.constraint.server.ReferencePointUV refEnd)
	{
		this.recordAddDependentPoint(refStart,arc.getStartHolder());
		this.recordAddDependentPoint(refEnd,arc.getEndHolder());
		com.renvonix.constraint.server.ReferenceEllipseUV refEllipse=this.recordConstrainEllipticalFigure(primitive,arc,refCenter,refMajorRadius,refMinorRadius);
		this.recordConstrainCoincident(refEllipse, refStart);
		this.recordConstrainCoincident(refEllipse, refEnd);
		this.recordAddReferenceFigure(primitive, refStart);
		this.recordAddReferenceFigure(primitive, refEnd);
	}


	/// <summary>
	/// Builds an ellipse from three control references: center, major-radius point and minor-radius
	/// point. Two axis references run from the center to each radius point. The center lies on both
	/// axes, each radius point lies on its own axis and on the ellipse, and the axes are kept
	/// perpendicular. The method registers six references on the primitive, the ellipse first, and
	/// returns the ellipse.
	/// </summary>
	private com.renvonix.constraint.server.ReferenceEllipseUV recordConstrainEllipticalFigure(BlockPrimitive primitive, com.renvonix.geometry.EllipticalFigureUV figure, com.renvonix.constraint.server.ReferencePointUV refCenter, com.renvonix.constraint.server.ReferencePointUV refMajorRadius, com.renvonix.constraint.server.ReferencePointUV refMinorRadius)
	{
		com.renvonix.constraint.server.ReferenceEllipseUV ellipseRef=null;

		this.recordAddDependentPoint(refCenter,figure.getCenterHolder());
		this.recordAddDependentPoint(refMajorRadius,figure.getMajorRadiusHolder());
		this.recordAddDependentPoint(refMinorRadius,figure.getMinorRadiusHolder());
		// The ellipse and both axes are created from the points' current coordinates via getPoint,
		// so any tie back to the reference points comes only from the constraints recorded below.
		ellipseRef=definition.getConstraintContext().newReferenceEllipse(refCenter.getPoint(),refMajorRadius.getPoint(),refMinorRadius.getPoint());
		com.renvonix.constraint.server.ReferenceAxisUV majorAxisRef=definition.getConstraintContext().newReferenceAxis(refCenter.getPoint(),refMajorRadius.getPoint());
		com.renvonix.constraint.server.ReferenceAxisUV minorAxisRef=definition.getConstraintContext().newReferenceAxis(refCenter.getPoint(),refMinorRadius.getPoint());
		// The perpendicular axes keep the minor-radius point at a right angle to the major
		// direction, as seen from the center.
		this.recordConstrainPerpendicular(majorAxisRef,minorAxisRef);
		this.recordConstrainConcentric(ellipseRef,refCenter);
		this.recordConstrainCoincident(ellipseRef, refMajorRadius);
		this.recordConstrainCoincident(majorAxisRef, refMajorRadius);
		this.recordConstrainCoincident(majorAxisRef, refCenter);
		this.recordConstrainCoincident(minorAxisRef, refCenter);
		this.recordConstrainCoincident(minorAxisRef, refMinorRadius);
		this.recordConstrainCoincident(ellipseRef, refMinorRadius);
		// The parallel constraint links the ellipse to the major axis direction, in addition to
		// the point coincidences above.
		this.recordConstrainParallel(majorAxisRef,ellipseRef);
		// Registration order is ellipse, center, major point, minor point, major axis, minor axis.
		this.recordAddReferenceFigure(primitive, ellipseRef);
		this.recordAddReferenceFigure(primitive, refCenter);
		this.recordAddReferenceFigure(primitive, refMajorRadius);
		this.recordAddReferenceFigure(primitive, refMinorRadius);
		this.recordAddReferenceFigure(primitive, majorAxisRef);
		this.recordAddReferenceFigure(primitive, minorAxisRef);
		return ellipseRef;
	}


	/// <summary>
	/// Binds both axis holders and both point holders, then decides on a parameter and a
	/// constraint. A parameter passed in is kept whether or not the dimension is driving. If none
	/// is passed, one is created only when makeDriving is true. A non-driving call with a null
	/// parameter therefore records the dimension with no parameter and no constraint.
	/// </summary>
	[com.ms.vjsharp.cor.JavaFlags(0)]
	public virtual BlockDimension recordConstrainAngularDimension(AngularDimensionUV dimension, com.renvonix.parametrics.server.Parameter localParameter, com.renvonix.constraint.server.ReferenceAxisUV localRefStartAxis, com.renvonix.constraint.server.ReferenceAxisUV localRefEndAxis, com.renvonix.constraint.server.ReferencePointUV localRefStartPoint, com.renvonix.constraint.server.ReferencePointUV localRefEndPoint, bool makeDriving)
	{
		this.recordAddDependentAxis(localRefStartAxis,dimension.getStartAxisHolder());
		this.recordAddDependentAxis(localRefEndAxis,dimension.getEndAxisHolder());
		this.recordAddDependentPoint(localRefStartPoint,dimension.getStartPointHolder());
		this.recordAddDependentPoint(localRefEndPoint,dimension.getEndPointHolder());
		// The display angle is both the starting value of any new angle parameter and the target
		// of the driving angle constraint.
		com.renvonix.geometry.AngleUV displayAngle=dimension.getDisplayAngle();
		if (localParameter==null)
		{
			if (makeDriving)
			{
				localParameter=this.recordAddAngleParameter(displayAngle);
			}
		}
		// The angle constraint exists only for driving dimensions, between the two local axes. A
		// null value passed to recordAddDimension marks the dimension as having no driving
		// constraint.
		ConstraintAngleUV angleConstraint=makeDriving?this.recordConstrainAngle(localRefStartAxis,localRefEndAxis,displayAngle,dimension.getAngleStatus()):null;
		return this.recordAddDimension(dimension,localParameter,angleConstraint);
	}


	/// <summary>
	/// Binds the start and end point holders, and for parallel dimensions also the axis holder.
	/// Unlike the angular case, the distance constraint is recorded before the parameter is
	/// created. Both use the same getDistance value, so a new parameter starts equal to the
	/// constrained distance.
	/// </summary>
	[com.ms.vjsharp.cor.JavaFlags(0)]
	public virtual BlockDimension recordConstrainCartesianDimension(CartesianDimensionUV dimension, com.renvonix.constraint.server.ReferenceFigureUV localRefStartFigure, com.renvonix.constraint.server.ReferenceFigureUV localRefEndFigure, com.renvonix.constraint.server.ReferencePointUV localRefStartPoint, com.renvonix.constraint.server.ReferencePointUV localRefEndPoint, com.renvonix.parametrics.server.Parameter localParameter, bool makeDriving)
	{
		this.recordAddDependentPoint(localRefStartPoint,dimension.getStartHolder());
		this.recordAddDependentPoint(localRefEndPoint,dimension.getEndHolder());
		// For a parallel dimension, the axis holder is bound to the start figure if it is an axis,
		// otherwise to the end figure if that is one. If neither is an axis, no axis binding is
		// recorded.
		if (dimension.isParallel())
		{
			if (localRefStartFigure is com.renvonix.constraint.server.ReferenceAxisUV)
			{
				this.recordAddDependentAxis((com.renvonix.constraint.server.ReferenceAxisUV)localRefStartFigure,dimension.getAxisHolder());
			}
			else
			{
				if (localRefEndFigure is com.renvonix.constraint.server.ReferenceAxisUV)
				{
					this.recordAddDependentAxis((com.renvonix.constraint.server.ReferenceAxisUV)localRefEndFigure,dimension.getAxisHolder());
				}
			}
		}
		com.renvonix.geometry.AxisUV axis=dimension.getAxis();
		// A direction is passed only for a non-parallel dimension with an axis. A parallel
		// dimension, or a null axis, gives a null direction to recordConstrainDistance.
		com.renvonix.geometry.VectorUV direction=(axis!=null)&&(!dimension.isParallel())?axis.direction:null;
		double distance=dimension.getDistance();
		ConstraintDistanceUV distanceConstraint=makeDriving?this.recordConstrainDistance(localRefStartFigure,localRefEndFigure,direction,distance):null;
		if (localParameter==null)
		{
			if (makeDriving)
			{
				localParameter=this.recordAddDoubleParameter(distance);
			}
		}
		return this.recordAddDimension(dimension,localParameter,distanceConstraint);
	}


	/// <summary>
	/// Binds both endpoint holders, creates an axis from the endpoints' current coordinates, and
	/// keeps both endpoint references on that axis. The axis is registered on the primitive before
	/// the endpoints. The polygon builder reads the primitive's primary reference figure right
	/// after this call and casts it to ReferenceAxisUV.
	/// </summary>
	[com.ms.vjsharp.cor.JavaFlags(0)]
	public virtual com.renvonix.constraint.server.ReferenceAxisUV recordConstrainLine(com.renvonix.engineering.server.Primitive primitive, com.renvonix.geometry.LineUV line, com.renvonix.constraint.server.ReferencePointUV refStart, com.renvonix.constraint.server.ReferencePointUV refEnd)
	{
		ReferenceAxisUV axisRef=null;

		this.recordAddDependentPoint(refStart,line.getStartHolder());
		this.recordAddDependentPoint(refEnd,line.getEndHolder());
		axisRef=definition.getConstraintContext().newReferenceAxis(refStart.getPoint(),refEnd.getPoint());
		this.recordConstrainCoincident(axisRef, refStart);
		this.recordConstrainCoincident(axisRef, refEnd);
		this.recordAddReferenceFigure(primitive,axisRef);
		this.recordAddReferenceFigure(primitive,refStart);
		this.recordAddReferenceFigure(primitive,refEnd);
		return axisRef;
	}


	/// <summary>
	/// Binds the node holder to refPoint and forces that reference into the solution before
	/// registering it on the primitive.
	/// </summary>
	private void recordConstrainNode(com.renvonix.engineering.server.Primitive primitive, com.renvonix.geometry.NodeUV node, com.renvonix.constraint.server.ReferencePointUV refPoint)
	{
		this.recordAddDependentPoint(refPoint,node.getNodeHolder());
		this.recordForceGeometryInSolution(refPoint);
		this.recordAddReferenceFigure(primitive,refPoint);
	}


	/// <summary>
	/// Builds a regular polygon of the given number of sides together with a circle about
	/// centerRefPoint, returning the circle primitive. If circumscribed is true, every vertex lies
	/// on the circle. Otherwise, the circle's radius is the original center-to-radius distance and
	/// every edge is tangent to it. The vertices are then pushed outward by 1/cos of half the step
	/// angle.
	/// </summary>
	private BlockPrimitive recordConstrainPolygonFigure(com.renvonix.constraint.server.ReferencePointUV centerRefPoint, com.renvonix.constraint.server.ReferencePointUV radiusRefPoint, int sides, bool circumscribed, bool display, bool _fixed)
	{
		this.openChangeTransaction();
		com.renvonix.geometry.PointUV centerPoint=centerRefPoint.getPoint();
		com.renvonix.geometry.PointUV radiusPoint=radiusRefPoint.getPoint();
		// The step angle between neighbouring vertices; with 6 sides this is 60 degrees.
		com.renvonix.geometry.AngleUV angle=com.renvonix.geometry.AngleUV.TWO_PI.divideBy(sides);
		com.renvonix.geometry.AngleUV alpha=com.renvonix.geometry.AngleUV.PI.subtract(angle);
		double r1=radiusPoint.distance(centerPoint);
		com.renvonix.constraint.server.ReferenceAxisUV lastAxisRef=null;
		// The circle uses the distance from the center to the caller's radius point, before any
		// inscribed-case adjustment.
		BlockPrimitive circlePrimitive=this.implementNewCirclePrimitive(centerRefPoint,r1,false,_fixed,false);
		com.renvonix.constraint.server.ReferenceCircleUV circleRef=(com.renvonix.constraint.server.ReferenceCircleUV)circlePrimitive.getPrimaryReferenceFigureLocal();
		// In the inscribed case, the first vertex is rotated by half a step and moved to distance
		// r1/cos(phi). With 6 sides and r1 10, phi is 30 degrees and rr is about 11.547; with 4
		// sides rr is r1 times the square root of 2.
		if (!circumscribed)
		{
			com.renvonix.geometry.AngleUV a=centerPoint.findAngle(radiusPoint);
			com.renvonix.geometry.AngleUV phi=angle.divideBy(2.0);
			double dd=2.0 * r1 * phi.getTangent();
			double rr=r1 / phi.getCosine();
			radiusPoint=centerPoint.getRadialPoint(phi.add(a),rr);
			// In this case the caller's radius reference is replaced by a new local reference at
			// the moved vertex. r1 then becomes the vertex distance rr, which is used to place the
			// other vertices.
			radiusRefPoint=newReferencePointLocal(radiusPoint);
			r1=radiusPoint.distance(centerPoint);
		}
		com.renvonix.geometry.AngleUV projectionToX=centerPoint.findAngle(radiusPoint);
		com.renvonix.geometry.PointUV[] polygonPoints=null;
		// A negative side count is rejected before allocation. With 0 sides the arrays are empty,
		// and the store at index 0 below would throw IndexOutOfRangeException.
		if (sides<0)
		{
			throw new java.lang.NegativeArraySizeException();
		}
		else
		{
			polygonPoints=new com.renvonix.geometry.PointUV[sides];
		}
		com.renvonix.constraint.server.ReferencePointUV[] polygonRefPoints=null;
		if (sides<0)
		{
			throw new java.lang.NegativeArraySizeException();
		}
		else
		{
			polygonRefPoints=new com.renvonix.constraint.server.ReferencePointUV[sides];
		}
		com.fenvovio.jgl.Array blockLines=new com.fenvovio.jgl.Array(sides);
		int k=0;
		// Vertex 0 is the radius point, and its reference is the caller's one or the replacement
		// created above.
		polygonPoints[k]=radiusPoint;
		polygonRefPoints[k]=radiusRefPoint;
		if (circumscribed)
		{
			this.recordConstrainCoincident(circleRef, polygonRefPoints[k]);
		}
		// The angle is advanced one step before the loop, so vertex 1 sits one step after vertex
		// 0.
		projectionToX=projectionToX.add(angle);
		for (int k1=1; k1<sides; k1++)
		{
			// Each later vertex lies at distance r1 from the center at the running angle.
			polygonPoints[k1]=new com.renvonix.geometry.PointUV(centerPoint.u+projectionToX.getCosine()*r1,centerPoint.v+projectionToX.getSine()*r1);
			polygonRefPoints[k1]=newReferencePointLocal(polygonPoints[k1]);
			if (circumscribed)
			{
				this.recordConstrainCoincident(circleRef, polygonRefPoints[k1]);
			}
			com.renvonix.geometry.LineUV polygonSegment=new com.renvonix.geometry.LineUV(polygonPoints[k1 - 1],polygonPoints[k1]);
			BlockPrimitive blockLine=new BlockPrimitive(polygonSegment,this.getHeaderProperties());
			// Each loop edge joins the previous vertex to the current one, so the loop builds
			// edges 0-1 through (sides-2)-(sides-1).
			this.recordConstrainLine(blockLine,polygonSegment,polygonRefPoints[k1 - 1],polygonRefPoints[k1]);
			lastAxisRef=(com.renvonix.constraint.server.ReferenceAxisUV)blockLine.getPrimaryReferenceFigureLocal();
			if (!circumscribed)
			{
				// In the inscribed case, each edge axis is made tangent to the circle, with the
				// remaining two arguments passed as null.
				this.recordConstrainTangent(circleRef,null,lastAxisRef,null);
			}
			this.recordAddPrimitive(blockLine,display,_fixed);
			// blockLines collects only the sides-1 loop edges; the closing edge is handled after
			// the loop.
			blockLines.@add(blockLine);
			projectionToX=projectionToX.add(angle);
		}
		int k2=sides - 1;
		// The closing edge runs from the last vertex back to vertex 0. With 1 side the loop does
		// not run, and this edge starts and ends at vertex 0.
		com.renvonix.geometry.LineUV polygonSegment1=new com.renvonix.geometry.LineUV(polygonPoints[k2],radiusPoint);
		BlockPrimitive blockLine1=new BlockPrimitive(polygonSegment1,this.getHeaderProperties());
		this.recordConstrainLine(blockLine1,polygonSegment1,polygonRefPoints[k2],polygonRefPoints[0]);
		com.renvonix.constraint.server.ReferenceAxisUV closingAxisRef=(com.renvonix.constraint.server.ReferenceAxisUV)blockLine1.getPrimaryReferenceFigureLocal();
		if (!circumscribed)
		{
			this.recordConstrainTangent(circleRef,null,closingAxisRef,null);
		}
		// lastAxisRef stays null when the loop never ran, that is with fewer than 2 sides. In that
		// case no angle constraint is recorded.
		if (lastAxisRef!=null)
		{
			// The closing edge and the last loop edge are held at the step angle, for example 90
			// degrees for a square.
			this.recordConstrainAngle(closingAxisRef,lastAxisRef,angle,0);
		}
		this.recordAddPrimitive(blockLine1,display,_fixed);
		this.getBlockRelationsConsort().addRelations(512,blockLines,new com.fenvovio.jgl.Array(),false);
		// Evaluation runs while the transaction is still open, so the solved result belongs to the
		// same change.
		this.evaluateDefinition();
		this.closeChangeTransaction();
		return circlePrimitive;
	}


	/// <summary>
	/// Builds an axis-aligned rectangle from two opposite corner references. The other corners are
	/// derived: point11 takes u from point01 and v from point21, and point31 takes u from point21
	/// and v from point01. For example, corners (0,0) and (4,3) give (0,3) and (4,0). Edges 0 and 2
	/// are then vertical and edges 1 and 3 are horizontal. The four edge primitives are returned in
	/// order.
	/// </summary>
	private com.fenvovio.jgl.Sequence recordConstrainRectangleFigure(com.renvonix.constraint.server.ReferencePointUV refPoint01, com.renvonix.constraint.server.ReferencePointUV refPoint21, bool display, bool _fixed)
	{
		this.openChangeTransaction();
		Sequence primitives=new com.fenvovio.jgl.Array();
		com.renvonix.geometry.PointUV point01=refPoint01.getPoint();
		com.renvonix.geometry.PointUV point21=refPoint21.getPoint();
		com.renvonix.geometry.PointUV point11=new com.renvonix.geometry.PointUV(point01.u,point21.v);
		com.renvonix.geometry.PointUV point31=new com.renvonix.geometry.PointUV(point21.u,point01.v);
		com.renvonix.geometry.LineUV line0=new com.renvonix.geometry.LineUV(point01,point11);
		com.renvonix.geometry.LineUV line1=new com.renvonix.geometry.LineUV(point11,point21);
		com.renvonix.geometry.LineUV line2=new com.renvonix.geometry.LineUV(point21,point31);
		com.renvonix.geometry.LineUV line3=new com.renvonix.geometry.LineUV(point31,point01);
		com.renvonix.constraint.server.ReferenceAxisUV axisRef0=definition.getConstraintContext().newReferenceAxis(line0.asAxis());
		com.renvonix.constraint.server.ReferenceAxisUV axisRef1=definition.getConstraintContext().newReferenceAxis(line1.asAxis());
		com.renvonix.constraint.server.ReferenceAxisUV axisRef2=definition.getConstraintContext().newReferenceAxis(line2.asAxis());
		com.renvonix.constraint.server.ReferenceAxisUV axisRef3=definition.getConstraintContext().newReferenceAxis(line3.asAxis());
		// Each edge gets its own fresh start reference, and the derived corners also get fresh end
		// references. The caller's refPoint01 and refPoint21 serve as the ends of edges 3 and 1.
		com.renvonix.constraint.server.ReferencePointUV startRef0=newReferencePointLocal(point01);
		com.renvonix.constraint.server.ReferencePointUV endRef0=newReferencePointLocal(point11);
		com.renvonix.constraint.server.ReferencePointUV startRef1=newReferencePointLocal(point11);
		com.renvonix.constraint.server.ReferencePointUV startRef2=newReferencePointLocal(point21);
		com.renvonix.constraint.server.ReferencePointUV endRef2=newReferencePointLocal(point31);
		com.renvonix.constraint.server.ReferencePointUV startRef3=newReferencePointLocal(point31);
		// refPoint01 is bound as the end of line3 and refPoint21 as the end of line1. The start of
		// line0 is a separate reference, joined to refPoint01 below.
		this.recordAddDependentPoint(refPoint01,line3.getEndHolder());
		this.recordAddDependentPoint(startRef0,line0.getStartHolder());
		this.recordAddDependentPoint(endRef0,line0.getEndHolder());
		this.recordAddDependentPoint(startRef1,line1.getStartHolder());
		this.recordAddDependentPoint(refPoint21,line1.getEndHolder());
		this.recordAddDependentPoint(startRef2,line2.getStartHolder());
		this.recordAddDependentPoint(endRef2,line2.getEndHolder());
		this.recordAddDependentPoint(startRef3,line3.getStartHolder());
		this.recordConstrainCoincident(axisRef0, startRef0);
		this.recordConstrainCoincident(axisRef0, endRef0);
		this.recordConstrainCoincident(axisRef1, startRef1);
		this.recordConstrainCoincident(axisRef1, refPoint21);
		this.recordConstrainCoincident(axisRef2, startRef2);
		this.recordConstrainCoincident(axisRef2, endRef2);
		this.recordConstrainCoincident(axisRef3, startRef3);
		this.recordConstrainCoincident(axisRef3, refPoint01);
		// These four coincidences join each edge's end to the next edge's start, closing the loop
		// 0-1-2-3-0.
		this.recordConstrainCoincident(refPoint01, startRef0);
		this.recordConstrainCoincident(endRef0, startRef1);
		this.recordConstrainCoincident(refPoint21, startRef2);
		this.recordConstrainCoincident(endRef2, startRef3);
		// The edges are tied to the system axes: edges 0 and 2 to the vertical axis, and edges 1
		// and 3 to the horizontal axis, matching the derived corners.
		this.recordConstrainParallel(definition.getSystemVerticalReferenceAxis(),axisRef0);
		this.recordConstrainParallel(definition.getSystemHorizontalReferenceAxis(),axisRef1);
		this.recordConstrainParallel(definition.getSystemVerticalReferenceAxis(),axisRef2);
		this.recordConstrainParallel(definition.getSystemHorizontalReferenceAxis(),axisRef3);
		// Each edge primitive registers its axis first, then its start and end references, before
		// being added and collected.
		BlockPrimitive blockLine0=new BlockPrimitive(line0,this.getHeaderProperties());
		this.recordAddReferenceFigure(blockLine0, axisRef0);
		this.recordAddReferenceFigure(blockLine0, startRef0);
		this.recordAddReferenceFigure(blockLine0, endRef0);
		this.recordAddPrimitive(blockLine0,display,_fixed);
		primitives.@add(blockLine0);
		BlockPrimitive blockLine1=new BlockPrimitive(line1,this.getHeaderProperties());
		this.recordAddReferenceFigure(blockLine1, axisRef1);
		this.recordAddReferenceFigure(blockLine1, startRef1);
		this.recordAddReferenceFigure(blockLine1, refPoint21);
		this.recordAddPrimitive(blockLine1,display,_fixed);
		primitives.@add(blockLine1);
		BlockPrimitive blockLine2=new BlockPrimitive(line2,this.getHeaderProperties());
		this.recordAddReferenceFigure(blockLine2, axisRef2);
		this.recordAddReferenceFigure(blockLine2, startRef2);
		this.recordAddReferenceFigure(blockLine2, endRef2);
		this.recordAddPrimitive(blockLine2,display,_fixed);
		primitives.@add(blockLine2);
		BlockPrimitive blockLine3=new BlockPrimitive(line3,this.getHeaderProperties());
		this.recordAddReferenceFigure(blockLine3, axisRef3);
		this.recordAddReferenceFigure(blockLine3, startRef3);
		this.recordAddReferenceFigure(blockLine3, refPoint01);
		this.recordAddPrimitive(blockLine3,display,_fixed);
		primitives.@add(blockLine3);
		// Evaluation runs inside the open transaction, and the four edges are returned in the
		// order line0 to line3.
		this.evaluateDefinition();
		this.closeChangeTransaction();
		return primitives;
	}


	/// <summary>
	/// Builds a rectangle from four corner references given in loop order 01, 11, 21, 31. Unlike
	/// the two-corner version, no edge is tied to the system axes, so the shape can lie at any
	/// rotation. Three perpendicular constraints, 0-1, 1-2 and 0-3, give three right angles in the
	/// closed four-edge loop, and the fourth angle then follows.
	/// </summary>
	private com.fenvovio.jgl.Sequence recordConstrainRectangleFigure(com.renvonix.constraint.server.ReferencePointUV refPoint01, com.renvonix.constraint.server.ReferencePointUV refPoint11, com.renvonix.constraint.server.ReferencePointUV refPoint21, com.renvonix.constraint.server.ReferencePointUV refPoint31, bool display, bool _fixed)
	{
		this.openChangeTransaction();
		Sequence primitives=new com.fenvovio.jgl.Array();
		com.renvonix.geometry.PointUV point01=refPoint01.getPoint();
		com.renvonix.geometry.PointUV point11=refPoint11.getPoint();
		com.renvonix.geometry.PointUV point21=refPoint21.getPoint();
		com.renvonix.geometry.PointUV point31=refPoint31.getPoint();
		com.renvonix.geometry.LineUV line0=new com.renvonix.geometry.LineUV(point01,point11);
		com.renvonix.geometry.LineUV line1=new com.renvonix.geometry.LineUV(point11,point21);
		com.renvonix.geometry.LineUV line2=new com.renvonix.geometry.LineUV(point21,point31);
		com.renvonix.geometry.LineUV line3=new com.renvonix.geometry.LineUV(point31,point01);
		com.renvonix.constraint.server.ReferenceAxisUV axisRef0=definition.getConstraintContext().newReferenceAxis(line0.asAxis());
		com.renvonix.constraint.server.ReferenceAxisUV axisRef1=definition.getConstraintContext().newReferenceAxis(line1.asAxis());
		com.renvonix.constraint.server.ReferenceAxisUV axisRef2=definition.getConstraintContext().newReferenceAxis(line2.asAxis());
		com.renvonix.constraint.server.ReferenceAxisUV axisRef3=definition.getConstraintContext().newReferenceAxis(line3.asAxis());
		// Only the start references are new. The end of each edge is the caller's next corner
		// reference, which is also made coincident with that edge's start reference below.
		com.renvonix.constraint.server.ReferencePointUV startRef0=newReferencePointLocal(point01);
		com.renvonix.constraint.server.ReferencePointUV startRef1=newReferencePointLocal(point11);
		com.renvonix.constraint.server.ReferencePointUV startRef2=newReferencePointLocal(point21);
		com.renvonix.constraint.server.ReferencePointUV startRef3=newReferencePointLocal(point31);
		this.recordAddDependentPoint(refPoint01,line3.getEndHolder());
		this.recordAddDependentPoint(startRef0,line0.getStartHolder());
		this.recordAddDependentPoint(refPoint11,line0.getEndHolder());
		this.recordAddDependentPoint(startRef1,line1.getStartHolder());
		this.recordAddDependentPoint(refPoint21,line1.getEndHolder());
		this.recordAddDependentPoint(startRef2,line2.getStartHolder());
		this.recordAddDependentPoint(refPoint31,line2.getEndHolder());
		this.recordAddDependentPoint(startRef3,line3.getStartHolder());
		this.recordConstrainCoincident(axisRef0, startRef0);
		this.recordConstrainCoincident(axisRef0, refPoint11);
		this.recordConstrainCoincident(axisRef1, startRef1);
		this.recordConstrainCoincident(axisRef1, refPoint21);
		this.recordConstrainCoincident(axisRef2, startRef2);
		this.recordConstrainCoincident(axisRef2, refPoint31);
		this.recordConstrainCoincident(axisRef3, startRef3);
		this.recordConstrainCoincident(axisRef3, refPoint01);
		// Each caller corner is joined to the fresh start reference of the edge that leaves it.
		this.recordConstrainCoincident(refPoint01, startRef0);
		this.recordConstrainCoincident(refPoint11, startRef1);
		this.recordConstrainCoincident(refPoint21, startRef2);
		this.recordConstrainCoincident(refPoint31, startRef3);
		this.recordConstrainPerpendicular(axisRef0,axisRef1);
		this.recordConstrainPerpendicular(axisRef1,axisRef2);
		this.recordConstrainPerpendicular(axisRef0,axisRef3);
		BlockPrimitive blockLine0=new BlockPrimitive(line0,this.getHeaderProperties());
		this.recordAddReferenceFigure(blockLine0, axisRef0);
		this.recordAddReferenceFigure(blockLine0, startRef0);
		this.recordAddReferenceFigure(blockLine0, refPoint11);
		this.recordAddPrimitive(blockLine0,display,_fixed);
		primitives.@add(blockLine0);
		BlockPrimitive blockLine1=new BlockPrimitive(line1,this.getHeaderProperties());
		this.recordAddReferenceFigure(blockLine1, axisRef1);
		this.recordAddReferenceFigure(blockLine1, startRef1);
		this.recordAddReferenceFigure(blockLine1, refPoint21);
		this.recordAddPrimitive(blockLine1,display,_fixed);
		primitives.@add(blockLine1);
		BlockPrimitive blockLine2=new BlockPrimitive(line2,this.getHeaderProperties());
		this.recordAddReferenceFigure(blockLine2, axisRef2);
		this.recordAddReferenceFigure(blockLine2, startRef2);
		this.recordAddReferenceFigure(blockLine2, refPoint31);
		this.recordAddPrimitive(blockLine2,display,_fixed);
		primitives.@add(blockLine2);
		BlockPrimitive blockLine3=new BlockPrimitive(line3,this.getHeaderProperties());
		this.recordAddReferenceFigure(blockLine3, axisRef3);
		this.recordAddReferenceFigure(blockLine3, startRef3);
		this.recordAddReferenceFigure(blockLine3, refPoint01);
		this.recordAddPrimitive(blockLine3,display,_fixed);
		primitives.@add(blockLine3);
		this.evaluateDefinition();
		this.closeChangeTransaction();
		return primitives;
	}


	/// <summary>
	/// Records a midpoint change item for a constraint the caller has already built over three
	/// reference figures, then posts a localized session message.
	/// </summary>
	private void recordConstrainMidpoint(com.renvonix.constraint.server.ConstraintMidPointUV constraint, com.renvonix.constraint.server.ReferenceFigureUV refFigureA, com.renvonix.constraint.server.ReferenceFigureUV refFigureB, com.renvonix.constraint.server.ReferenceFigureUV refFigureC)
	{
		this.recordSessionChange(new ConstrainMidpointItem(this, constraint, refFigureA, refFigureB, refFigureC));
		this.getCollaborationSessionAgent().postSessionMessage(new com.renvonix.executive.locale.LStringWithArguments("SERVER_OPERATION__NEW_39"));
	}


	/// <summary>
	/// Same pattern as the midpoint method, recording a symmetry change item and posting its own
	/// message key.
	/// </summary>
	private void recordConstrainSymmetry(com.renvonix.constraint.server.ConstraintSymmetryUV constraint, com.renvonix.constraint.server.ReferenceFigureUV refFigureA, com.renvonix.constraint.server.ReferenceFigureUV refFigureB, com.renvonix.constraint.server.ReferenceFigureUV refFigureC)
	{
		this.recordSessionChange(new ConstrainSymmetryItem(this, constraint, refFigureA, refFigureB, refFigureC));
		this.getCollaborationSessionAgent().postSessionMessage(new com.renvonix.executive.locale.LStringWithArguments("SERVER_OPERATION__NEW_40"));
	}


	/// <summary>
	/// Records an item that takes a definition snapshot before a change;
	/// recordDefinitionSnapshotAfterChange records the matching apply item.
	/// </summary>
	private void recordDefinitionSnapshotBeforeChange()
	{
		this.recordSessionChange(new SnapshotBeforeChangeItem(this));
	}


	/// <summary>
	/// Records the snapshot apply item through the same recordSessionChange path as every other
	/// change here.
	/// </summary>
	private void recordDefinitionSnapshotAfterChange()
	{
		this.recordSessionChange(new SnapshotApplyItem(this));
	}
}
} //end of root namespace
