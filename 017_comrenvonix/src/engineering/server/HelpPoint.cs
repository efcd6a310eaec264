/*
 * Computes a pair of helper points for two planar figures (axes, lines, circles, circular arcs,
 * ellipses, elliptical arcs, and reference figures that wrap an axis or a circle) through a
 * two-stage routing table. calculateHelpPoint resets the two result fields, hands both figures to
 * startRouter, and copies the fields out once the route returns. startRouter's connectors are
 * keyed by the first figure's type and forward into a second-stage router with the arguments
 * swapped, so that router's key is the other figure's type. Its connector casts both figures,
 * unwraps reference figures with getAxis or getCircle, and calls one private calculateHelpPoints
 * overload. Those overloads write point1 and point2 directly, often by reducing an arc to its full
 * circle or ellipse, or a line to an axis through its end points, and then pulling a result back
 * onto the line's ends or the arc's start.
 */
namespace com.renvonix.engineering.server
{
	using com.renvonix.constraint;
	using com.renvonix.geometry;
	using com.renvonix.utils;
	using java.lang;
	using System;
	
	public class HelpPoint
	{
		/// <summary>
		/// First result. The calculateHelpPoints overloads write it, and calculateHelpPoint reads
		/// it after the route returns. Several overloads read it back after a nested call to clamp
		/// it to a line or test it against an arc, so its value between nested calls is part of how
		/// they combine.
		/// </summary>
		private PointUV point1 = com.renvonix.geometry.PointUV.ORIGIN_UV;
		
		/// <summary>
		/// Second result. Most overloads set it equal to point1, so the two differ only after the
		/// circle–circle calculation or after an arc-start adjustment moves one of them.
		/// </summary>
		private PointUV point2 = com.renvonix.geometry.PointUV.ORIGIN_UV;
		
		/// <summary>
		/// axisRouter and the five routers below are second-stage tables. Each is reached for one
		/// type of first figure, receives the two figures swapped, and is keyed by the type of the
		/// other figure.
		/// </summary>
		private Router axisRouter = new Router();
		
		private Router circleRouter = new Router();
		
		private Router circularArcRouter = new Router();
		
		private Router ellipseRouter = new Router();
		
		private Router ellipticalArcRouter = new Router();
		
		/// <summary>
		/// Like axisRouter, lineRouter only has keys for circles, ellipses, their arcs and
		/// reference circles. An axis, a line or a reference axis as the other figure finds no
		/// connector in either table.
		/// </summary>
		private Router lineRouter = new Router();
		
		/// <summary>
		/// First-stage table keyed by the first figure's type. Its connectors either forward into
		/// one of the routers above or unwrap a reference axis or circle before doing so.
		/// </summary>
		private Router startRouter = new Router();
		
		/// <summary>
		/// The Router objects already exist from the field initializers, so startRouter can be
		/// filled first and still hold the same objects that the later calls fill. All seven tables
		/// are complete once the constructor returns, which calculateHelpPoint relies on.
		/// </summary>
		public HelpPoint()
		{
			HelpPoint _this = this;
			_this.initializeStartRouter();
			_this.initializeAxisRouter();
			_this.initializeCircleRouter();
			_this.initializeCircularArcRouter();
			_this.initializeEllipseRouter();
			_this.initializeEllipticalArcRouter();
			_this.initializeLineRouter();
		}
		
		/// <summary>
		/// Fills helper1[0] with the point for figure1 and helper2[0] with the point for figure2.
		/// Both arrays must have at least one element; only element 0 is written. The results pass
		/// through the point1 and point2 fields, so one instance must not run two calculations at
		/// the same time. The fields are reset to the origin before a run, so a pair that no
		/// calculation handles gives the origin, as on a fresh instance.
		/// </summary>
		public virtual void  calculateHelpPoint(FigureUV figure1, FigureUV figure2, PointUV[] helper1, PointUV[] helper2)
		{
			this.point1 = com.renvonix.geometry.PointUV.ORIGIN_UV;
			this.point2 = com.renvonix.geometry.PointUV.ORIGIN_UV;
			// Trace for a CircleUV followed by a LineUV: startRouter's CircleUV connector calls
			// circleRouter.execute(line, circle). That router's LineUV connector then calls
			// calculateHelpPoints(line, circle), which writes both fields.
			this.startRouter.execute(figure1, figure2);
			helper1[0] = this.point1;
			helper2[0] = this.point2;
		}
		
		/// <summary>
		/// Runs the same steps as the FigureUV overload for a first figure whose static type is
		/// AxisUV. startRouter's AxisUV key sends it to axisRouter, so a calculation is reached
		/// only if the second figure is a circle, an ellipse, one of their arcs or a reference
		/// circle.
		/// </summary>
		public virtual void  calculateHelpPoint(AxisUV figure1, FigureUV figure2, PointUV[] helper1, PointUV[] helper2)
		{
			this.point1 = com.renvonix.geometry.PointUV.ORIGIN_UV;
			this.point2 = com.renvonix.geometry.PointUV.ORIGIN_UV;
			this.startRouter.execute(figure1, figure2);
			helper1[0] = this.point1;
			helper2[0] = this.point2;
		}
		
		/// <summary>
		/// Orthogonal projection of point onto the axis line. The unit direction dotted with point
		/// − origin gives the signed distance along the axis, which is scaled back onto the
		/// direction and added to origin. Example: origin (1, 0) with direction (0, 2) normalizes
		/// to (0, 1); point (4, 3) gives relative (3, 3), dot 3, result (1, 3). A negative dot
		/// product puts the result behind origin, since nothing limits the sign.
		/// </summary>
		private PointUV getPointProjection(AxisUV axis, PointUV point)
		{
			PointUV direction = axis.direction.normalize().asPoint();
			PointUV origin = axis.origin;
			PointUV relative = point.subtract(origin);
			return new PointUV(origin.add(direction.scale(direction.dotProduct(relative))));
		}
		
		/// <summary>
		/// Both results are the foot of the perpendicular from the circle centre to the axis. The
		/// radius plays no part, so every circle with the same centre gives the same point.
		/// </summary>
		private void  calculateHelpPoints(AxisUV axis, CircleUV circle)
		{
			HelpPoint _this = this;
			_this.point1 = _this.getPointProjection(axis, circle.getCenter());
			_this.point2 = _this.point1;
		}
		
		/// <summary>
		/// Same as the circle case but uses the ellipse centroid, so the ellipse's size and
		/// orientation do not affect the result.
		/// </summary>
		private void  calculateHelpPoints(AxisUV axis, EllipseUV ellipse)
		{
			HelpPoint _this = this;
			_this.point1 = _this.getPointProjection(axis, ellipse.getCentroid());
			_this.point2 = _this.point1;
		}
		
