/*
 * Computes a pair of helper points, one for each of two reference figures (plane, cylinder,
 * sphere, cone or toroid), by building rays between the figures' reference points, intersecting
 * each figure with a ray and keeping the hits that lie closest together. calculateHelpPoint clears
 * the shared point1/point2 fields and hands both figures to a start router. Its entries are
 * ArgumentRouteConnectors that forward the two values, swapped, to a per-type router, whose typed
 * connector casts them and calls the matching private calculateHelpPoints overload. Each overload
 * leaves point1 for its first parameter and point2 for its second, calling flipPoints when it
 * delegates to an overload with the reverse parameter order. A single ray hit is picked by
 * chooseOptimalPoint and a two-figure pair by findClosestPair; both fall back to a figure's origin
 * or center when the intersection count gives nothing usable. All routing is wired in the
 * constructor.
 */
using System;
using com.renvonix.utils;

namespace com.renvonix.engineering.server{

	/// This is a helper class which calculates a point on a specified object.
	/// point1 is placed on the first specified argument of figure, whereas point2
	/// is placed on the second figure. Therefore point1 and point2 forms a pair
	/// which could be used to determine a distance between this two given figures.
	public class HelpPointXYZ {
		private readonly bool useSign;
		/// <summary>
		/// Point for the first parameter of the most recently run calculateHelpPoints overload;
		/// point2 holds the one for the second parameter. Each overload assigns both, and
		/// calculateHelpPoint resets them to null before dispatch and copies them out after it, so
		/// a pair lasts only until the next call on this instance.
		/// </summary>
		private com.renvonix.geometry.PointXYZ point1;
		private com.renvonix.geometry.PointXYZ point2;
		/// <summary>
		/// Router wrapped by the start router's plane entry. Its four entries are keyed by the
		/// cylinder, sphere, cone and toroid interfaces, and each connector casts its first value
		/// to the keyed figure and its second to a plane.
		/// </summary>
		private Router planeRouter;
		/// <summary>
		/// Router wrapped by the start router's cylinder entry. It has five entries keyed by plane,
		/// cylinder, sphere, cone and toroid, and each connector casts its first value to the keyed
		/// figure and its second to a cylinder.
		/// </summary>
		private Router cylinderRouter;
		/// <summary>
		/// Sphere counterpart of cylinderRouter: five entries, first value cast to the keyed figure
		/// and second value cast to a sphere.
		/// </summary>
		private Router sphereRouter;
		/// <summary>
		/// First router a dispatch reaches. It has five entries keyed by the plane, cylinder,
		/// sphere, cone and toroid reference interfaces, each an ArgumentRouteConnector around the
		/// matching second-level router.
		/// </summary>
		private Router startRouter;
		/// <summary>
		/// Cone counterpart of cylinderRouter: five entries, first value cast to the keyed figure
		/// and second value cast to a cone.
		/// </summary>
		private Router coneRouter;
		/// <summary>
		/// Toroid counterpart of cylinderRouter: five entries, first value cast to the keyed figure
		/// and second value cast to a toroid.
		/// </summary>
		private Router toroidRouter;

		/// <summary>
		/// All six routers are created before any initializer runs, because initializeStartRouter
		/// wraps the five second-level router objects. Filling those routers afterwards still
		/// works, since each ArgumentRouteConnector keeps a reference to the same Router instance
		/// that the later initializers populate.
		/// </summary>
		public HelpPointXYZ() {
			point1 = null;
			point2 = null;
			planeRouter = new Router();
			cylinderRouter = new Router();
			sphereRouter = new Router();
			startRouter = new Router();
			coneRouter = new Router();
			toroidRouter = new Router();
			this.initializeStartRouter();
			// Each connector registered from here on captures this instance, which lets it reach
			// the private overloads and write the point fields of this object.
			this.initializePlaneRouter();
			this.initializeCylinderRouter();
			this.initializeSphereRouter();
			this.initializeConeRouter();
			this.initializeToroidRouter();
		}

		/// <summary>
		/// Runs the routers on the two figures and writes the resulting pair into element 0 of each
		/// output array, so both arrays need a length of at least 1. If no routine runs, null is
		/// written instead.
		/// </summary>
		public virtual void calculateHelpPoint(com.renvonix.constraint.IReferenceFigureXYZ figure1, com.renvonix.constraint.IReferenceFigureXYZ figure2, com.renvonix.geometry.PointXYZ[] helper1, com.renvonix.geometry.PointXYZ[] helper2) {
			// Clearing first means a dispatch that runs no connector leaves null in the outputs,
			// not the pair from an earlier call.
			point1 = null;
			point2 = null;
			// The pair is produced as a side effect. Whichever connector runs ends in a
			// calculateHelpPoints overload that assigns point1 and point2 on this instance, and
			// nothing is returned through the router.
			startRouter.execute(figure1, figure2);
			// Only slot 0 of each array is written. A null or empty array throws here, after the
			// computation has already run.
			helper1[0] = point1;
			helper2[0] = point2;
		}

		/// <summary>
		/// Plane-first order matches the working overload, so no swap is requested.
		/// </summary>
		private void calculateHelpPoints(com.renvonix.geometry.PlaneXYZ plane, com.renvonix.geometry.CylinderXYZ cylinder) {
			this.calculateHelpPoints(plane, cylinder, false);
		}

		/// <summary>
		/// The cylinder's axis is projected onto the plane, and that projected origin becomes
		/// point1. The cylinder is intersected with a ray built from the projected origin and the
		/// cylinder's axis origin. chooseOptimalPoint then picks point2 relative to ray.start, with
		/// the axis origin as the fallback.
		/// </summary>
		private void calculateHelpPoints(com.renvonix.geometry.PlaneXYZ plane, com.renvonix.geometry.CylinderXYZ cylinder, Boolean orderInverted) {
			com.renvonix.geometry.AxisXYZ projectedAxis = plane.getProjectedAxis(cylinder.axis);
			com.renvonix.geometry.RayXYZ ray = new com.renvonix.geometry.RayXYZ(projectedAxis.origin, cylinder.axis.origin);
			com.renvonix.geometry.PointHolderXYZ pointHolder1 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			com.renvonix.geometry.PointHolderXYZ pointHolder2 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			// Holders and single-element flag arrays act as output slots for getRayIntersectXYZ.
			// Its return value is the hit count that decides which holders are read afterwards.
			Boolean[] positive1 = new Boolean[1];
			Boolean[] positive2 = new Boolean[1];
			Int32 nCount = cylinder.getRayIntersectXYZ(ray, pointHolder1, positive1, pointHolder2, positive2);
			// Count 1 takes the first holder, and count 2 takes whichever hit is nearer ray.start.
			// Count 0, or any other value, keeps cylinder.axis.origin.
			point2 = this.chooseOptimalPoint(ray, nCount, pointHolder1, positive1, pointHolder2, positive2, cylinder.axis.origin);
			point1 = projectedAxis.origin;
			// Used when a cylinder-first wrapper called this, so that point1 again belongs to that
			// wrapper's first parameter.
			if (orderInverted) this.flipPoints();
		}

		private void calculateHelpPoints(com.renvonix.geometry.PlaneXYZ plane, com.renvonix.geometry.SphereXYZ sphere) {
			this.calculateHelpPoints(plane, sphere, false);
		}

		/// <summary>
		/// No projection is made here. point1 is the plane's own origin, and the ray is built from
		/// that origin and the sphere center, so the sphere hit is chosen relative to the plane
		/// origin itself.
		/// </summary>
		private void calculateHelpPoints(com.renvonix.geometry.PlaneXYZ plane, com.renvonix.geometry.SphereXYZ sphere, Boolean orderInverted) {
			com.renvonix.geometry.RayXYZ ray = new com.renvonix.geometry.RayXYZ(plane.origin, sphere.center);
			com.renvonix.geometry.PointHolderXYZ pointHolder1 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			com.renvonix.geometry.PointHolderXYZ pointHolder2 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			Boolean[] positive1 = new Boolean[1];
			Boolean[] positive2 = new Boolean[1];
			Int32 nCount = sphere.getRayIntersectXYZ(ray, pointHolder1, positive1, pointHolder2, positive2);
			// When the count is neither 1 nor 2, the sphere center stands in for point2.
			point2 = this.chooseOptimalPoint(ray, nCount, pointHolder1, positive1, pointHolder2, positive2, sphere.center);
			point1 = plane.origin;
			if (orderInverted) this.flipPoints();
		}

