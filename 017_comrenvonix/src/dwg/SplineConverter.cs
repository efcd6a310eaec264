/*
 * Translates between the program's 2D spline types and DWG spline entities through the database
 * object from DwgAdapter.getDatabase(). On export, exportEntity dispatches on the runtime type: a
 * SplineUV is written as its point coordinates, and a BSplineCurveUV as degree, knots, control
 * points, weights and a flag word built from the SPLINE_ bit constants. On import, importEntity
 * reads the entity's spline data, projects every 3D point through the parent space's viewport
 * transform and projection plane, and returns a polyline, a B-spline, an interpolated B-spline or
 * null, depending on the degree and on how much control and fit data exists. The is* helpers
 * decode the same bit values the exporter sets.
 */
using System;
using com.ms.vjsharp;

namespace com.renvonix.dwg
{

	/// <summary> Converts to and from Renvonix Design and DWG splines
	/// 
	/// </summary>
	public sealed class SplineConverter:EntityConverter
	{
		/// <summary>
		/// Passes the base converter the DWG spline entity type and the two geometry classes that
		/// exportEntity below dispatches on.
		/// </summary>
		public SplineConverter() : base(IDWGConstants.AD_ENT_SPLINE, new java.lang.Class[] { java.lang.Class.FromType(typeof(com.renvonix.geometry.SplineUV)), java.lang.Class.FromType(typeof(com.renvonix.geometry.BSplineCurveUV)) })
		{
		}

		/// <summary>
		/// Bits of the DWG spline flag word; each is a distinct power of two, so exportBSpline can
		/// OR them together and the is* helpers can test them one at a time.
		/// </summary>
		private static int SPLINE_CLOSED = 1;
		private static int SPLINE_PERIODIC = 2;
		private static int SPLINE_RATIONAL = 4;
		private static int SPLINE_PLANAR = 8;
		private static int SPLINE_LINEAR = 16;

		/// <summary> The object model knows about EngineeringDrawings and EngineeringSpaces.
		/// This interface's purpose is to give EntityConverters a method to
		/// insert objects into their appropriate parent objects.
		/// 
		/// </summary>
		///
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public sealed override void  exportEntity (DWGUTILSLib.IDWGPlaceHolder blockHandle, DWGUTILSLib.IDWGPlaceHolder layerHandle, DWGUTILSLib.IDWGPlaceHolder overrideLineTypeHandle, int overrideColorIndex, double lineTypeScale, System.Object exportObject)
		{
			SplineConverter converter = this;
			// An object of any other type matches neither test, and nothing is written.
			if (exportObject is com.renvonix.geometry.SplineUV)
			{
				converter.exportSpline(blockHandle, layerHandle, overrideLineTypeHandle, overrideColorIndex, lineTypeScale, (com.renvonix.geometry.SplineUV) exportObject);
			}
			else if (exportObject is com.renvonix.geometry.BSplineCurveUV)
			{
				converter.exportBSpline(blockHandle, layerHandle, overrideLineTypeHandle, overrideColorIndex, lineTypeScale, (com.renvonix.geometry.BSplineCurveUV) exportObject);
			}
		}
		