		/// <summary>
		/// Places one point on each circle along the line through the two centres. When the centre
		/// distance is below the larger radius, both points are pushed in one shared direction,
		/// from the larger circle's centre toward the smaller's. Otherwise each point is placed on
		/// the side of its circle that faces the other circle.
		/// </summary>
		private void  calculateHelpPoints(CircleUV circle1, CircleUV circle2)
		{
			double radius1 = circle1.getRadius();
			double radius2 = circle2.getRadius();
			// On equal radii radius2 is taken. That only matters for the distance test, since the
			// direction choice below compares the radii again.
			double large = (radius1 > radius2)?radius1:radius2;
			double distance = circle2.getCenter().distance(circle1.getCenter());
			if (distance < large)
			{
				VectorUV vector = null;
				// Example: c1 (0, 0) r1 5 and c2 (2, 0) r2 1 give distance 2 < 5, vector (1, 0),
				// point1 (5, 0), point2 (3, 0). With equal radii this test is false, so the
				// direction is c1 − c2. For instance, r1 = r2 = 3, c1 (0, 0), c2 (1, 0) give
				// vector (−1, 0), point1 (−3, 0), point2 (−2, 0).
				if (radius1 > radius2)
					vector = circle2.getCenter().subtract(circle1.getCenter()).asVector().normalize();
				else
					vector = circle1.getCenter().subtract(circle2.getCenter()).asVector().normalize();
				
				this.point1 = circle1.getCenter().add(vector.scale(radius1).asPoint());
				this.point2 = circle2.getCenter().add(vector.scale(radius2).asPoint());
			}
			else
			{
				// The centre distance is at least the larger radius here, so neither centre lies
				// strictly inside the other circle. point1 faces circle2 and point2 faces circle1
				// through the reversed vector. Example: c1 (0, 0) r1 2 and c2 (10, 0) r2 3 give
				// vector (1, 0), point1 (2, 0), point2 (7, 0).
				VectorUV vector = circle2.getCenter().subtract(circle1.getCenter()).asVector().normalize();
				this.point1 = circle1.getCenter().add(vector.scale(radius1).asPoint());
				this.point2 = circle2.getCenter().add(vector.reverse().scale(radius2).asPoint());
			}
		}
		
		/// <summary>
		/// Both results are the centroid of the segment that joins the circle centre and the
		/// ellipse centroid. Neither the radius nor the ellipse's shape is used.
		/// </summary>
		private void  calculateHelpPoints(CircleUV circle, EllipseUV ellipse)
		{
			HelpPoint _this = this;
			LineUV line = new LineUV(circle.getCenter(), ellipse.getCentroid());
			_this.point1 = line.getCentroid();
			_this.point2 = _this.point1;
		}
		
		/// <summary>
		/// Like the circle–ellipse case but built from the two ellipse centroids, so swapping the
		/// ellipses gives the same point.
		/// </summary>
		private void  calculateHelpPoints(EllipseUV ellipse1, EllipseUV ellipse2)
		{
			HelpPoint _this = this;
			LineUV line = new LineUV(ellipse1.getCentroid(), ellipse2.getCentroid());
			_this.point1 = line.getCentroid();
			_this.point2 = _this.point1;
		}
		
		/// <summary>
		/// Projects the circle centre onto the infinite line through the segment's ends, then
		/// clamps it to the segment. A projection outside the start becomes the start point, and
		/// one outside the end becomes the end point. The end test runs only when the start test
		/// fails, and point2 always mirrors the final point1.
		/// </summary>
		private void  calculateHelpPoints(CircleUV circle, LineUV line)
		{
			HelpPoint _this = this;
			AxisUV assumedAxis = new AxisUV(line.getStart(), line.getEnd());
			_this.calculateHelpPoints(assumedAxis, circle);
			if (_this.point1.isOutsideOfStart(line))
				_this.point1 = line.getStart();
			else if (_this.point1.isOutsideOfEnd(line))
				_this.point1 = line.getEnd();
			_this.point2 = _this.point1;
		}
		
		/// <summary>
		/// Same projection and clamping as the circle–line case, using the ellipse centroid in
		/// place of a circle centre.
		/// </summary>
		private void  calculateHelpPoints(EllipseUV ellipse, LineUV line)
		{
			HelpPoint _this = this;
			AxisUV assumedAxis = new AxisUV(line.getStart(), line.getEnd());
			_this.calculateHelpPoints(assumedAxis, ellipse);
			if (_this.point1.isOutsideOfStart(line))
				_this.point1 = line.getStart();
			else if (_this.point1.isOutsideOfEnd(line))
				_this.point1 = line.getEnd();
			_this.point2 = _this.point1;
		}
		
		/// <summary>
		/// Treats the arc as its full circle, so both results start as the projection of its
		/// centre. Only point2 is then tested against the arc. If it lies off the arc and strictly
		/// nearer the start than the end, it moves to the start. If it lies off the arc but nearer
		/// the end, or equally near both ends, it stays put. point1 remains the axis projection.
		/// </summary>
		private void  calculateHelpPoints(AxisUV axis, CircularArcUV arc)
		{
			HelpPoint _this = this;
			_this.calculateHelpPoints(axis, arc.asCircle());
			if (!_this.point2.isWithinArc(arc) && _this.point2.distance(arc.getStart()) < _this.point2.distance(arc.getEnd()))
				_this.point2 = arc.getStart();
		}
		
		/// <summary>
		/// Elliptical-arc version of the axis–arc case. Both results start at the projection of the
		/// full ellipse's centroid, and only point2 may move to the arc's start under the same
		/// nearer-to-start rule.
		/// </summary>
		private void  calculateHelpPoints(AxisUV axis, EllipticalArcUV arc)
		{
			HelpPoint _this = this;
			_this.calculateHelpPoints(axis, arc.asEllipse());
			if (!_this.point2.isWithinArc(arc) && _this.point2.distance(arc.getStart()) < _this.point2.distance(arc.getEnd()))
				_this.point2 = arc.getStart();
		}
		
		/// <summary>
		/// Argument-order adapter for connectors that deliver the circle first. The axis–circle
		/// case sets both results to one point, so the order changes nothing.
		/// </summary>
		private void  calculateHelpPoints(CircleUV circle, AxisUV assumedAxis)
		{
			HelpPoint _this = this;
			_this.calculateHelpPoints(assumedAxis, circle);
		}
		
		/// <summary>
		/// Same steps as the circle–line overload with the arguments swapped: the projected circle
		/// centre is clamped to the segment's ends and copied to point2.
		/// </summary>
		private void  calculateHelpPoints(LineUV line, CircleUV assumedCircle)
		{
			HelpPoint _this = this;
			AxisUV axis = new AxisUV(line.getStart(), line.getEnd());
			_this.calculateHelpPoints(axis, assumedCircle);
			if (_this.point1.isOutsideOfStart(line))
				_this.point1 = line.getStart();
			else if (_this.point1.isOutsideOfEnd(line))
				_this.point1 = line.getEnd();
			_this.point2 = _this.point1;
		}
		
		/// <summary>
		/// Runs circle–circle with the arc's full circle as circle2, so point1 lies on the plain
		/// circle and point2 on the arc's circle. Only point2 then gets the arc-start rule.
		/// Example: a circle at (0, 0) with r 2 and an arc of the circle at (10, 0) with r 3 start
		/// from (2, 0) and (7, 0).
		/// </summary>
		private void  calculateHelpPoints(CircleUV circle, CircularArcUV arc)
		{
			HelpPoint _this = this;
			_this.calculateHelpPoints(circle, arc.asCircle());
			if (!_this.point2.isWithinArc(arc) && _this.point2.distance(arc.getStart()) < _this.point2.distance(arc.getEnd()))
				_this.point2 = arc.getStart();
		}
		