		private void calculateHelpPoints(com.renvonix.geometry.CylinderXYZ cylinder, com.renvonix.geometry.SphereXYZ sphere) {
			this.calculateHelpPoints(cylinder, sphere, false);
		}

		/// <summary>
		/// Both figures are intersected with the same ray, built from the cylinder's axis origin
		/// and the sphere's center. findClosestPair then compares the hit sets, up to two points
		/// each, and keeps the pair with the smallest separation. If either count is 0, the axis
		/// origin and the center are used instead.
		/// </summary>
		private void calculateHelpPoints(com.renvonix.geometry.CylinderXYZ cylinder, com.renvonix.geometry.SphereXYZ sphere, Boolean orderInverted) {
			com.renvonix.geometry.RayXYZ ray = new com.renvonix.geometry.RayXYZ(cylinder.axis.origin, sphere.center);
			com.renvonix.geometry.PointHolderXYZ pointHolder11 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			com.renvonix.geometry.PointHolderXYZ pointHolder12 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			com.renvonix.geometry.PointHolderXYZ pointHolder21 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			com.renvonix.geometry.PointHolderXYZ pointHolder22 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			Boolean[] positive11 = new Boolean[1];
			Boolean[] positive12 = new Boolean[1];
			Boolean[] positive21 = new Boolean[1];
			Boolean[] positive22 = new Boolean[1];
			Int32 nCount1 = cylinder.getRayIntersectXYZ(ray, pointHolder11, positive11, pointHolder12, positive12);
			Int32 nCount2 = sphere.getRayIntersectXYZ(ray, pointHolder21, positive21, pointHolder22, positive22);
			com.renvonix.geometry.PointHolderXYZ result1 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			com.renvonix.geometry.PointHolderXYZ result2 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			this.findClosestPair(pointHolder11, pointHolder12, nCount1, pointHolder21, pointHolder22, nCount2, cylinder.axis.origin, sphere.center, result1, result2);
			point1 = result1.getPoint();
			point2 = result2.getPoint();
			if (orderInverted) this.flipPoints();
		}

		/// <summary>
		/// Uses the same scheme as the cylinder–sphere case, with one ray built from the two axis
		/// origins and shared by both intersections. The parameters have the same type, so no swap
		/// exists: point1 comes from cylinder1 and point2 from cylinder2.
		/// </summary>
		private void calculateHelpPoints(com.renvonix.geometry.CylinderXYZ cylinder1, com.renvonix.geometry.CylinderXYZ cylinder2) {
			com.renvonix.geometry.RayXYZ ray = new com.renvonix.geometry.RayXYZ(cylinder1.axis.origin, cylinder2.axis.origin);
			com.renvonix.geometry.PointHolderXYZ pointHolder11 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			com.renvonix.geometry.PointHolderXYZ pointHolder12 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			com.renvonix.geometry.PointHolderXYZ pointHolder21 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			com.renvonix.geometry.PointHolderXYZ pointHolder22 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			Boolean[] positive1 = new Boolean[1];
			Boolean[] positive2 = new Boolean[1];
			Int32 nCount1 = cylinder1.getRayIntersectXYZ(ray, pointHolder11, positive1, pointHolder12, positive2);
			Int32 nCount2 = cylinder2.getRayIntersectXYZ(ray, pointHolder21, positive1, pointHolder22, positive2);
			com.renvonix.geometry.PointHolderXYZ result1 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			com.renvonix.geometry.PointHolderXYZ result2 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			this.findClosestPair(pointHolder11, pointHolder12, nCount1, pointHolder21, pointHolder22, nCount2, cylinder1.axis.origin, cylinder2.axis.origin, result1, result2);
			point1 = result1.getPoint();
			point2 = result2.getPoint();
		}

		/// <summary>
		/// Both spheres are intersected with one ray built from the two centers, and the closest
		/// hit pair is kept. If either sphere reports no hit, the two centers themselves are
		/// returned.
		/// </summary>
		private void calculateHelpPoints(com.renvonix.geometry.SphereXYZ sphere1, com.renvonix.geometry.SphereXYZ sphere2) {
			com.renvonix.geometry.RayXYZ ray = new com.renvonix.geometry.RayXYZ(sphere1.center, sphere2.center);
			com.renvonix.geometry.PointHolderXYZ pointHolder11 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			com.renvonix.geometry.PointHolderXYZ pointHolder12 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			com.renvonix.geometry.PointHolderXYZ pointHolder21 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			com.renvonix.geometry.PointHolderXYZ pointHolder22 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			Boolean[] positive1 = new Boolean[1];
			Boolean[] positive21 = new Boolean[1];
			Boolean[] positive22 = new Boolean[1];
			Int32 nCount1 = sphere1.getRayIntersectXYZ(ray, pointHolder11, positive1, pointHolder12, positive21);
			Int32 nCount2 = sphere2.getRayIntersectXYZ(ray, pointHolder21, positive21, pointHolder22, positive22);
			com.renvonix.geometry.PointHolderXYZ result1 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			com.renvonix.geometry.PointHolderXYZ result2 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			this.findClosestPair(pointHolder11, pointHolder12, nCount1, pointHolder21, pointHolder22, nCount2, sphere1.center, sphere2.center, result1, result2);
			point1 = result1.getPoint();
			point2 = result2.getPoint();
		}

		/// <summary>
		/// Sphere-first order delegates to the plane-first routine and asks for a swap. point1 ends
		/// on the sphere side, and point2 is the plane origin.
		/// </summary>
		private void calculateHelpPoints(com.renvonix.geometry.SphereXYZ sphere, com.renvonix.geometry.PlaneXYZ plane) {
			this.calculateHelpPoints(plane, sphere, true);
		}

		/// <summary>
		/// After the swap, point1 is the cylinder hit (or the axis origin) and point2 is the
		/// plane's projected origin.
		/// </summary>
		private void calculateHelpPoints(com.renvonix.geometry.CylinderXYZ cylinder, com.renvonix.geometry.PlaneXYZ plane) {
			this.calculateHelpPoints(plane, cylinder, true);
		}

		/// <summary>
		/// After the swap, point1 comes from the sphere and point2 from the cylinder.
		/// </summary>
		private void calculateHelpPoints(com.renvonix.geometry.SphereXYZ sphere, com.renvonix.geometry.CylinderXYZ cylinder) {
			this.calculateHelpPoints(cylinder, sphere, true);
		}

		/// <summary>
		/// The cone routine is written cone-first, so here the plane-first order is the swapped
		/// one, unlike the cylinder and sphere plane cases.
		/// </summary>
		private void calculateHelpPoints(com.renvonix.geometry.PlaneXYZ plane, com.renvonix.geometry.ConeXYZ cone) {
			this.calculateHelpPoints(cone, plane, true);
		}

		private void calculateHelpPoints(com.renvonix.geometry.ConeXYZ cone, com.renvonix.geometry.PlaneXYZ plane) {
			this.calculateHelpPoints(cone, plane, false);
		}

		/// <summary>
		/// Mirrors the plane–cylinder case with the roles reversed. The cone hit chosen on a ray
		/// built from the projected axis origin and the cone's axis origin becomes point1, and the
		/// projected origin becomes point2. A count other than 1 or 2 leaves point1 at the cone's
		/// axis origin.
		/// </summary>
		private void calculateHelpPoints(com.renvonix.geometry.ConeXYZ cone, com.renvonix.geometry.PlaneXYZ plane, Boolean orderInverted) {
			com.renvonix.geometry.AxisXYZ axisXYZ = plane.getProjectedAxis(cone.getAxis());
			com.renvonix.geometry.RayXYZ ray = new com.renvonix.geometry.RayXYZ(axisXYZ.origin, cone.getAxis().origin);
			com.renvonix.geometry.PointHolderXYZ pointHolder1 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			com.renvonix.geometry.PointHolderXYZ pointHolder2 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			Boolean[] positive1 = new Boolean[1];
			Boolean[] positive2 = new Boolean[1];
			Int32 nCount = cone.getRayIntersectXYZ(ray, pointHolder1, positive1, pointHolder2, positive2);
			point1 = this.chooseOptimalPoint(ray, nCount, pointHolder1, positive1, pointHolder2, positive2, cone.getAxis().origin);
			point2 = axisXYZ.origin;
			if (orderInverted) this.flipPoints();
		}

