using com.renvonix.geometry;
using Xunit;

namespace tests.p009
{
	/// <summary>
	/// The geometry transforms (compose, inverse, apply) and an arc's extents.
	/// </summary>
	public class GeometryTests
	{
		private static void Near(double expected, double actual)
		{
			Assert.Equal(expected, actual, 9);
		}

		[Fact]
		public void TransformsComposeInOrderInvertAndApply()
		{
			TransformUV rotate = TransformUV.newRotation(AngleUV.HALF_PI);
			TransformUV move = TransformUV.newTranslation(3, 4);
			PointUV p = new PointUV(1, 0);
			// multiply applies this transform first: (1,0) turns to (0,1), then moves to (3,5).
			PointUV turnedThenMoved = rotate.multiply(move).transform(p);
			Near(3, turnedThenMoved.u);
			Near(5, turnedThenMoved.v);
			PointUV movedThenTurned = TransformUV.newConcatenation(new TransformUV[] { move, rotate }).transform(p);
			Near(-4, movedThenTurned.u);
			Near(4, movedThenTurned.v);

			TransformUV all = TransformUV.newScaleAboutPoint(2, new PointUV(1, 1)).multiply(rotate).multiply(move);
			PointUV back = all.invert().transform(all.transform(new PointUV(7, -2)));
			Near(7, back.u);
			Near(-2, back.v);
			Assert.Equal(TransformUV.IDENTITY_TRANSFORM, all.multiply(all.invert()));

			TransformXYZ spin = TransformXYZ.newRotationAboutAxis(AngleUV.HALF_PI, AxisXYZ.AXIS_Z);
			PointXYZ q = spin.multiply(TransformXYZ.newTranslation(0, 0, 2)).transform(new PointXYZ(1, 0, 0));
			Near(0, q.x);
			Near(1, q.y);
			Near(2, q.z);
			PointXYZ r = spin.invert().transform(spin.transform(new PointXYZ(1, 2, 3)));
			Near(1, r.x);
			Near(2, r.y);
			Near(3, r.z);
		}

		/// <summary>An arc's extents reach its circle only at the quadrant points that the arc passes; elsewhere
		/// its ends bound it.</summary>
		[Fact]
		public void AnArcsExtentsReachItsCircleOnlyAtTheQuadrantsItPasses()
		{
			// A half circle counter-clockwise over the top passes QUADRANT_II (v = 1) only.
			ExtentUV extents = new CircularArcUV(PointUV.ORIGIN_UV, new PointUV(1, 0), new PointUV(-1, 0), true).getExtentsFromAnalyticalData();
			Near(-1, extents.lower.u);
			Near(0, extents.lower.v);
			Near(1, extents.upper.u);
			Near(1, extents.upper.v);
		}

		/// <summary>A box added to the default empty box, either way round, is that box: the empty box's
		/// infinite bounds are left out.</summary>
		[Fact]
		public void ABoxAddedToTheEmptyBoxIsThatBox()
		{
			ExtentXYZ box = new ExtentXYZ(new PointXYZ(1, 2, 3), new PointXYZ(4, 5, 6));
			foreach (ExtentXYZ sum in new ExtentXYZ[] { box.add(new ExtentXYZ()), new ExtentXYZ().add(box) })
			{
				Assert.Equal(box.lower, sum.lower);
				Assert.Equal(box.upper, sum.upper);
			}
		}

		/// <summary>A grid away from the origin meshes its area, and a pick snaps to the grid point nearest
		/// it, counted from the grid's origin.</summary>
		[Fact]
		public void AGridMeshesItsAreaAndSnapsFromItsOrigin()
		{
			GridUV grid = new GridUV(new PointUV(0.5, 0.5), 1, 1, 20, 20);
			Assert.True(grid.getVertexCount() > 0);
			PointUV snapped = grid.findClosestGridPoint(new PointUV(2.4, -0.3));
			Near(2.5, snapped.u);
			Near(-0.5, snapped.v);
		}

		/// <summary>An ellipse's length is its perimeter, and an elliptical arc keeps its length when reversed.</summary>
		[Fact]
		public void AnEllipsesLengthIsItsPerimeterAndAReversedArcKeepsItsLength()
		{
			// Radii 2 and 1: the perimeter is about 9.6884.
			Assert.Equal(9.6884, new EllipseUV(PointUV.ORIGIN_UV, 2, 1, AngleUV.ZERO).getLength(), 2);
			EllipticalArcUV quarter = new EllipticalArcUV(PointUV.ORIGIN_UV, new PointUV(2, 0), new PointUV(0, 1), new PointUV(2, 0), new PointUV(0, 1), true);
			double length = quarter.getLength();
			Assert.Equal(9.6884 / 4, length, 2);
			quarter.reverse();
			Assert.Equal(length, quarter.getLength(), 9);
		}

		/// <summary>A counter-clockwise arc holds the angle of its own start.</summary>
		[Fact]
		public void AnArcHoldsTheAngleOfItsStart()
		{
			CircularArcUV arc = new CircularArcUV(PointUV.ORIGIN_UV, new PointUV(0, 1), new PointUV(1, 0), true);
			Assert.True(AngleUV.HALF_PI.isWithinArc(arc));
			Assert.False(AngleUV.QUARTER_PI.isWithinArc(arc));
		}

		/// <summary>Two patterns of the same segments are equal and so find each other in a hashed set.</summary>
		[Fact]
		public void EqualLinePatternsFindEachOtherInAHashedSet()
		{
			LinePattern dashed = new LinePattern();
			LinePattern same = new LinePattern();
			foreach (LinePattern pattern in new[] { dashed, same })
			{
				pattern.addLengthSegment(new LengthSegment(2));
				pattern.addLengthSegment(new LengthSegment(-1));
			}
			java.util.Hashtable patterns = new java.util.Hashtable();
			patterns.put(dashed, "DASHED");

			Assert.Equal("DASHED", patterns.get(same));
		}

		/// <summary>A circle, which joins no other figure, is given back as a closed figure and not as an opened one.</summary>
		[Fact]
		public void ACircleIsAClosedFigureNotAnOpenedOne()
		{
			CircleUV circle = new CircleUV(new PointUV(0, 0), 1);
			com.fenvovio.jgl.Array figures = new com.fenvovio.jgl.Array();
			figures.add(circle);

			com.fenvovio.jgl.Sequence closed = new SketchFiguresVisitorUV(figures).getParameterizedClosedFigures(false);
			Assert.Equal(1, closed.size());
			Assert.Same(circle, closed.at(0));
			Assert.Equal(0, new SketchFiguresVisitorUV(figures).getParameterizedOpenedFigures(false).size());
		}
	}
}