		/// <summary>
		/// Swaps to the circle–ellipse case, whose centroid result is the same in either order.
		/// </summary>
		private void  calculateHelpPoints(EllipseUV ellipse, CircleUV circle)
		{
			HelpPoint _this = this;
			_this.calculateHelpPoints(circle, ellipse);
		}
		
		/// <summary>
		/// Both points start at the centroid between the circle centre and the centroid of the
		/// arc's full ellipse. Then point2 alone may move to the arc's start, leaving point1 at
		/// that centroid.
		/// </summary>
		private void  calculateHelpPoints(CircleUV circle, EllipticalArcUV arc)
		{
			HelpPoint _this = this;
			_this.calculateHelpPoints(circle, arc.asEllipse());
			if (!_this.point2.isWithinArc(arc) && _this.point2.distance(arc.getStart()) < _this.point2.distance(arc.getEnd()))
				_this.point2 = arc.getStart();
		}
		
		/// <summary>
		/// Adapter to the axis–arc case: point1 ends as the axis projection and point2 as the
		/// possibly adjusted point.
		/// </summary>
		private void  calculateHelpPoints(CircularArcUV arc, AxisUV assumedAxis)
		{
			HelpPoint _this = this;
			_this.calculateHelpPoints(assumedAxis, arc);
		}
		
		/// <summary>
		/// point2 takes the clamped line point and is then checked against the arc itself.
		/// </summary>
		private void  calculateHelpPoints(LineUV line, CircularArcUV arc)
		{
			HelpPoint _this = this;
			AxisUV axis = new AxisUV(line.getStart(), line.getEnd());
			// This call already applies the arc-start rule to point2, but point2 is overwritten
			// with the clamped point1 below. Only point1, the projection of the arc's centre,
			// survives from this call.
			_this.calculateHelpPoints(axis, arc);
			if (_this.point1.isOutsideOfStart(line))
				_this.point1 = line.getStart();
			else if (_this.point1.isOutsideOfEnd(line))
				_this.point1 = line.getEnd();
			_this.point2 = _this.point1;
			if (!_this.point2.isWithinArc(arc) && _this.point2.distance(arc.getStart()) < _this.point2.distance(arc.getEnd()))
				_this.point2 = arc.getStart();
		}
		
		/// <summary>
		/// Runs circle–circle with the plain circle first, so point1 lies on assumedCircle and
		/// point2 on the arc's full circle, although the arc is this method's first parameter. Only
		/// point2 is then tested against the arc.
		/// </summary>
		private void  calculateHelpPoints(CircularArcUV arc, CircleUV assumedCircle)
		{
			HelpPoint _this = this;
			_this.calculateHelpPoints(assumedCircle, arc.asCircle());
			if (!_this.point2.isWithinArc(arc) && _this.point2.distance(arc.getStart()) < _this.point2.distance(arc.getEnd()))
				_this.point2 = arc.getStart();
		}
		
		/// <summary>
		/// Here the arc test goes through point1. Both results start at the centroid between the
		/// arc's centre and the ellipse centroid, and point1 may move to the arc's start while
		/// point2 keeps that centroid.
		/// </summary>
		private void  calculateHelpPoints(CircularArcUV arc, EllipseUV ellipse)
		{
			HelpPoint _this = this;
			_this.calculateHelpPoints(arc.asCircle(), ellipse);
			if (!_this.point1.isWithinArc(arc) && _this.point1.distance(arc.getStart()) < _this.point1.distance(arc.getEnd()))
				_this.point1 = arc.getStart();
		}
		
		/// <summary>
		/// Both results start at one shared centroid. point1 is tested against the circular arc and
		/// point2 against the elliptical arc, each moving to its own arc's start under the
		/// nearer-to-start rule, so they can end at two different start points.
		/// </summary>
		private void  calculateHelpPoints(CircularArcUV arc1, EllipticalArcUV arc2)
		{
			HelpPoint _this = this;
			_this.calculateHelpPoints(arc1.asCircle(), arc2.asEllipse());
			if (!_this.point1.isWithinArc(arc1) && _this.point1.distance(arc1.getStart()) < _this.point1.distance(arc1.getEnd()))
				_this.point1 = arc1.getStart();
			if (!_this.point2.isWithinArc(arc2) && _this.point2.distance(arc2.getStart()) < _this.point2.distance(arc2.getEnd()))
				_this.point2 = arc2.getStart();
		}
		
		/// <summary>
		/// Swaps so that the circular arc comes first. As a result, point1 belongs to arc2 (the
		/// circular arc) and point2 to arc1.
		/// </summary>
		private void  calculateHelpPoints(EllipticalArcUV arc1, CircularArcUV arc2)
		{
			HelpPoint _this = this;
			_this.calculateHelpPoints(arc2, arc1);
		}
		
		/// <summary>
		/// Runs circle–circle on the two full circles, then checks each point against its own arc.
		/// Example: arcs on circles at (0, 0) with r 2 and at (10, 0) with r 3 start from (2, 0)
		/// and (7, 0). Each point is replaced by its arc's start only if it lies off that arc and
		/// nearer the start.
		/// </summary>
		private void  calculateHelpPoints(CircularArcUV arc1, CircularArcUV arc2)
		{
			HelpPoint _this = this;
			_this.calculateHelpPoints(arc1.asCircle(), arc2.asCircle());
			if (!_this.point1.isWithinArc(arc1) && _this.point1.distance(arc1.getStart()) < _this.point1.distance(arc1.getEnd()))
				_this.point1 = arc1.getStart();
			if (!_this.point2.isWithinArc(arc2) && _this.point2.distance(arc2.getStart()) < _this.point2.distance(arc2.getEnd()))
				_this.point2 = arc2.getStart();
		}
		
		/// <summary>
		/// The circle–line step projects the arc's centre, clamps it to the segment and copies it
		/// to point2, and the clamp below is applied again to that already-clamped point. point2
		/// keeps the line point, and only point1 may then move to the arc's start.
		/// </summary>
		private void  calculateHelpPoints(CircularArcUV arc, LineUV line)
		{
			HelpPoint _this = this;
			_this.calculateHelpPoints(arc.asCircle(), line);
			if (_this.point1.isOutsideOfStart(line))
				_this.point1 = line.getStart();
			else if (_this.point1.isOutsideOfEnd(line))
				_this.point1 = line.getEnd();
			_this.point2 = _this.point1;
			if (!_this.point1.isWithinArc(arc) && _this.point1.distance(arc.getStart()) < _this.point1.distance(arc.getEnd()))
				_this.point1 = arc.getStart();
		}
		
		/// <summary>
		/// Adapter to the axis–ellipse projection, whose two results are equal.
		/// </summary>
		private void  calculateHelpPoints(EllipseUV ellipse, AxisUV assumedAxis)
		{
			HelpPoint _this = this;
			_this.calculateHelpPoints(assumedAxis, ellipse);
		}
		
		/// <summary>
		/// Swaps to the ellipse–arc case, so point2, not point1, is the result tested against the
		/// arc.
		/// </summary>
		private void  calculateHelpPoints(EllipticalArcUV arc, EllipseUV ellipse)
		{
			HelpPoint _this = this;
			_this.calculateHelpPoints(ellipse, arc);
		}
		