		private void calculateHelpPoints(com.renvonix.geometry.ConeXYZ cone, com.renvonix.geometry.CylinderXYZ cylinder) {
			this.calculateHelpPoints(cone, cylinder, false);
		}

		private void calculateHelpPoints(com.renvonix.geometry.CylinderXYZ cylinder, com.renvonix.geometry.ConeXYZ cone) {
			this.calculateHelpPoints(cone, cylinder, true);
		}

		/// <summary>
		/// Each figure gets its own ray. The cone is intersected along a ray built from the
		/// cylinder's axis origin and the cone's axis origin, and the cylinder along one built from
		/// the same two points in the other order.
		/// </summary>
		private void calculateHelpPoints(com.renvonix.geometry.ConeXYZ cone, com.renvonix.geometry.CylinderXYZ cylinder, Boolean orderInverted) {
			com.renvonix.geometry.RayXYZ ray = new com.renvonix.geometry.RayXYZ(cylinder.axis.origin, cone.getAxis().origin);
			// A null vector means the two origins coincide. For example, both at (0,0,0) make the
			// ray start at (0,0,0) and run along the negated cone major axis vector.
			if (ray.getVector().isNullVector()) ray = new com.renvonix.geometry.RayXYZ(cylinder.axis.origin, cone.getMajorAxisVector().negate());
			com.renvonix.geometry.PointHolderXYZ pointHolder11 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			com.renvonix.geometry.PointHolderXYZ pointHolder12 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			Boolean[] positive11 = new Boolean[1];
			Boolean[] positive12 = new Boolean[1];
			Int32 nCount1 = cone.getRayIntersectXYZ(ray, pointHolder11, positive11, pointHolder12, positive12);
			com.renvonix.geometry.PointHolderXYZ pointHolder21 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			com.renvonix.geometry.PointHolderXYZ pointHolder22 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			Boolean[] positive21 = new Boolean[1];
			Boolean[] positive22 = new Boolean[1];
			com.renvonix.geometry.RayXYZ ray2 = new com.renvonix.geometry.RayXYZ(cone.getAxis().origin, cylinder.axis.origin);
			// The second ray falls back to the cone's major axis vector without negation, so the
			// two fallback rays point opposite ways.
			if (ray2.getVector().isNullVector()) ray2 = new com.renvonix.geometry.RayXYZ(cone.getAxis().origin, cone.getMajorAxisVector());
			Int32 nCount2 = cylinder.getRayIntersectXYZ(ray2, pointHolder21, positive21, pointHolder22, positive22);
			com.renvonix.geometry.PointHolderXYZ result1 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			com.renvonix.geometry.PointHolderXYZ result2 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			// Cone hits fill the first pair of holders and cylinder hits the second, so result1
			// belongs to the cone and result2 to the cylinder before any swap.
			this.findClosestPair(pointHolder11, pointHolder12, nCount1, pointHolder21, pointHolder22, nCount2, cone.getAxis().origin, cylinder.axis.origin, result1, result2);
			point1 = result1.getPoint();
			point2 = result2.getPoint();
			if (orderInverted) this.flipPoints();
		}

		private void calculateHelpPoints(com.renvonix.geometry.ConeXYZ cone, com.renvonix.geometry.SphereXYZ sphere) {
			this.calculateHelpPoints(cone, sphere, false);
		}

		private void calculateHelpPoints(com.renvonix.geometry.SphereXYZ sphere, com.renvonix.geometry.ConeXYZ cone) {
			this.calculateHelpPoints(cone, sphere, true);
		}

		/// <summary>
		/// Uses the same two-ray scheme as the cone–cylinder case, with the sphere center in place
		/// of the cylinder's axis origin. The negated and plain major-axis fallbacks apply when the
		/// center and the cone origin coincide.
		/// </summary>
		private void calculateHelpPoints(com.renvonix.geometry.ConeXYZ cone, com.renvonix.geometry.SphereXYZ sphere, Boolean orderInverted) {
			com.renvonix.geometry.RayXYZ ray = new com.renvonix.geometry.RayXYZ(sphere.center, cone.getAxis().origin);
			if (ray.getVector().isNullVector()) ray = new com.renvonix.geometry.RayXYZ(sphere.center, cone.getMajorAxisVector().negate());
			com.renvonix.geometry.PointHolderXYZ pointHolder11 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			com.renvonix.geometry.PointHolderXYZ pointHolder12 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			Boolean[] positive11 = new Boolean[1];
			Boolean[] positive12 = new Boolean[1];
			Int32 nCount1 = cone.getRayIntersectXYZ(ray, pointHolder11, positive11, pointHolder12, positive12);
			com.renvonix.geometry.PointHolderXYZ pointHolder21 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			com.renvonix.geometry.PointHolderXYZ pointHolder22 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			Boolean[] positive21 = new Boolean[1];
			Boolean[] positive22 = new Boolean[1];
			com.renvonix.geometry.RayXYZ ray2 = new com.renvonix.geometry.RayXYZ(cone.getAxis().origin, sphere.center);
			if (ray2.getVector().isNullVector()) ray2 = new com.renvonix.geometry.RayXYZ(cone.getAxis().origin, cone.getMajorAxisVector());
			Int32 nCount2 = sphere.getRayIntersectXYZ(ray2, pointHolder21, positive21, pointHolder22, positive22);
			com.renvonix.geometry.PointHolderXYZ result1 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			com.renvonix.geometry.PointHolderXYZ result2 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			this.findClosestPair(pointHolder11, pointHolder12, nCount1, pointHolder21, pointHolder22, nCount2, cone.getAxis().origin, sphere.center, result1, result2);
			point1 = result1.getPoint();
			point2 = result2.getPoint();
			if (orderInverted) this.flipPoints();
		}

		/// <summary>
		/// Each cone is intersected along a ray built from the other cone's axis origin and its
		/// own. For coincident origins, the first ray falls back to cone2's major axis vector and
		/// the second to cone1's, neither negated. point1 comes from cone1 and point2 from cone2.
		/// </summary>
		private void calculateHelpPoints(com.renvonix.geometry.ConeXYZ cone1, com.renvonix.geometry.ConeXYZ cone2) {
			com.renvonix.geometry.RayXYZ ray = new com.renvonix.geometry.RayXYZ(cone2.getAxis().origin, cone1.getAxis().origin);
			if (ray.getVector().isNullVector()) ray = new com.renvonix.geometry.RayXYZ(cone2.getAxis().origin, cone2.getMajorAxisVector());
			com.renvonix.geometry.PointHolderXYZ pointHolder11 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			com.renvonix.geometry.PointHolderXYZ pointHolder12 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			Boolean[] positive11 = new Boolean[1];
			Boolean[] positive12 = new Boolean[1];
			Int32 nCount1 = cone1.getRayIntersectXYZ(ray, pointHolder11, positive11, pointHolder12, positive12);
			com.renvonix.geometry.PointHolderXYZ pointHolder21 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			com.renvonix.geometry.PointHolderXYZ pointHolder22 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			Boolean[] positive21 = new Boolean[1];
			Boolean[] positive22 = new Boolean[1];
			com.renvonix.geometry.RayXYZ ray2 = new com.renvonix.geometry.RayXYZ(cone1.getAxis().origin, cone2.getAxis().origin);
			if (ray2.getVector().isNullVector()) ray2 = new com.renvonix.geometry.RayXYZ(cone1.getAxis().origin, cone1.getMajorAxisVector());
			Int32 nCount2 = cone2.getRayIntersectXYZ(ray2, pointHolder21, positive21, pointHolder22, positive22);
			com.renvonix.geometry.PointHolderXYZ result1 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			com.renvonix.geometry.PointHolderXYZ result2 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			this.findClosestPair(pointHolder11, pointHolder12, nCount1, pointHolder21, pointHolder22, nCount2, cone1.getAxis().origin, cone2.getAxis().origin, result1, result2);
			point1 = result1.getPoint();
			point2 = result2.getPoint();
		}