		/// <summary> The object model knows about EngineeringDrawings and EngineeringSpaces.
		/// This interface's purpose is to give EntityConverters a method to
		/// import objects from their appropriate parent objects.
		/// 
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public sealed override System.Object importEntity(DwgEntity entity)
		{
			SplineConverter converter = this;
			// One-element arrays act as holders whose first slot is passed by ref, so
			// getSplineData can fill each scalar.
			int[] degree = new int[1];
			int[] flags = new int[1];
			double[] controlPointTolerance = new double[1];
			double[] knotTolerance = new double[1];
			double[] fitTolerance = new double[1];
			double[] startTangentX = new double[1];
			double[] startTangentY = new double[1];
			double[] startTangentZ = new double[1];
			double[] endTangentX = new double[1];
			double[] endTangentY = new double[1];
			double[] endTangentZ = new double[1];
			// Empty initial arrays that the call replaces by ref; point data comes back packed as
			// x, y, z triples, the layout getTransformedPointUVs reads.
			System.Array ctlPointArray = new double[0];
			System.Array knotArray = new double[0];
			System.Array weightArray = new double[0];
			System.Array fitPointArray = new double[0];

			DwgAdapter.getDatabase().getSplineData((DWGUTILSLib.DWGPlaceHolder) entity.entityID, ref degree[0], ref flags[0], ref ctlPointArray, ref knotArray, ref weightArray, ref knotTolerance[0], ref controlPointTolerance[0], ref fitPointArray, ref fitTolerance[0], ref startTangentX[0], ref startTangentY[0], ref startTangentZ[0], ref endTangentX[0], ref endTangentY[0], ref endTangentZ[0]);

			// These casts throw InvalidCastException if the returned arrays do not hold doubles.
			double[] knots = (double[]) knotArray;
			double[] ctlPoints = (double[]) ctlPointArray;
			double[] weights = (double[]) weightArray;
			double[] fitPoints = (double[]) fitPointArray;

			// Both values come from the entity's parent space, so the imported geometry is
			// expressed in that space's UV coordinates.
			com.renvonix.geometry.TransformUV transform = entity.getParentSpace().getViewportTransform();
			com.renvonix.geometry.PlaneXYZ projectionPlane = entity.getParentSpace().getViewportProjectionPlane();

			System.Object importObject = null;
			// A degree-1 spline becomes a polyline through the projected control points; knots,
			// weights and flags are not used.
			if (degree[0] == 1)
			{
				// create a polyline that follows the control points
				com.renvonix.geometry.PolyLineUV polyLine = new com.renvonix.geometry.PolyLineUV();
				polyLine.addPoints(converter.getTransformedPointUVs(ctlPoints, transform, projectionPlane));
				importObject = polyLine;
			}
			else if (ctlPoints.Length > degree[0])
			{
				// The branch test compares the degree with ctlPoints.Length, which counts doubles
				// (three per point), not points; for example, degree 3 with two control points
				// gives Length 6 and reaches here. The points are then flattened into u,v pairs,
				// so two points give [u0, v0, u1, v1].
				com.fenvovio.jgl.Sequence ctlPointUvs = converter.getTransformedPointUVs(ctlPoints, transform, projectionPlane);
				double[] ctlPointData = new double[2 * ctlPointUvs.size()];
				int index = 0;
				com.fenvovio.jgl.ForwardIterator iterator = ctlPointUvs.start();
				while (!iterator.atEnd())
				{
					com.renvonix.geometry.PointUV pointUV = (com.renvonix.geometry.PointUV)iterator.nextElement();
					ctlPointData[2 * index] = pointUV.u;
					ctlPointData[2 * index + 1] = pointUV.v;
					index++;
				}

				// Without the rational bit, the weights are dropped so that the curve is built
				// unweighted, even if the database returned values.
				if (!converter.isRational(flags[0]))
				{
					weights = null;
				}
				// ctlPointData.Length / 2 is the control-point count, and the knot vector is
				// passed through unchanged.
				com.renvonix.geometry.BSplineCurveUV newBSpline = new com.renvonix.geometry.BSplineCurveUV(degree[0], converter.isPeriodic(flags[0]), converter.isClosed(flags[0]), ctlPointData.Length / 2, ctlPointData, weights, knots);
				importObject = newBSpline;
			}
			else if (fitPoints.Length >= 2)
			{
				// Fit-point path: the curve is rebuilt by interpolating through the projected fit
				// points, reusing the degree read from the file.
				com.fenvovio.jgl.Sequence fitPointUvs = converter.getTransformedPointUVs(fitPoints, transform, projectionPlane);
				double[] fitPointData = new double[2 * fitPointUvs.size()];
				int index = 0;
				com.fenvovio.jgl.ForwardIterator iterator = fitPointUvs.start();
				while (!iterator.atEnd())
				{
					com.renvonix.geometry.PointUV pointUV = (com.renvonix.geometry.PointUV)iterator.nextElement();
					fitPointData[2 * index] = pointUV.u;
					fitPointData[2 * index + 1] = pointUV.v;
					index++;
				}

				// The tangents go through the same projection as points, and the projected origin
				// is subtracted so the translation part of the transform is not applied to them.
				com.renvonix.geometry.PointUV startTangent = getProjectedPoint(startTangentX[0], startTangentY[0], startTangentZ[0], transform, projectionPlane);
				com.renvonix.geometry.PointUV endTangent = getProjectedPoint(endTangentX[0], endTangentY[0], endTangentZ[0], transform, projectionPlane);
				// For example, if the origin projects to (10,5) and a tangent of (1,0,0) projects
				// to (11,5), the tangent vector becomes (1,0).
				com.renvonix.geometry.PointUV tangentOrigin = getProjectedPoint(0.0, 0.0, 0.0, transform, projectionPlane);
				com.renvonix.utils.CalculatorUV calc = com.renvonix.utils.CalculatorUV.getSingleton();
				importObject = calc.createBSplineByInterpolation(fitPointData, degree[0], new com.renvonix.geometry.VectorUV(startTangent.u - tangentOrigin.u, startTangent.v - tangentOrigin.v), new com.renvonix.geometry.VectorUV(endTangent.u - tangentOrigin.u, endTangent.v - tangentOrigin.v), null, null);

			}
			else
			{
				// No usable control or fit data, so null is returned for this spline.
				importObject = null;
			}
			return importObject;
		}