		/// <summary>
		/// Both results start at the centroid between the two ellipse centroids, and point2 alone
		/// may move to the arc's start.
		/// </summary>
		private void  calculateHelpPoints(EllipseUV ellipse, EllipticalArcUV arc)
		{
			HelpPoint _this = this;
			_this.calculateHelpPoints(ellipse, arc.asEllipse());
			if (!_this.point2.isWithinArc(arc) && _this.point2.distance(arc.getStart()) < _this.point2.distance(arc.getEnd()))
				_this.point2 = arc.getStart();
		}
		
		/// <summary>
		/// Like the two-circular-arc case, except that both results start at the one centroid
		/// between the two ellipse centroids before each is tested against its own arc.
		/// </summary>
		private void  calculateHelpPoints(EllipticalArcUV arc1, EllipticalArcUV arc2)
		{
			HelpPoint _this = this;
			_this.calculateHelpPoints(arc1.asEllipse(), arc2.asEllipse());
			if (!_this.point1.isWithinArc(arc1) && _this.point1.distance(arc1.getStart()) < _this.point1.distance(arc1.getEnd()))
				_this.point1 = arc1.getStart();
			if (!_this.point2.isWithinArc(arc2) && _this.point2.distance(arc2.getStart()) < _this.point2.distance(arc2.getEnd()))
				_this.point2 = arc2.getStart();
		}
		
		/// <summary>
		/// Swaps to the arc–line case, where point2 is the clamped line point and point1 may move
		/// to the arc's start.
		/// </summary>
		private void  calculateHelpPoints(LineUV line, EllipticalArcUV arc)
		{
			HelpPoint _this = this;
			_this.calculateHelpPoints(arc, line);
		}
		
		/// <summary>
		/// Same steps as the ellipse–line overload: the centroid is projected onto the line's axis,
		/// clamped to the ends and copied to point2.
		/// </summary>
		private void  calculateHelpPoints(LineUV line, EllipseUV ellipse)
		{
			HelpPoint _this = this;
			AxisUV axis = new AxisUV(line.getStart(), line.getEnd());
			_this.calculateHelpPoints(axis, ellipse);
			if (_this.point1.isOutsideOfStart(line))
				_this.point1 = line.getStart();
			else if (_this.point1.isOutsideOfEnd(line))
				_this.point1 = line.getEnd();
			_this.point2 = _this.point1;
		}
		
		/// <summary>
		/// Swaps to the circular-arc–ellipse case, where point1 carries the arc test.
		/// </summary>
		private void  calculateHelpPoints(EllipseUV ellipse, CircularArcUV arc)
		{
			HelpPoint _this = this;
			_this.calculateHelpPoints(arc, ellipse);
		}
		
		/// <summary>
		/// Adapter to the axis–elliptical-arc case, where point2 carries the arc test.
		/// </summary>
		private void  calculateHelpPoints(EllipticalArcUV arc, AxisUV axis)
		{
			HelpPoint _this = this;
			_this.calculateHelpPoints(axis, arc);
		}
		
		/// <summary>
		/// Swaps to the circle–elliptical-arc case, so point2 carries the arc test.
		/// </summary>
		private void  calculateHelpPoints(EllipticalArcUV arc, CircleUV circle)
		{
			HelpPoint _this = this;
			_this.calculateHelpPoints(circle, arc);
		}
		
		/// <summary>
		/// The ellipse–line step puts the clamped projection of the ellipse centroid in both
		/// fields. point1 alone is then tested against the elliptical arc, so point2 stays the
		/// clamped line point.
		/// </summary>
		private void  calculateHelpPoints(EllipticalArcUV arc, LineUV line)
		{
			HelpPoint _this = this;
			_this.calculateHelpPoints(arc.asEllipse(), line);
			if (!_this.point1.isWithinArc(arc) && _this.point1.distance(arc.getStart()) < _this.point1.distance(arc.getEnd()))
				_this.point1 = arc.getStart();
		}
		
		private PointUV getFirstHelpPoint()
		{
			return this.point1;
		}
		
		private PointUV getSecondHelpPoint()
		{
			return this.point2;
		}
		
		/// <summary>
		/// Each plain-figure key wraps the matching second-stage router in an
		/// ArgumentRouteConnector. The two reference keys use their own connectors, which unwrap
		/// the reference and go straight to axisRouter or circleRouter. Example: a first figure of
		/// type EllipseUV leads to ellipseRouter, with the other figure as the key.
		/// </summary>
		private void  initializeStartRouter()
		{
			this.startRouter.registerConnector(Class.FromType(typeof(AxisUV)), new ArgumentRouteConnector(this.axisRouter));
			this.startRouter.registerConnector(Class.FromType(typeof(LineUV)), new ArgumentRouteConnector(this.lineRouter));
			this.startRouter.registerConnector(Class.FromType(typeof(CircleUV)), new ArgumentRouteConnector(this.circleRouter));
			this.startRouter.registerConnector(Class.FromType(typeof(CircularArcUV)), new ArgumentRouteConnector(this.circularArcRouter));
			this.startRouter.registerConnector(Class.FromType(typeof(EllipseUV)), new ArgumentRouteConnector(this.ellipseRouter));
			this.startRouter.registerConnector(Class.FromType(typeof(EllipticalArcUV)), new ArgumentRouteConnector(this.ellipticalArcRouter));
			this.startRouter.registerConnector(Class.FromType(typeof(IReferenceAxisUV)), new ReferenceAxisStartConnector(this));
			this.startRouter.registerConnector(Class.FromType(typeof(IReferenceCircleUV)), new ReferenceCircleStartConnector(this));
		}
		
		/// <summary>
		/// Pairs reached when the first figure is an axis. Each connector receives (other figure,
		/// axis) and calls the overload that takes the other figure first, which delegates back to
		/// an axis-first calculation.
		/// </summary>
		private void  initializeAxisRouter()
		{
			this.axisRouter.registerConnector(Class.FromType(typeof(CircleUV)), new CircleAxisConnector(this));
			this.axisRouter.registerConnector(Class.FromType(typeof(CircularArcUV)), new CircularArcAxisConnector(this));
			this.axisRouter.registerConnector(Class.FromType(typeof(EllipseUV)), new EllipseAxisConnector(this));
			this.axisRouter.registerConnector(Class.FromType(typeof(EllipticalArcUV)), new EllipticalArcAxisConnector(this));
			this.axisRouter.registerConnector(Class.FromType(typeof(IReferenceCircleUV)), new ReferenceCircleAxisConnector(this));
		}
		