		private void calculateHelpPoints(com.renvonix.geometry.ToroidXYZ toroid, com.renvonix.geometry.PlaneXYZ plane) {
			this.calculateHelpPoints(toroid, plane, false);
		}

		private void calculateHelpPoints(com.renvonix.geometry.PlaneXYZ plane, com.renvonix.geometry.ToroidXYZ toroid) {
			this.calculateHelpPoints(toroid, plane, true);
		}

		/// <summary>
		/// The toroid's axis, formed from its center and normal, is projected onto the plane, and
		/// the projected origin becomes point2. The toroid is intersected along a ray built from
		/// that projected origin and the toroid center. chooseOptimalPoint picks point1 from the
		/// hits, falling back to the center.
		/// </summary>
		private void calculateHelpPoints(com.renvonix.geometry.ToroidXYZ toroid, com.renvonix.geometry.PlaneXYZ plane, Boolean orderInverted) {
			com.renvonix.geometry.AxisXYZ axisXYZ = plane.getProjectedAxis(new com.renvonix.geometry.AxisXYZ(toroid.getCenter(), toroid.getNormal()));
			com.renvonix.geometry.RayXYZ ray = new com.renvonix.geometry.RayXYZ(axisXYZ.origin, toroid.getCenter());
			// A null vector means the projected origin and the toroid center are the same point.
			// The ray then runs from the center along the U vector of a plane built from the
			// toroid's center and normal.
			if (ray.getVector().isNullVector()) {
				com.renvonix.geometry.PlaneXYZ planeXYZ = new com.renvonix.geometry.PlaneXYZ(toroid.getCenter(), toroid.getNormal());
				ray = new com.renvonix.geometry.RayXYZ(toroid.getCenter(), planeXYZ.getUvector());
			}
			com.renvonix.geometry.PointHolderXYZ pointHolder1 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			com.renvonix.geometry.PointHolderXYZ pointHolder2 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			Boolean[] positive1 = new Boolean[1];
			Boolean[] positive2 = new Boolean[1];
			Int32 nCount = toroid.getRayIntersectXYZ(ray, pointHolder1, positive1, pointHolder2, positive2);
			point1 = this.chooseOptimalPoint(ray, nCount, pointHolder1, positive1, pointHolder2, positive2, toroid.getCenter());
			point2 = axisXYZ.origin;
			if (orderInverted) this.flipPoints();
		}

		private void calculateHelpPoints(com.renvonix.geometry.ToroidXYZ toroid, com.renvonix.geometry.CylinderXYZ cylinder) {
			this.calculateHelpPoints(toroid, cylinder, false);
		}

		private void calculateHelpPoints(com.renvonix.geometry.CylinderXYZ cylinder, com.renvonix.geometry.ToroidXYZ toroid) {
			this.calculateHelpPoints(toroid, cylinder, true);
		}

		/// <summary>
		/// The toroid is intersected along a ray built from the cylinder's axis origin and the
		/// toroid center, and the cylinder along the reverse. The two fallbacks differ: the first
		/// uses the U vector of a plane built from the cylinder's axis origin and direction, and
		/// the second the U vector of the toroid's center-and-normal plane.
		/// </summary>
		private void calculateHelpPoints(com.renvonix.geometry.ToroidXYZ toroid, com.renvonix.geometry.CylinderXYZ cylinder, Boolean orderInverted) {
			com.renvonix.geometry.RayXYZ ray = new com.renvonix.geometry.RayXYZ(cylinder.axis.origin, toroid.getCenter());
			if (ray.getVector().isNullVector()) {
				com.renvonix.geometry.PlaneXYZ planeXYZ = new com.renvonix.geometry.PlaneXYZ(cylinder.axis.origin, cylinder.axis.direction);
				ray = new com.renvonix.geometry.RayXYZ(cylinder.axis.origin, planeXYZ.getUvector());
			}
			com.renvonix.geometry.PointHolderXYZ pointHolder11 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			com.renvonix.geometry.PointHolderXYZ pointHolder12 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			Boolean[] positive11 = new Boolean[1];
			Boolean[] positive12 = new Boolean[1];
			Int32 nCount1 = toroid.getRayIntersectXYZ(ray, pointHolder11, positive11, pointHolder12, positive12);
			com.renvonix.geometry.PointHolderXYZ pointHolder21 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			com.renvonix.geometry.PointHolderXYZ pointHolder22 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			Boolean[] positive21 = new Boolean[1];
			Boolean[] positive22 = new Boolean[1];
			com.renvonix.geometry.RayXYZ ray2 = new com.renvonix.geometry.RayXYZ(toroid.getCenter(), cylinder.axis.origin);
			if (ray2.getVector().isNullVector()) {
				com.renvonix.geometry.PlaneXYZ planeXYZ = new com.renvonix.geometry.PlaneXYZ(toroid.getCenter(), toroid.getNormal());
				ray2 = new com.renvonix.geometry.RayXYZ(toroid.getCenter(), planeXYZ.getUvector());
			}
			Int32 nCount2 = cylinder.getRayIntersectXYZ(ray2, pointHolder21, positive21, pointHolder22, positive22);
			com.renvonix.geometry.PointHolderXYZ result1 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			com.renvonix.geometry.PointHolderXYZ result2 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			this.findClosestPair(pointHolder11, pointHolder12, nCount1, pointHolder21, pointHolder22, nCount2, toroid.getCenter(), cylinder.axis.origin, result1, result2);
			point1 = result1.getPoint();
			point2 = result2.getPoint();
			if (orderInverted) this.flipPoints();
		}

		private void calculateHelpPoints(com.renvonix.geometry.ToroidXYZ toroid, com.renvonix.geometry.ConeXYZ cone) {
			this.calculateHelpPoints(toroid, cone, false);
		}

		private void calculateHelpPoints(com.renvonix.geometry.ConeXYZ cone, com.renvonix.geometry.ToroidXYZ toroid) {
			this.calculateHelpPoints(toroid, cone, true);
		}

		/// <summary>
		/// The toroid is intersected along a ray built from the cone's axis origin and the toroid
		/// center, and the cone along the reverse. Coincident points switch to the cone's major
		/// axis vector: unchanged for the first ray and negated for the second.
		/// </summary>
		private void calculateHelpPoints(com.renvonix.geometry.ToroidXYZ toroid, com.renvonix.geometry.ConeXYZ cone, Boolean orderInverted) {
			com.renvonix.geometry.RayXYZ ray = new com.renvonix.geometry.RayXYZ(cone.getAxis().origin, toroid.getCenter());
			if (ray.getVector().isNullVector()) ray = new com.renvonix.geometry.RayXYZ(cone.getAxis().origin, cone.getMajorAxisVector());
			com.renvonix.geometry.PointHolderXYZ pointHolder11 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			com.renvonix.geometry.PointHolderXYZ pointHolder12 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			Boolean[] positive11 = new Boolean[1];
			Boolean[] positive12 = new Boolean[1];
			Int32 nCount1 = toroid.getRayIntersectXYZ(ray, pointHolder11, positive11, pointHolder12, positive12);
			com.renvonix.geometry.RayXYZ ray2 = new com.renvonix.geometry.RayXYZ(toroid.getCenter(), cone.getAxis().origin);
			if (ray2.getVector().isNullVector()) ray2 = new com.renvonix.geometry.RayXYZ(toroid.getCenter(), cone.getMajorAxisVector().negate());
			com.renvonix.geometry.PointHolderXYZ pointHolder21 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			com.renvonix.geometry.PointHolderXYZ pointHolder22 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			Boolean[] positive21 = new Boolean[1];
			Boolean[] positive22 = new Boolean[1];
			Int32 nCount2 = cone.getRayIntersectXYZ(ray2, pointHolder21, positive21, pointHolder22, positive22);
			com.renvonix.geometry.PointHolderXYZ result1 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			com.renvonix.geometry.PointHolderXYZ result2 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			this.findClosestPair(pointHolder11, pointHolder12, nCount1, pointHolder21, pointHolder22, nCount2, toroid.getCenter(), cone.getAxis().origin, result1, result2);
			point1 = result1.getPoint();
			point2 = result2.getPoint();
			if (orderInverted) this.flipPoints();
		}