		private void  exportSpline(DWGUTILSLib.IDWGPlaceHolder blockHandle, DWGUTILSLib.IDWGPlaceHolder layerHandle, DWGUTILSLib.IDWGPlaceHolder overrideLineTypeHandle, int overrideColorIndex, double lineTypeScale, com.renvonix.geometry.SplineUV spline)
		{
			com.fenvovio.jgl.Sequence points = spline.getPointHolders();
			// At least two points are needed; with zero or one point, nothing is added to the
			// block.
			if (points.size() > 1)
			{
				// Coordinates are interleaved u,v per point, with no z value.
				double[] coordinates = new double[2 * points.size()];
				int index = 0;
				com.fenvovio.jgl.ForwardIterator iterator = points.start();
				while (!iterator.atEnd())
				{
					// Each element of the point sequence is cast to OwnedPointHolderUV, and a
					// different type would throw.
					com.renvonix.geometry.OwnedPointHolderUV holder = (com.renvonix.geometry.OwnedPointHolderUV)iterator.nextElement();
					coordinates[index++] = holder.getPoint().u;
					coordinates[index++] = holder.getPoint().v;
				}

				// convert to a SafeArray
				System.Array sa = coordinates;
				// Only point coordinates are sent for this kind of spline; no degree, knots or
				// weights are passed.
				DwgAdapter.getDatabase().addSplineEntityToBlock((DWGUTILSLib.DWGPlaceHolder) blockHandle, (DWGUTILSLib.DWGPlaceHolder) layerHandle, (DWGUTILSLib.DWGPlaceHolder) overrideLineTypeHandle, overrideColorIndex, lineTypeScale, sa);
			}
		}

		private void  exportBSpline(DWGUTILSLib.IDWGPlaceHolder blockHandle, DWGUTILSLib.IDWGPlaceHolder layerHandle, DWGUTILSLib.IDWGPlaceHolder overrideLineTypeHandle, int overrideColorIndex, double lineTypeScale, com.renvonix.geometry.BSplineCurveUV bSpline)
		{
			// Every exported B-spline carries the planar bit, and closed and periodic are added
			// from the curve's own state.
			int flags = SPLINE_PLANAR;
			if (bSpline.getClosed())
			{
				flags |= SPLINE_CLOSED;
			}
			if (bSpline.getPeriodic())
			{
				flags |= SPLINE_PERIODIC;
			}
			double[] weights = bSpline.getWeights();
			// A null weight array is replaced by an empty one, so the database always receives an
			// array and the rational bit stays clear.
			if (weights == null)
			{
				weights = new double[0];
			}
			if (weights.Length != 0)
			{
				flags |= SPLINE_RATIONAL;
			}
			// Weights below 1e-6, including zero and negatives, are raised to 1e-6; a weight of 0
			// is sent as 0.000001.
			for (int i = 0; i < weights.Length; i++)
			{
				if (weights[i] < 0.000001)
				{
					weights[i] = 0.000001;
				}
			}
			// The knot vector and control points go out exactly as the curve returns them.
			DwgAdapter.getDatabase().addBSplineEntityToBlock((DWGUTILSLib.DWGPlaceHolder) blockHandle, (DWGUTILSLib.DWGPlaceHolder) layerHandle, (DWGUTILSLib.DWGPlaceHolder) overrideLineTypeHandle, overrideColorIndex, lineTypeScale, flags, bSpline.getDegree(), bSpline.getKnotVector(), bSpline.getControlPoints(), weights);
		}

		/// <summary>
		/// rawPoints is read as packed x, y, z triples, and leftover values that do not fill a
		/// triple are ignored, so 7 doubles yield 2 points. Each triple is projected with
		/// getProjectedPoint, and the points are returned in input order.
		/// </summary>
		private com.fenvovio.jgl.Sequence  getTransformedPointUVs(double[] rawPoints, com.renvonix.geometry.TransformUV transform, com.renvonix.geometry.PlaneXYZ projectionPlane)
		{
			com.fenvovio.jgl.Sequence points = new com.fenvovio.jgl.Array();
			for (int i = 0; i < rawPoints.Length / 3; i++)
			{
				points.add(getProjectedPoint(rawPoints[3 * i], rawPoints[3 * i + 1], rawPoints[3 * i + 2], transform, projectionPlane));
			}
			return points;
		}

		private bool  isClosed(int flags)
		{
			// For example, flags 5 (closed plus rational) gives 5 & 1 = 1, so this returns true;
			// the int round trip is simply a nonzero test.
			return (((flags & SPLINE_CLOSED) == 0)?0:1) != 0;
		}
		
		private bool  isPeriodic(int flags)
		{
			return (((flags & SPLINE_PERIODIC) == 0)?0:1) != 0;
		}
		
		private bool  isRational(int flags)
		{
			return (((flags & SPLINE_RATIONAL) == 0)?0:1) != 0;
		}
		
		private bool  isPlanar(int flags)
		{
			return (((flags & SPLINE_PLANAR) == 0)?0:1) != 0;
		}
		
		private bool  isLinear(int flags)
		{
			return (((flags & SPLINE_LINEAR) == 0)?0:1) != 0;
		}
		
		/// <summary>
		/// Prints the title on its own line, then each value followed by a comma, and ends the
		/// line.
		/// </summary>
		private void  printDoubles(System.String title, double[] doubles)
		{
			java.lang.System.@out.println(title);
			for (int i = 0; i < doubles.Length; i++)
			{
				java.lang.System.@out.print(doubles[i]);
				java.lang.System.@out.print(",");
			}
			java.lang.System.@out.println("");
		}

	}

}