		/// <summary>
		/// Has a key for each of the eight types that startRouter accepts. Each connector calls the
		/// overload with the other figure first and the circle second; for example, the LineUV key
		/// leads to calculateHelpPoints(line, circle).
		/// </summary>
		private void  initializeCircleRouter()
		{
			this.circleRouter.registerConnector(Class.FromType(typeof(AxisUV)), new AxisCircleConnector(this));
			this.circleRouter.registerConnector(Class.FromType(typeof(LineUV)), new LineCircleConnector(this));
			this.circleRouter.registerConnector(Class.FromType(typeof(CircleUV)), new CircleCircleConnector(this));
			this.circleRouter.registerConnector(Class.FromType(typeof(CircularArcUV)), new CircularArcCircleConnector(this));
			this.circleRouter.registerConnector(Class.FromType(typeof(EllipseUV)), new EllipseCircleConnector(this));
			this.circleRouter.registerConnector(Class.FromType(typeof(EllipticalArcUV)), new EllipticalArcCircleConnector(this));
			this.circleRouter.registerConnector(Class.FromType(typeof(IReferenceAxisUV)), new ReferenceAxisCircleConnector(this));
			this.circleRouter.registerConnector(Class.FromType(typeof(IReferenceCircleUV)), new ReferenceCircleCircleConnector(this));
		}
		
		/// <summary>
		/// All eight types again. Each connector passes the other figure first and the circular arc
		/// second, and most of the resulting paths apply the arc-start rule to one of the results.
		/// </summary>
		private void  initializeCircularArcRouter()
		{
			this.circularArcRouter.registerConnector(Class.FromType(typeof(AxisUV)), new AxisCircularArcConnector(this));
			this.circularArcRouter.registerConnector(Class.FromType(typeof(LineUV)), new LineCircularArcConnector(this));
			this.circularArcRouter.registerConnector(Class.FromType(typeof(CircleUV)), new CircleCircularArcConnector(this));
			this.circularArcRouter.registerConnector(Class.FromType(typeof(CircularArcUV)), new CircularArcCircularArcConnector(this));
			this.circularArcRouter.registerConnector(Class.FromType(typeof(EllipseUV)), new EllipseCircularArcConnector(this));
			this.circularArcRouter.registerConnector(Class.FromType(typeof(EllipticalArcUV)), new EllipticalArcCircularArcConnector(this));
			this.circularArcRouter.registerConnector(Class.FromType(typeof(IReferenceAxisUV)), new ReferenceAxisCircularArcConnector(this));
			this.circularArcRouter.registerConnector(Class.FromType(typeof(IReferenceCircleUV)), new ReferenceCircleCircularArcConnector(this));
		}
		
		/// <summary>
		/// All eight types, with the ellipse as the second argument. Paths that pair it with a
		/// circle or an ellipse end at a centroid between two centres, while axis and line paths
		/// end at a projection.
		/// </summary>
		private void  initializeEllipseRouter()
		{
			this.ellipseRouter.registerConnector(Class.FromType(typeof(AxisUV)), new AxisEllipseConnector(this));
			this.ellipseRouter.registerConnector(Class.FromType(typeof(LineUV)), new LineEllipseConnector(this));
			this.ellipseRouter.registerConnector(Class.FromType(typeof(CircleUV)), new CircleEllipseConnector(this));
			this.ellipseRouter.registerConnector(Class.FromType(typeof(CircularArcUV)), new CircularArcEllipseConnector(this));
			this.ellipseRouter.registerConnector(Class.FromType(typeof(EllipseUV)), new EllipseEllipseConnector(this));
			this.ellipseRouter.registerConnector(Class.FromType(typeof(EllipticalArcUV)), new EllipticalArcEllipseConnector(this));
			this.ellipseRouter.registerConnector(Class.FromType(typeof(IReferenceAxisUV)), new ReferenceAxisEllipseConnector(this));
			this.ellipseRouter.registerConnector(Class.FromType(typeof(IReferenceCircleUV)), new ReferenceCircleEllipseConnector(this));
		}
		
		/// <summary>
		/// All eight types, with the elliptical arc as the second argument. Several connectors land
		/// in overloads that only swap their arguments and forward to another calculation.
		/// </summary>
		private void  initializeEllipticalArcRouter()
		{
			this.ellipticalArcRouter.registerConnector(Class.FromType(typeof(AxisUV)), new AxisEllipticalArcConnector(this));
			this.ellipticalArcRouter.registerConnector(Class.FromType(typeof(LineUV)), new LineEllipticalArcConnector(this));
			this.ellipticalArcRouter.registerConnector(Class.FromType(typeof(CircleUV)), new CircleEllipticalArcConnector(this));
			this.ellipticalArcRouter.registerConnector(Class.FromType(typeof(CircularArcUV)), new CircularArcEllipticalArcConnector(this));
			this.ellipticalArcRouter.registerConnector(Class.FromType(typeof(EllipseUV)), new EllipseEllipticalArcConnector(this));
			this.ellipticalArcRouter.registerConnector(Class.FromType(typeof(EllipticalArcUV)), new EllipticalArcEllipticalArcConnector(this));
			this.ellipticalArcRouter.registerConnector(Class.FromType(typeof(IReferenceAxisUV)), new ReferenceAxisEllipticalArcConnector(this));
			this.ellipticalArcRouter.registerConnector(Class.FromType(typeof(IReferenceCircleUV)), new ReferenceCircleEllipticalArcConnector(this));
		}
		
		/// <summary>
		/// Only five keys. An axis, a line or a reference axis as the other figure has no connector
		/// here.
		/// </summary>
		private void  initializeLineRouter()
		{
			this.lineRouter.registerConnector(Class.FromType(typeof(CircleUV)), new CircleLineConnector(this));
			this.lineRouter.registerConnector(Class.FromType(typeof(CircularArcUV)), new CircularArcLineConnector(this));
			this.lineRouter.registerConnector(Class.FromType(typeof(EllipseUV)), new EllipseLineConnector(this));
			this.lineRouter.registerConnector(Class.FromType(typeof(EllipticalArcUV)), new EllipticalArcLineConnector(this));
			this.lineRouter.registerConnector(Class.FromType(typeof(IReferenceCircleUV)), new ReferenceCircleLineConnector(this));
		}
		
		
		/// <summary>
		/// Bridges the two stages by swapping its arguments, which moves the first figure into the
		/// second slot so that the target router is keyed on the other figure. Example: startRouter
		/// passes (circle, line), and this connector calls circleRouter.execute(line, circle).
		/// </summary>
		private class ArgumentRouteConnector : IRouteConnector
		{
			private Router argumentRouter = null;
			
			public ArgumentRouteConnector(Router argumentRouter)
			{
				this.argumentRouter = argumentRouter;
			}
			
			public virtual void  execute(object figure, object argument)
			{
				this.argumentRouter.execute(argument, figure);
			}
		}
		
		/// <summary>
		/// Replaces a reference axis with its AxisUV and calls axisRouter directly, in the same
		/// swapped order that ArgumentRouteConnector uses.
		/// </summary>
		public class ReferenceAxisStartConnector : IRouteConnector
		{
			/// <summary>
			/// The HelpPoint whose routers and result fields this connector uses. As a nested class
			/// it can reach that instance's private members.
			/// </summary>
			private HelpPoint _enclosing;

			public virtual void  execute(object figure, object argument)
			{
				_enclosing.axisRouter.execute(argument, ((IReferenceAxisUV) figure).getAxis());
			}

			public ReferenceAxisStartConnector(HelpPoint enclosing)
			{
				_enclosing = enclosing;
			}
		}
		
		/// <summary>
		/// Replaces a reference circle with its CircleUV and calls circleRouter with the other
		/// figure as the key.
		/// </summary>
		public class ReferenceCircleStartConnector : IRouteConnector
		{
			private HelpPoint _enclosing;