		private void calculateHelpPoints(com.renvonix.geometry.ToroidXYZ toroid, com.renvonix.geometry.SphereXYZ sphere) {
			this.calculateHelpPoints(toroid, sphere, false);
		}

		private void calculateHelpPoints(com.renvonix.geometry.SphereXYZ sphere, com.renvonix.geometry.ToroidXYZ toroid) {
			this.calculateHelpPoints(toroid, sphere, true);
		}

		/// <summary>
		/// Uses the same two-ray scheme with a sphere. The first fallback plane is built from the
		/// sphere center and the toroid normal, the second from the toroid's own center and normal,
		/// and each ray takes its plane's U vector.
		/// </summary>
		private void calculateHelpPoints(com.renvonix.geometry.ToroidXYZ toroid, com.renvonix.geometry.SphereXYZ sphere, Boolean orderInverted) {
			com.renvonix.geometry.RayXYZ ray = new com.renvonix.geometry.RayXYZ(sphere.center, toroid.getCenter());
			if (ray.getVector().isNullVector()) {
				com.renvonix.geometry.PlaneXYZ planeXYZ = new com.renvonix.geometry.PlaneXYZ(sphere.center, toroid.getNormal());
				ray = new com.renvonix.geometry.RayXYZ(sphere.center, planeXYZ.getUvector());
			}
			com.renvonix.geometry.PointHolderXYZ pointHolder11 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			com.renvonix.geometry.PointHolderXYZ pointHolder12 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			Boolean[] positive11 = new Boolean[1];
			Boolean[] positive12 = new Boolean[1];
			Int32 nCount1 = toroid.getRayIntersectXYZ(ray, pointHolder11, positive11, pointHolder12, positive12);
			com.renvonix.geometry.PointHolderXYZ pointHolder21 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			com.renvonix.geometry.PointHolderXYZ pointHolder22 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			Boolean[] positive21 = new Boolean[1];
			Boolean[] positive22 = new Boolean[1];
			com.renvonix.geometry.RayXYZ ray2 = new com.renvonix.geometry.RayXYZ(toroid.getCenter(), sphere.center);
			if (ray2.getVector().isNullVector()) {
				com.renvonix.geometry.PlaneXYZ planeXYZ = new com.renvonix.geometry.PlaneXYZ(toroid.getCenter(), toroid.getNormal());
				ray2 = new com.renvonix.geometry.RayXYZ(toroid.getCenter(), planeXYZ.getUvector());
			}
			Int32 nCount2 = sphere.getRayIntersectXYZ(ray2, pointHolder21, positive21, pointHolder22, positive22);
			com.renvonix.geometry.PointHolderXYZ result1 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			com.renvonix.geometry.PointHolderXYZ result2 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			this.findClosestPair(pointHolder11, pointHolder12, nCount1, pointHolder21, pointHolder22, nCount2, toroid.getCenter(), sphere.center, result1, result2);
			point1 = result1.getPoint();
			point2 = result2.getPoint();
			if (orderInverted) this.flipPoints();
		}

		/// <summary>
		/// Pairing works like the other two-ray cases: toroid1 is hit along a ray built from
		/// toroid2's center, and toroid2 along one built from toroid1's center. Each fallback uses
		/// the U vector of the plane of the toroid the ray starts from. After pairing, each chosen
		/// point may be shifted by a major radius.
		/// </summary>
		private void calculateHelpPoints(com.renvonix.geometry.ToroidXYZ toroid1, com.renvonix.geometry.ToroidXYZ toroid2) {
			com.renvonix.geometry.RayXYZ ray = new com.renvonix.geometry.RayXYZ(toroid2.getCenter(), toroid1.getCenter());
			if (ray.getVector().isNullVector()) {
				com.renvonix.geometry.PlaneXYZ planeXYZ = new com.renvonix.geometry.PlaneXYZ(toroid2.getCenter(), toroid2.getNormal());
				ray = new com.renvonix.geometry.RayXYZ(toroid2.getCenter(), planeXYZ.getUvector());
			}
			com.renvonix.geometry.PointHolderXYZ pointHolder11 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			com.renvonix.geometry.PointHolderXYZ pointHolder12 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			Boolean[] positive11 = new Boolean[1];
			Boolean[] positive12 = new Boolean[1];
			Int32 nCount1 = toroid1.getRayIntersectXYZ(ray, pointHolder11, positive11, pointHolder12, positive12);
			com.renvonix.geometry.PointHolderXYZ pointHolder21 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			com.renvonix.geometry.PointHolderXYZ pointHolder22 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			Boolean[] positive21 = new Boolean[1];
			Boolean[] positive22 = new Boolean[1];
			com.renvonix.geometry.RayXYZ ray2 = new com.renvonix.geometry.RayXYZ(toroid1.getCenter(), toroid2.getCenter());
			if (ray2.getVector().isNullVector()) {
				com.renvonix.geometry.PlaneXYZ planeXYZ = new com.renvonix.geometry.PlaneXYZ(toroid1.getCenter(), toroid1.getNormal());
				ray2 = new com.renvonix.geometry.RayXYZ(toroid1.getCenter(), planeXYZ.getUvector());
			}
			Int32 nCount2 = toroid2.getRayIntersectXYZ(ray2, pointHolder21, positive21, pointHolder22, positive22);
			com.renvonix.geometry.PointHolderXYZ result1 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			com.renvonix.geometry.PointHolderXYZ result2 = new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
			this.findClosestPair(pointHolder11, pointHolder12, nCount1, pointHolder21, pointHolder22, nCount2, toroid1.getCenter(), toroid2.getCenter(), result1, result2);
			point1 = result1.getPoint();
			point2 = result2.getPoint();
			// The adjustment below tests the unit direction from each center to its chosen point
			// against that toroid's unit normal.
			com.renvonix.geometry.VectorXYZ majorVector1 = new com.renvonix.geometry.VectorXYZ(toroid1.getCenter(), point1);
			com.renvonix.geometry.VectorXYZ toroid1NormalVector = toroid1.getNormal().normalize();
			majorVector1 = majorVector1.normalize();
			////
			//// Helper point is placed on the axis. We need to move it along the major
			//// radius.
			com.renvonix.geometry.VectorXYZ minorNormal = null;
			// Runs only when that direction equals the normal or its negation, as judged by
			// VectorXYZ.Equals. point1 is then moved by the major radius along the U vector of a
			// plane through point1 with that normal. Example: center (0,0,0), normal (0,0,1),
			// major radius 5 and point1 (0,0,2) give direction (0,0,1), which matches, so point1
			// becomes (5,0,2) if that U vector is (1,0,0).
			if (majorVector1.Equals(toroid1NormalVector) || majorVector1.negate().Equals(toroid1NormalVector)) {
				com.renvonix.geometry.PlaneXYZ minorPlane = new com.renvonix.geometry.PlaneXYZ(point1, toroid1NormalVector);
				minorNormal = minorPlane.getUvector().normalize().scale(toroid1.getMajorRadius());
				point1 = (point1.asVector().@add(minorNormal)).asPoint();
			}
			com.renvonix.geometry.VectorXYZ majorVector2 = new com.renvonix.geometry.VectorXYZ(toroid2.getCenter(), point2);
			com.renvonix.geometry.VectorXYZ toroid2NormalVector = toroid2.getNormal().normalize();
			majorVector2 = majorVector2.normalize();
			// Applies the same test to toroid2. When an offset was already built for toroid1, it
			// is reused, so point2 moves by toroid1's major radius along toroid1's U vector. A
			// fresh offset from toroid2's radius and plane is built only when point1 was not
			// moved.
			if (majorVector2.Equals(toroid2NormalVector) || majorVector2.negate().Equals(toroid2NormalVector)) {
				com.renvonix.geometry.PlaneXYZ minorPlane = new com.renvonix.geometry.PlaneXYZ(point2, toroid2NormalVector);
				if (minorNormal == null) minorNormal = minorPlane.getUvector().normalize().scale(toroid2.getMajorRadius());
				point2 = (point2.asVector().@add(minorNormal)).asPoint();;
			}
		}