			public virtual void  execute(object figure, object argument)
			{
				_enclosing.circleRouter.execute(argument, ((IReferenceCircleUV) figure).getCircle());
			}

			public ReferenceCircleStartConnector(HelpPoint enclosing)
			{
				_enclosing = enclosing;
			}
		}
		
		/// <summary>
		/// Reached from axisRouter with (other figure, axis). The casts match the key the connector
		/// is registered under, and the call ends in the axis–circle projection.
		/// </summary>
		public class CircleAxisConnector : IRouteConnector
		{
			private HelpPoint _enclosing;

			public virtual void  execute(object figure, object assumedAxis)
			{
				_enclosing.calculateHelpPoints((CircleUV) figure, (AxisUV) assumedAxis);
			}
			public CircleAxisConnector(HelpPoint enclosing)
			{
				_enclosing = enclosing;
			}
		}
		
		public class CircularArcAxisConnector : IRouteConnector
		{
			private HelpPoint _enclosing;

			public virtual void  execute(object figure, object assumedAxis)
			{
				_enclosing.calculateHelpPoints((CircularArcUV) figure, (AxisUV) assumedAxis);
			}
			public CircularArcAxisConnector(HelpPoint enclosing)
			{
				_enclosing = enclosing;
			}
		}
		
		public class EllipseAxisConnector : IRouteConnector
		{
			private HelpPoint _enclosing;

			public virtual void  execute(object figure, object assumedAxis)
			{
				_enclosing.calculateHelpPoints((EllipseUV) figure, (AxisUV) assumedAxis);
			}
			public EllipseAxisConnector(HelpPoint enclosing)
			{
				_enclosing = enclosing;
			}
		}
		
		public class EllipticalArcAxisConnector : IRouteConnector
		{
			private HelpPoint _enclosing;

			public virtual void  execute(object figure, object assumedAxis)
			{
				_enclosing.calculateHelpPoints((EllipticalArcUV) figure, (AxisUV) assumedAxis);
			}
			public EllipticalArcAxisConnector(HelpPoint enclosing)
			{
				_enclosing = enclosing;
			}
		}
		
		/// <summary>
		/// Unwraps the reference circle, so a reference circle paired with an axis gives the same
		/// result as its plain circle.
		/// </summary>
		public class ReferenceCircleAxisConnector : IRouteConnector
		{
			private HelpPoint _enclosing;

			public virtual void  execute(object figure, object assumedAxis)
			{
				_enclosing.calculateHelpPoints(((IReferenceCircleUV) figure).getCircle(), (AxisUV) assumedAxis);
			}
			public ReferenceCircleAxisConnector(HelpPoint enclosing)
			{
				_enclosing = enclosing;
			}
		}
		
		/// <summary>
		/// Under circleRouter, figure is the other figure and assumedCircle is the first figure
		/// given to calculateHelpPoint, so this pairing ends in the axis–circle projection.
		/// </summary>
		public class AxisCircleConnector : IRouteConnector
		{
			private HelpPoint _enclosing;

			public virtual void  execute(object figure, object assumedCircle)
			{
				_enclosing.calculateHelpPoints((AxisUV) figure, (CircleUV) assumedCircle);
			}
			public AxisCircleConnector(HelpPoint enclosing)
			{
				_enclosing = enclosing;
			}
		}
		
		/// <summary>
		/// A circle paired with a line: both results become the circle centre's projection clamped
		/// to the line's ends.
		/// </summary>
		public class LineCircleConnector : IRouteConnector
		{
			private HelpPoint _enclosing;

			public virtual void  execute(object figure, object assumedCircle)
			{
				_enclosing.calculateHelpPoints((LineUV) figure, (CircleUV) assumedCircle);
			}
			public LineCircleConnector(HelpPoint enclosing)
			{
				_enclosing = enclosing;
			}
		}
		
		/// <summary>
		/// Reached when both figures are plain circles. figure is the one passed second to
		/// calculateHelpPoint, because ArgumentRouteConnector swapped them.
		/// </summary>
		public class CircleCircleConnector : IRouteConnector
		{
			private HelpPoint _enclosing;

			public virtual void  execute(object figure, object assumedCircle)
			{
				_enclosing.calculateHelpPoints((CircleUV) figure, (CircleUV) assumedCircle);
			}
			public CircleCircleConnector(HelpPoint enclosing)
			{
				_enclosing = enclosing;
			}
		}
		
		/// <summary>
		/// Ends in the arc–circle overload, where the arc's full circle supplies point2 before the
		/// arc-start rule is applied.
		/// </summary>
		public class CircularArcCircleConnector : IRouteConnector
		{
			private HelpPoint _enclosing;

			public virtual void  execute(object figure, object assumedCircle)
			{
				_enclosing.calculateHelpPoints((CircularArcUV) figure, (CircleUV) assumedCircle);
			}
			public CircularArcCircleConnector(HelpPoint enclosing)
			{
				_enclosing = enclosing;
			}
		}
		
		/// <summary>
		/// Ends at the centroid between the ellipse centroid and the circle centre, which is the
		/// same in either order.
		/// </summary>
		public class EllipseCircleConnector : IRouteConnector
		{
			private HelpPoint _enclosing;

			public virtual void  execute(object figure, object assumedCircle)
			{
				_enclosing.calculateHelpPoints((EllipseUV) figure, (CircleUV) assumedCircle);
			}
			public EllipseCircleConnector(HelpPoint enclosing)
			{
				_enclosing = enclosing;
			}
		}
		
		public class EllipticalArcCircleConnector : IRouteConnector
		{
			private HelpPoint _enclosing;

			public virtual void  execute(object figure, object assumedCircle)
			{
				_enclosing.calculateHelpPoints((EllipticalArcUV) figure, (CircleUV) assumedCircle);
			}
			public EllipticalArcCircleConnector(HelpPoint enclosing)
			{
				_enclosing = enclosing;
			}
		}
		
		/// <summary>
		/// Unwraps the reference axis with getAxis, so the axis–circle projection runs on the
		/// wrapped axis.
		/// </summary>
		public class ReferenceAxisCircleConnector : IRouteConnector
		{
			private HelpPoint _enclosing;

			public virtual void  execute(object figure, object assumedCircle)
			{
				_enclosing.calculateHelpPoints(((IReferenceAxisUV) figure).getAxis(), (CircleUV) assumedCircle);
			}
			public ReferenceAxisCircleConnector(HelpPoint enclosing)
			{
				_enclosing = enclosing;
			}
		}
		
		public class ReferenceCircleCircleConnector : IRouteConnector
		{
			private HelpPoint _enclosing;

			public virtual void  execute(object figure, object assumedCircle)
			{
				_enclosing.calculateHelpPoints(((IReferenceCircleUV) figure).getCircle(), (CircleUV) assumedCircle);
			}
			public ReferenceCircleCircleConnector(HelpPoint enclosing)
			{
				_enclosing = enclosing;
			}
		}
		
		/// <summary>
		/// A circular arc paired with an axis: point2 gets the arc-start rule while point1 stays
		/// the axis projection.
		/// </summary>
		public class AxisCircularArcConnector : IRouteConnector
		{
			private HelpPoint _enclosing;

			public virtual void  execute(object figure, object assumedCircularArc)
			{
				_enclosing.calculateHelpPoints((AxisUV) figure, (CircularArcUV) assumedCircularArc);
			}
			public AxisCircularArcConnector(HelpPoint enclosing)
			{
				_enclosing = enclosing;
			}
		}
		
		/// <summary>
		/// Projects the arc's centre onto the line, clamps the result, and then tests the clamped
		/// point as point2 against the arc.
		/// </summary>
		public class LineCircularArcConnector : IRouteConnector
		{
			private HelpPoint _enclosing;

			public virtual void  execute(object figure, object assumedCircularArc)
			{
				_enclosing.calculateHelpPoints((LineUV) figure, (CircularArcUV) assumedCircularArc);
			}
			public LineCircularArcConnector(HelpPoint enclosing)
			{
				_enclosing = enclosing;
			}
		}
		
		public class CircleCircularArcConnector : IRouteConnector
		{
			private HelpPoint _enclosing;

			public virtual void  execute(object figure, object assumedCircularArc)
			{
				_enclosing.calculateHelpPoints((CircleUV) figure, (CircularArcUV) assumedCircularArc);
			}
			public CircleCircularArcConnector(HelpPoint enclosing)
			{
				_enclosing = enclosing;
			}
		}
		
		/// <summary>
		/// Both figures are circular arcs, and each result is tested against its own arc after the
		/// circle–circle step.
		/// </summary>
		public class CircularArcCircularArcConnector : IRouteConnector
		{
			private HelpPoint _enclosing;

			public virtual void  execute(object figure, object assumedCircularArc)
			{
				_enclosing.calculateHelpPoints((CircularArcUV) figure, (CircularArcUV) assumedCircularArc);
			}
			public CircularArcCircularArcConnector(HelpPoint enclosing)
			{
				_enclosing = enclosing;
			}
		}
		
		public class EllipseCircularArcConnector : IRouteConnector
		{
			private HelpPoint _enclosing;

			public virtual void  execute(object figure, object assumedCircularArc)
			{
				_enclosing.calculateHelpPoints((EllipseUV) figure, (CircularArcUV) assumedCircularArc);
			}
			public EllipseCircularArcConnector(HelpPoint enclosing)
			{
				_enclosing = enclosing;
			}
		}
		
		/// <summary>
		/// The overload this connector calls swaps its arguments again and ends in the
		/// circular-arc-first calculation.
		/// </summary>
		public class EllipticalArcCircularArcConnector : IRouteConnector
		{
			private HelpPoint _enclosing;

			public virtual void  execute(object figure, object assumedCircularArc)
			{
				_enclosing.calculateHelpPoints((EllipticalArcUV) figure, (CircularArcUV) assumedCircularArc);
			}
			public EllipticalArcCircularArcConnector(HelpPoint enclosing)
			{
				_enclosing = enclosing;
			}
		}
		
		/// <summary>
		/// Unwraps the reference axis and ends in the axis–arc case, where only point2 is adjusted.
		/// </summary>
		public class ReferenceAxisCircularArcConnector : IRouteConnector
		{
			private HelpPoint _enclosing;

			public virtual void  execute(object figure, object assumedCircularArc)
			{
				_enclosing.calculateHelpPoints(((IReferenceAxisUV) figure).getAxis(), (CircularArcUV) assumedCircularArc);
			}
			public ReferenceAxisCircularArcConnector(HelpPoint enclosing)
			{
				_enclosing = enclosing;
			}
		}
		
		public class ReferenceCircleCircularArcConnector : IRouteConnector
		{
			private HelpPoint _enclosing;

			public virtual void  execute(object figure, object assumedCircularArc)
			{
				_enclosing.calculateHelpPoints(((IReferenceCircleUV) figure).getCircle(), (CircularArcUV) assumedCircularArc);
			}
			public ReferenceCircleCircularArcConnector(HelpPoint enclosing)
			{
				_enclosing = enclosing;
			}
		}
		
		/// <summary>
		/// An ellipse paired with an axis: both results are the projection of the ellipse centroid.
		/// </summary>
		public class AxisEllipseConnector : IRouteConnector
		{
			private HelpPoint _enclosing;

			public virtual void  execute(object figure, object assumedEllipse)
			{
				_enclosing.calculateHelpPoints((AxisUV) figure, (EllipseUV) assumedEllipse);
			}
			public AxisEllipseConnector(HelpPoint enclosing)
			{
				_enclosing = enclosing;
			}
		}
		
		/// <summary>
		/// Projects the ellipse centroid onto the line and clamps it to the line's ends.
		/// </summary>
		public class LineEllipseConnector : IRouteConnector
		{
			private HelpPoint _enclosing;

			public virtual void  execute(object figure, object assumedEllipse)
			{
				_enclosing.calculateHelpPoints((LineUV) figure, (EllipseUV) assumedEllipse);
			}
			public LineEllipseConnector(HelpPoint enclosing)
			{
				_enclosing = enclosing;
			}
		}
		
		public class CircleEllipseConnector : IRouteConnector
		{
			private HelpPoint _enclosing;

			public virtual void  execute(object figure, object assumedEllipse)
			{
				_enclosing.calculateHelpPoints((CircleUV) figure, (EllipseUV) assumedEllipse);
			}
			public CircleEllipseConnector(HelpPoint enclosing)
			{
				_enclosing = enclosing;
			}
		}
		
		public class CircularArcEllipseConnector : IRouteConnector
		{
			private HelpPoint _enclosing;

			public virtual void  execute(object figure, object assumedEllipse)
			{
				_enclosing.calculateHelpPoints((CircularArcUV) figure, (EllipseUV) assumedEllipse);
			}
			public CircularArcEllipseConnector(HelpPoint enclosing)
			{
				_enclosing = enclosing;
			}
		}
		
		/// <summary>
		/// Both figures are ellipses, and both results are the centroid between their centroids.
		/// </summary>
		public class EllipseEllipseConnector : IRouteConnector
		{
			private HelpPoint _enclosing;

			public virtual void  execute(object figure, object assumedEllipse)
			{
				_enclosing.calculateHelpPoints((EllipseUV) figure, (EllipseUV) assumedEllipse);
			}
			public EllipseEllipseConnector(HelpPoint enclosing)
			{
				_enclosing = enclosing;
			}
		}
		
		public class EllipticalArcEllipseConnector : IRouteConnector
		{
			private HelpPoint _enclosing;

			public virtual void  execute(object figure, object assumedEllipse)
			{
				_enclosing.calculateHelpPoints((EllipticalArcUV) figure, (EllipseUV) assumedEllipse);
			}
			public EllipticalArcEllipseConnector(HelpPoint enclosing)
			{
				_enclosing = enclosing;
			}
		}
		
		/// <summary>
		/// Unwraps the reference axis for the axis–ellipse projection.
		/// </summary>
		public class ReferenceAxisEllipseConnector : IRouteConnector
		{
			private HelpPoint _enclosing;

			public virtual void  execute(object figure, object assumedEllipse)
			{
				_enclosing.calculateHelpPoints(((IReferenceAxisUV) figure).getAxis(), (EllipseUV) assumedEllipse);
			}
			public ReferenceAxisEllipseConnector(HelpPoint enclosing)
			{
				_enclosing = enclosing;
			}
		}
		