		/// <summary>
		/// Picks one ray hit from at most two. Count 1 returns the first holder. Count 2 returns
		/// the hit nearer ray.start, with a tie going to pointB because of the strict comparison.
		/// Any other count, including 0 or a negative value, returns defaultPoint. Example:
		/// distances 3 and 7 give pointA, and 7 and 3 give pointB.
		/// </summary>
		private com.renvonix.geometry.PointXYZ chooseOptimalPoint(com.renvonix.geometry.RayXYZ ray, Int32 nCount, com.renvonix.geometry.PointHolderXYZ pointA, Boolean[] isPositiveA, com.renvonix.geometry.PointHolderXYZ pointB, Boolean[] isPositiveB, com.renvonix.geometry.PointXYZ defaultPoint) {
			com.renvonix.geometry.PointXYZ result = defaultPoint;
			if (nCount == 1) {
				result = pointA.getPoint();
			} else if (nCount == 2) {
				// compare distances from a start point of ray
				Double distanceFromPointAToStart = Math.Abs(ray.start.distance(pointA.getPoint()));
				Double distanceFromPointBToStart = Math.Abs(ray.start.distance(pointB.getPoint()));
				result = distanceFromPointAToStart < distanceFromPointBToStart?pointA.getPoint():pointB.getPoint();
			}
			return result;
		}

		/// <summary>
		/// Compares every pair made of one candidate from each figure and stores the
		/// shortest-distance pair in result1 and result2. If either count is 0, the defaults are
		/// stored instead. With a count of 1, the second holder of that figure is set to its first
		/// holder's point before the comparison, and the pair of the two first holders wins a tie
		/// with such a copy.
		/// </summary>
		private void findClosestPair(com.renvonix.geometry.PointHolderXYZ pointA, com.renvonix.geometry.PointHolderXYZ pointB, Int32 nCount1, com.renvonix.geometry.PointHolderXYZ pointC, com.renvonix.geometry.PointHolderXYZ pointD, Int32 nCount2, com.renvonix.geometry.PointXYZ default1, com.renvonix.geometry.PointXYZ default2, com.renvonix.geometry.PointHolderXYZ result1, com.renvonix.geometry.PointHolderXYZ result2) {
			// These locals have the same names as the point fields but shadow them, so this method
			// never changes the shared pair. Its answer leaves only through result1 and result2.
			com.renvonix.geometry.PointXYZ point1 = default1;
			com.renvonix.geometry.PointXYZ point2 = default2;
			// A count above 2 is treated like 2. A count of 0 or less on either side returns both
			// defaults, even if the other figure had hits.
			if (nCount1 > 0 && nCount2 > 0) {
				// Writing into pointB and pointD changes the caller's holders, so after this call
				// they no longer hold what getRayIntersectXYZ left in them.
				if (nCount1 == 1) pointB.setPoint(pointA.getPoint());
				if (nCount2 == 1) pointD.setPoint(pointC.getPoint());
				Double distanceAC = pointA.getPoint().distance(pointC.getPoint());
				Double distanceAD = pointA.getPoint().distance(pointD.getPoint());
				Double distanceBC = pointB.getPoint().distance(pointC.getPoint());
				Double distanceBD = pointB.getPoint().distance(pointD.getPoint());
				//
				// Choose the distance with the smallest length value.
				//
				if (distanceAC <= distanceAD && distanceAC <= distanceBC && distanceAC < distanceBD) {
					point1 = pointA.getPoint();
					point2 = pointC.getPoint();
				} else if (distanceAD < distanceAC && distanceAD < distanceBC && distanceAD < distanceBD) {
					point1 = pointA.getPoint();
					point2 = pointD.getPoint();
				} else if (distanceBC < distanceAD && distanceBC < distanceAC && distanceBC < distanceBD) {
					point1 = pointB.getPoint();
					point2 = pointC.getPoint();
				} else {
					point1 = pointB.getPoint();
					point2 = pointD.getPoint();
				}
			}
			// Both holders are written on every path, so callers read result1 and result2 without
			// checking the counts.
			result1.setPoint(point1);
			result2.setPoint(point2);
		}

		/// <summary>
		/// Swaps the shared pair in place. Overloads call it as their last step, so that point1
		/// matches the first parameter of the wrapper that asked for the swap.
		/// </summary>
		private void flipPoints() {
			com.renvonix.geometry.PointXYZ tempPoint = point1;
			point1 = point2;
			point2 = tempPoint;
		}

		private com.renvonix.geometry.PointXYZ getFirstHelpPoint() {
			return point1;
		}

		private com.renvonix.geometry.PointXYZ getSecondHelpPoint() {
			return point2;
		}

		/// <summary>
		/// Registers five entries, one per reference interface, each wrapping a second-level router
		/// in an ArgumentRouteConnector. java.lang.Class.FromType turns each interface type into
		/// the class value that registerConnector takes as its key.
		/// </summary>
		private void initializeStartRouter() {
			startRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferencePlaneXYZ)), new ArgumentRouteConnector(planeRouter));
			startRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferenceCylinderXYZ)), new ArgumentRouteConnector(cylinderRouter));
			startRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferenceSphereXYZ)), new ArgumentRouteConnector(sphereRouter));
			startRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferenceConeXYZ)), new ArgumentRouteConnector(coneRouter));
			startRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferenceToroidXYZ)), new ArgumentRouteConnector(toroidRouter));
		}

		/// <summary>
		/// Bridges the start router to one second-level router by holding a reference to that
		/// router, so entries registered there later are visible through this connector.
		/// </summary>
		private class ArgumentRouteConnector: IRouteConnector {
			private Router argumentRouter;

			public ArgumentRouteConnector(Router argumentRouter) {
				this.argumentRouter = argumentRouter;
			}

			/// <summary>
			/// Reverses the two values: the argument becomes the first value for the second-level
			/// router and the object becomes the second. The second-level connectors rely on this,
			/// because each one casts its second value to its own router's figure type, for example
			/// a plane for every planeRouter connector.
			/// </summary>
			public virtual void execute(Object @object, Object argument) {
				argumentRouter.execute(argument, @object);
			}
		}

		/// <summary>
		/// Registers four entries: cylinder, sphere, cone and toroid. Each connector receives the
		/// keyed figure first and the plane second, and it calls the overload with that parameter
		/// order.
		/// </summary>
		private void initializePlaneRouter() {
			planeRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferenceCylinderXYZ)), new CylinderPlaneConnector(this));
			planeRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferenceSphereXYZ)), new SpherePlaneConnector(this));
			planeRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferenceConeXYZ)), new ConePlaneConnector(this));
			planeRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferenceToroidXYZ)), new ToroidPlaneConnector(this));
		}

		/// <summary>
		/// Registers five entries, including cylinder itself. The cylinder–cylinder connector
		/// passes both values straight to the same-type overload.
		/// </summary>
		private void initializeCylinderRouter() {
			cylinderRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferencePlaneXYZ)), new PlaneCylinderConnector(this));
			cylinderRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferenceCylinderXYZ)), new CylinderCylinderConnector(this));
			cylinderRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferenceSphereXYZ)), new SphereCylinderConnector(this));
			cylinderRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferenceConeXYZ)), new ConeCylinderConnector(this));
			cylinderRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferenceToroidXYZ)), new ToroidCylinderConnector(this));
		}

		/// <summary>
		/// Registers five entries, with the sphere in the second position of each call; the
		/// sphere–sphere connector reaches the same-type overload without a swap.
		/// </summary>
		private void initializeSphereRouter() {
			sphereRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferencePlaneXYZ)), new PlaneSphereConnector(this));
			sphereRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferenceCylinderXYZ)), new CylinderSphereConnector(this));
			sphereRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferenceSphereXYZ)), new SphereSphereConnector(this));
			sphereRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferenceConeXYZ)), new ConeSphereConnector(this));
			sphereRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferenceToroidXYZ)), new ToroidSphereConnector(this));
		}

		/// <summary>
		/// Registers five entries, with the cone in the second position of each call; the order of
		/// registration here differs from the cylinder router but covers the same five interfaces.
		/// </summary>
		private void initializeConeRouter() {
			coneRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferencePlaneXYZ)), new PlaneConeConnector(this));
			coneRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferenceSphereXYZ)), new SphereConeConnector(this));
			coneRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferenceCylinderXYZ)), new CylinderConeConnector(this));
			coneRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferenceConeXYZ)), new ConeConeConnector(this));
			coneRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferenceToroidXYZ)), new ToroidConeConnector(this));
		}

		/// <summary>
		/// Registers five entries, with the toroid in the second position of each call; the
		/// toroid–toroid connector ends in the overload that also adjusts points by the major
		/// radius.
		/// </summary>
		private void initializeToroidRouter() {
			toroidRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferencePlaneXYZ)), new PlaneToroidConnector(this));
			toroidRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferenceSphereXYZ)), new SphereToroidConnector(this));
			toroidRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferenceCylinderXYZ)), new CylinderToroidConnector(this));
			toroidRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferenceConeXYZ)), new ConeToroidConnector(this));
			toroidRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferenceToroidXYZ)), new ToroidToroidConnector(this));
		}

		/// <summary>
		/// The explicit interface casts in this connector and the ones below raise
		/// InvalidCastException when a value does not implement the expected interface. This call
		/// lands in the cylinder-first wrapper, which swaps, so point1 is the cylinder point and
		/// point2 is the projected plane point.
		/// </summary>
		private class CylinderPlaneConnector: IRouteConnector {
			/// <summary>
			/// Gives the nested connector access to the private overloads and the point fields of
			/// the HelpPointXYZ that registered it.
			/// </summary>
			private HelpPointXYZ owner;

			public CylinderPlaneConnector(HelpPointXYZ owner) {
				this.owner = owner;
			}

			public virtual void execute(Object @object, Object plane) {
				owner.calculateHelpPoints(((com.renvonix.constraint.IReferenceCylinderXYZ) @object).getCylinder(), ((com.renvonix.constraint.IReferencePlaneXYZ) plane).getPlane());
			}
		}

		/// <summary>
		/// Reaches the sphere-first wrapper, which swaps, so point1 is the sphere hit or center and
		/// point2 is the plane origin.
		/// </summary>
		private class SpherePlaneConnector: IRouteConnector {
			private HelpPointXYZ owner;

			public SpherePlaneConnector(HelpPointXYZ owner) {
				this.owner = owner;
			}

			public virtual void execute(Object @object, Object plane) {
				owner.calculateHelpPoints(((com.renvonix.constraint.IReferenceSphereXYZ) @object).getSphere(), ((com.renvonix.constraint.IReferencePlaneXYZ) plane).getPlane());
			}
		}

		/// <summary>
		/// Reaches the cone-first wrapper with no swap, because the cone routine is written
		/// cone-first. point1 is the cone point and point2 is the projected plane point.
		/// </summary>
		private class ConePlaneConnector: IRouteConnector {
			private HelpPointXYZ owner;

			public ConePlaneConnector(HelpPointXYZ owner) {
				this.owner = owner;
			}

			public virtual void execute(Object @object, Object plane) {
				owner.calculateHelpPoints(((com.renvonix.constraint.IReferenceConeXYZ) @object).getCone(), ((com.renvonix.constraint.IReferencePlaneXYZ) plane).getPlane());
			}
		}

		/// <summary>
		/// Reaches the toroid-first wrapper with no swap. point1 is the toroid hit or center, and
		/// point2 is the projected plane point.
		/// </summary>
		private class ToroidPlaneConnector: IRouteConnector {
			private HelpPointXYZ owner;

			public ToroidPlaneConnector(HelpPointXYZ owner) {
				this.owner = owner;
			}

			public virtual void execute(Object @object, Object plane) {
				owner.calculateHelpPoints(((com.renvonix.constraint.IReferenceToroidXYZ) @object).getToroid(), ((com.renvonix.constraint.IReferencePlaneXYZ) plane).getPlane());
			}
		}

		/// <summary>
		/// Reaches the plane-first cylinder wrapper with no swap, so point1 is the projected plane
		/// point and point2 is the cylinder point.
		/// </summary>
		private class PlaneCylinderConnector: IRouteConnector {
			private HelpPointXYZ owner;

			public PlaneCylinderConnector(HelpPointXYZ owner) {
				this.owner = owner;
			}

			public virtual void execute(Object @object, Object assumedCylinder) {
				owner.calculateHelpPoints(((com.renvonix.constraint.IReferencePlaneXYZ) @object).getPlane(), ((com.renvonix.constraint.IReferenceCylinderXYZ) assumedCylinder).getCylinder());
			}
		}

		/// <summary>
		/// Calls the same-type cylinder overload directly. point1 comes from the first cast value
		/// and point2 from the second.
		/// </summary>
		private class CylinderCylinderConnector: IRouteConnector {
			private HelpPointXYZ owner;

			public CylinderCylinderConnector(HelpPointXYZ owner) {
				this.owner = owner;
			}

			public virtual void execute(Object @object, Object assumedCylinder) {
				owner.calculateHelpPoints(((com.renvonix.constraint.IReferenceCylinderXYZ) @object).getCylinder(), ((com.renvonix.constraint.IReferenceCylinderXYZ) assumedCylinder).getCylinder());
			}
		}

		/// <summary>
		/// Reaches the sphere-first wrapper, which delegates cylinder-first and swaps back, so
		/// point1 belongs to the sphere.
		/// </summary>
		private class SphereCylinderConnector: IRouteConnector {
			private HelpPointXYZ owner;

			public SphereCylinderConnector(HelpPointXYZ owner) {
				this.owner = owner;
			}

			public virtual void execute(Object @object, Object assumedCylinder) {
				owner.calculateHelpPoints(((com.renvonix.constraint.IReferenceSphereXYZ) @object).getSphere(), ((com.renvonix.constraint.IReferenceCylinderXYZ) assumedCylinder).getCylinder());
			}
		}

		/// <summary>
		/// Reaches the cone-first wrapper with no swap. The cone hits fill result1 and the cylinder
		/// hits fill result2.
		/// </summary>
		private class ConeCylinderConnector: IRouteConnector {
			private HelpPointXYZ owner;

			public ConeCylinderConnector(HelpPointXYZ owner) {
				this.owner = owner;
			}

			public virtual void execute(Object @object, Object assumedCylinder) {
				owner.calculateHelpPoints(((com.renvonix.constraint.IReferenceConeXYZ) @object).getCone(), ((com.renvonix.constraint.IReferenceCylinderXYZ) assumedCylinder).getCylinder());
			}
		}

		/// <summary>
		/// Reaches the toroid-first wrapper with no swap, so point1 belongs to the toroid and
		/// point2 to the cylinder.
		/// </summary>
		private class ToroidCylinderConnector: IRouteConnector {
			private HelpPointXYZ owner;

			public ToroidCylinderConnector(HelpPointXYZ owner) {
				this.owner = owner;
			}

			public virtual void execute(Object @object, Object assumedCylinder) {
				owner.calculateHelpPoints(((com.renvonix.constraint.IReferenceToroidXYZ) @object).getToroid(), ((com.renvonix.constraint.IReferenceCylinderXYZ) assumedCylinder).getCylinder());
			}
		}

		/// <summary>
		/// Reaches the plane-first sphere wrapper with no swap. point1 is the plane origin and
		/// point2 the sphere point.
		/// </summary>
		private class PlaneSphereConnector: IRouteConnector {
			private HelpPointXYZ owner;

			public PlaneSphereConnector(HelpPointXYZ owner) {
				this.owner = owner;
			}

			public virtual void execute(Object @object, Object assumedSphere) {
				owner.calculateHelpPoints(((com.renvonix.constraint.IReferencePlaneXYZ) @object).getPlane(), ((com.renvonix.constraint.IReferenceSphereXYZ) assumedSphere).getSphere());
			}
		}

		/// <summary>
		/// Reaches the cylinder-first wrapper with no swap, so point1 belongs to the cylinder and
		/// point2 to the sphere.
		/// </summary>
		private class CylinderSphereConnector: IRouteConnector {
			private HelpPointXYZ owner;

			public CylinderSphereConnector(HelpPointXYZ owner) {
				this.owner = owner;
			}

			public virtual void execute(Object @object, Object assumedSphere) {
				owner.calculateHelpPoints(((com.renvonix.constraint.IReferenceCylinderXYZ) @object).getCylinder(), ((com.renvonix.constraint.IReferenceSphereXYZ) assumedSphere).getSphere());
			}
		}

		/// <summary>
		/// Calls the same-type sphere overload directly. Its fallbacks are the two centers.
		/// </summary>
		private class SphereSphereConnector: IRouteConnector {
			private HelpPointXYZ owner;

			public SphereSphereConnector(HelpPointXYZ owner) {
				this.owner = owner;
			}

			public virtual void execute(Object @object, Object assumedSphere) {
				owner.calculateHelpPoints(((com.renvonix.constraint.IReferenceSphereXYZ) @object).getSphere(), ((com.renvonix.constraint.IReferenceSphereXYZ) assumedSphere).getSphere());
			}
		}

		/// <summary>
		/// Reaches the cone-first wrapper with no swap, so point1 belongs to the cone and point2 to
		/// the sphere.
		/// </summary>
		private class ConeSphereConnector: IRouteConnector {
			private HelpPointXYZ owner;

			public ConeSphereConnector(HelpPointXYZ owner) {
				this.owner = owner;
			}

			public virtual void execute(Object @object, Object assumedSphere) {
				owner.calculateHelpPoints(((com.renvonix.constraint.IReferenceConeXYZ) @object).getCone(), ((com.renvonix.constraint.IReferenceSphereXYZ) assumedSphere).getSphere());
			}
		}

		/// <summary>
		/// Reaches the toroid-first wrapper with no swap, so point1 belongs to the toroid and
		/// point2 to the sphere.
		/// </summary>
		private class ToroidSphereConnector: IRouteConnector {
			private HelpPointXYZ owner;

			public ToroidSphereConnector(HelpPointXYZ owner) {
				this.owner = owner;
			}

			public virtual void execute(Object @object, Object assumedSphere) {
				owner.calculateHelpPoints(((com.renvonix.constraint.IReferenceToroidXYZ) @object).getToroid(), ((com.renvonix.constraint.IReferenceSphereXYZ) assumedSphere).getSphere());
			}
		}

		/// <summary>
		/// Reaches the plane-first cone wrapper, which delegates cone-first and swaps, so point1 is
		/// the projected plane point.
		/// </summary>
		private class PlaneConeConnector: IRouteConnector {
			private HelpPointXYZ owner;

			public PlaneConeConnector(HelpPointXYZ owner) {
				this.owner = owner;
			}

			public virtual void execute(Object @object, Object assumedCone) {
				owner.calculateHelpPoints(((com.renvonix.constraint.IReferencePlaneXYZ) @object).getPlane(), ((com.renvonix.constraint.IReferenceConeXYZ) assumedCone).getCone());
			}
		}

		/// <summary>
		/// Reaches the sphere-first wrapper, which delegates cone-first and swaps, so point1
		/// belongs to the sphere.
		/// </summary>
		private class SphereConeConnector: IRouteConnector {
			private HelpPointXYZ owner;

			public SphereConeConnector(HelpPointXYZ owner) {
				this.owner = owner;
			}

			public virtual void execute(Object @object, Object assumedCone) {
				owner.calculateHelpPoints(((com.renvonix.constraint.IReferenceSphereXYZ) @object).getSphere(), ((com.renvonix.constraint.IReferenceConeXYZ) assumedCone).getCone());
			}
		}

		/// <summary>
		/// Reaches the cylinder-first wrapper, which delegates cone-first and swaps, so point1
		/// belongs to the cylinder.
		/// </summary>
		private class CylinderConeConnector: IRouteConnector {
			private HelpPointXYZ owner;

			public CylinderConeConnector(HelpPointXYZ owner) {
				this.owner = owner;
			}

			public virtual void execute(Object @object, Object assumedCone) {
				owner.calculateHelpPoints(((com.renvonix.constraint.IReferenceCylinderXYZ) @object).getCylinder(), ((com.renvonix.constraint.IReferenceConeXYZ) assumedCone).getCone());
			}
		}

		/// <summary>
		/// Calls the same-type cone overload directly. Its fallbacks are the two axis origins, or
		/// the major-axis rays when those origins coincide.
		/// </summary>
		private class ConeConeConnector: IRouteConnector {
			private HelpPointXYZ owner;

			public ConeConeConnector(HelpPointXYZ owner) {
				this.owner = owner;
			}

			public virtual void execute(Object @object, Object assumedCone) {
				owner.calculateHelpPoints(((com.renvonix.constraint.IReferenceConeXYZ) @object).getCone(), ((com.renvonix.constraint.IReferenceConeXYZ) assumedCone).getCone());
			}
		}

		/// <summary>
		/// Reaches the toroid-first wrapper with no swap, so point1 belongs to the toroid and
		/// point2 to the cone.
		/// </summary>
		private class ToroidConeConnector: IRouteConnector {
			private HelpPointXYZ owner;

			public ToroidConeConnector(HelpPointXYZ owner) {
				this.owner = owner;
			}

			public virtual void execute(Object @object, Object assumedCone) {
				owner.calculateHelpPoints(((com.renvonix.constraint.IReferenceToroidXYZ) @object).getToroid(), ((com.renvonix.constraint.IReferenceConeXYZ) assumedCone).getCone());
			}
		}

		/// <summary>
		/// Reaches the plane-first toroid wrapper, which delegates toroid-first and swaps, so
		/// point1 is the projected plane point.
		/// </summary>
		private class PlaneToroidConnector: IRouteConnector {
			private HelpPointXYZ owner;

			public PlaneToroidConnector(HelpPointXYZ owner) {
				this.owner = owner;
			}

			public virtual void execute(Object @object, Object assumedToroid) {
				owner.calculateHelpPoints(((com.renvonix.constraint.IReferencePlaneXYZ) @object).getPlane(), ((com.renvonix.constraint.IReferenceToroidXYZ) assumedToroid).getToroid());
			}
		}

		/// <summary>
		/// Reaches the sphere-first wrapper, which delegates toroid-first and swaps, so point1
		/// belongs to the sphere.
		/// </summary>
		private class SphereToroidConnector: IRouteConnector {
			private HelpPointXYZ owner;

			public SphereToroidConnector(HelpPointXYZ owner) {
				this.owner = owner;
			}

			public virtual void execute(Object @object, Object assumedToroid) {
				owner.calculateHelpPoints(((com.renvonix.constraint.IReferenceSphereXYZ) @object).getSphere(), ((com.renvonix.constraint.IReferenceToroidXYZ) assumedToroid).getToroid());
			}
		}

		/// <summary>
		/// Reaches the cylinder-first wrapper, which delegates toroid-first and swaps, so point1
		/// belongs to the cylinder.
		/// </summary>
		private class CylinderToroidConnector: IRouteConnector {
			private HelpPointXYZ owner;

			public CylinderToroidConnector(HelpPointXYZ owner) {
				this.owner = owner;
			}

			public virtual void execute(Object @object, Object assumedToroid) {
				owner.calculateHelpPoints(((com.renvonix.constraint.IReferenceCylinderXYZ) @object).getCylinder(), ((com.renvonix.constraint.IReferenceToroidXYZ) assumedToroid).getToroid());
			}
		}

		/// <summary>
		/// Reaches the cone-first wrapper, which delegates toroid-first and swaps, so point1
		/// belongs to the cone.
		/// </summary>
		private class ConeToroidConnector: IRouteConnector {
			private HelpPointXYZ owner;

			public ConeToroidConnector(HelpPointXYZ owner) {
				this.owner = owner;
			}

			public virtual void execute(Object @object, Object assumedToroid) {
				owner.calculateHelpPoints(((com.renvonix.constraint.IReferenceConeXYZ) @object).getCone(), ((com.renvonix.constraint.IReferenceToroidXYZ) assumedToroid).getToroid());
			}
		}

		/// <summary>
		/// Calls the same-type toroid overload directly. That overload may shift either point by a
		/// major radius after pairing.
		/// </summary>
		private class ToroidToroidConnector: IRouteConnector {
			private HelpPointXYZ owner;

			public ToroidToroidConnector(HelpPointXYZ owner) {
				this.owner = owner;
			}

			public virtual void execute(Object @object, Object assumedToroid) {
				owner.calculateHelpPoints(((com.renvonix.constraint.IReferenceToroidXYZ) @object).getToroid(), ((com.renvonix.constraint.IReferenceToroidXYZ) assumedToroid).getToroid());
			}
		}
	}
}