		public class ReferenceCircleEllipseConnector : IRouteConnector
		{
			private HelpPoint _enclosing;

			public virtual void  execute(object figure, object assumedEllipse)
			{
				_enclosing.calculateHelpPoints(((IReferenceCircleUV) figure).getCircle(), (EllipseUV) assumedEllipse);
			}
			public ReferenceCircleEllipseConnector(HelpPoint enclosing)
			{
				_enclosing = enclosing;
			}
		}
		
		/// <summary>
		/// An elliptical arc paired with an axis: the projected centroid of its full ellipse, with
		/// only point2 adjusted toward the arc's start.
		/// </summary>
		public class AxisEllipticalArcConnector : IRouteConnector
		{
			private HelpPoint _enclosing;

			public virtual void  execute(object figure, object assumedEllipticalArc)
			{
				_enclosing.calculateHelpPoints((AxisUV) figure, (EllipticalArcUV) assumedEllipticalArc);
			}
			public AxisEllipticalArcConnector(HelpPoint enclosing)
			{
				_enclosing = enclosing;
			}
		}
		
		/// <summary>
		/// The overload this connector calls swaps the arguments to the arc–line case, which clamps
		/// to the line and then adjusts point1.
		/// </summary>
		public class LineEllipticalArcConnector : IRouteConnector
		{
			private HelpPoint _enclosing;

			public virtual void  execute(object figure, object assumedEllipticalArc)
			{
				_enclosing.calculateHelpPoints((LineUV) figure, (EllipticalArcUV) assumedEllipticalArc);
			}
			public LineEllipticalArcConnector(HelpPoint enclosing)
			{
				_enclosing = enclosing;
			}
		}
		
		public class CircleEllipticalArcConnector : IRouteConnector
		{
			private HelpPoint _enclosing;

			public virtual void  execute(object figure, object assumedEllipticalArc)
			{
				_enclosing.calculateHelpPoints((CircleUV) figure, (EllipticalArcUV) assumedEllipticalArc);
			}
			public CircleEllipticalArcConnector(HelpPoint enclosing)
			{
				_enclosing = enclosing;
			}
		}
		
		public class CircularArcEllipticalArcConnector : IRouteConnector
		{
			private HelpPoint _enclosing;

			public virtual void  execute(object figure, object assumedEllipticalArc)
			{
				_enclosing.calculateHelpPoints((CircularArcUV) figure, (EllipticalArcUV) assumedEllipticalArc);
			}
			public CircularArcEllipticalArcConnector(HelpPoint enclosing)
			{
				_enclosing = enclosing;
			}
		}
		
		public class EllipseEllipticalArcConnector : IRouteConnector
		{
			private HelpPoint _enclosing;

			public virtual void  execute(object figure, object assumedEllipticalArc)
			{
				_enclosing.calculateHelpPoints((EllipseUV) figure, (EllipticalArcUV) assumedEllipticalArc);
			}
			public EllipseEllipticalArcConnector(HelpPoint enclosing)
			{
				_enclosing = enclosing;
			}
		}
		
		/// <summary>
		/// Both figures are elliptical arcs, and each result is tested against its own arc after
		/// the shared-centroid step.
		/// </summary>
		public class EllipticalArcEllipticalArcConnector : IRouteConnector
		{
			private HelpPoint _enclosing;

			public virtual void  execute(object figure, object assumedEllipticalArc)
			{
				_enclosing.calculateHelpPoints((EllipticalArcUV) figure, (EllipticalArcUV) assumedEllipticalArc);
			}
			public EllipticalArcEllipticalArcConnector(HelpPoint enclosing)
			{
				_enclosing = enclosing;
			}
		}
		
		/// <summary>
		/// Unwraps the reference axis and ends in the axis–elliptical-arc case.
		/// </summary>
		public class ReferenceAxisEllipticalArcConnector : IRouteConnector
		{
			private HelpPoint _enclosing;

			public virtual void  execute(object figure, object assumedEllipticalArc)
			{
				_enclosing.calculateHelpPoints(((IReferenceAxisUV) figure).getAxis(), (EllipticalArcUV) assumedEllipticalArc);
			}
			public ReferenceAxisEllipticalArcConnector(HelpPoint enclosing)
			{
				_enclosing = enclosing;
			}
		}
		
		public class ReferenceCircleEllipticalArcConnector : IRouteConnector
		{
			private HelpPoint _enclosing;

			public virtual void  execute(object figure, object assumedEllipticalArc)
			{
				_enclosing.calculateHelpPoints(((IReferenceCircleUV) figure).getCircle(), (EllipticalArcUV) assumedEllipticalArc);
			}
			public ReferenceCircleEllipticalArcConnector(HelpPoint enclosing)
			{
				_enclosing = enclosing;
			}
		}
		
		/// <summary>
		/// Reached from lineRouter with (circle, line). The result is the circle centre projected
		/// onto the line and clamped to its ends.
		/// </summary>
		public class CircleLineConnector : IRouteConnector
		{
			private HelpPoint _enclosing;

			public virtual void  execute(object figure, object assumedLine)
			{
				_enclosing.calculateHelpPoints((CircleUV) figure, (LineUV) assumedLine);
			}
			public CircleLineConnector(HelpPoint enclosing)
			{
				_enclosing = enclosing;
			}
		}
		
		/// <summary>
		/// Arc–line case: point2 keeps the clamped line point and point1 may move to the arc's
		/// start.
		/// </summary>
		public class CircularArcLineConnector : IRouteConnector
		{
			private HelpPoint _enclosing;

			public virtual void  execute(object figure, object assumedLine)
			{
				_enclosing.calculateHelpPoints((CircularArcUV) figure, (LineUV) assumedLine);
			}
			public CircularArcLineConnector(HelpPoint enclosing)
			{
				_enclosing = enclosing;
			}
		}
		
		public class EllipseLineConnector : IRouteConnector
		{
			private HelpPoint _enclosing;

			public virtual void  execute(object figure, object assumedLine)
			{
				_enclosing.calculateHelpPoints((EllipseUV) figure, (LineUV) assumedLine);
			}
			public EllipseLineConnector(HelpPoint enclosing)
			{
				_enclosing = enclosing;
			}
		}
		
		public class EllipticalArcLineConnector : IRouteConnector
		{
			private HelpPoint _enclosing;

			public virtual void  execute(object figure, object assumedLine)
			{
				_enclosing.calculateHelpPoints((EllipticalArcUV) figure, (LineUV) assumedLine);
			}
			public EllipticalArcLineConnector(HelpPoint enclosing)
			{
				_enclosing = enclosing;
			}
		}
		
		/// <summary>
		/// Unwraps the reference circle, so the circle–line projection and clamp run on the wrapped
		/// circle.
		/// </summary>
		public class ReferenceCircleLineConnector : IRouteConnector
		{
			private HelpPoint _enclosing;

			public virtual void  execute(object figure, object assumedLine)
			{
				_enclosing.calculateHelpPoints(((IReferenceCircleUV) figure).getCircle(), (LineUV) assumedLine);
			}
			public ReferenceCircleLineConnector(HelpPoint enclosing)
			{
				_enclosing = enclosing;
			}
		}
	}
}
