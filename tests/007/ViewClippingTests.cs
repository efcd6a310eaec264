using com.renvonix.geometry;
using com.renvonix.utils;
using Xunit;

namespace tests.p007
{
	/// <summary>
	/// Dimensions and callouts in a clipped drawing view (DimensionUV.getClippedPoint) keep a point
	/// only where the view's clippers show it, moved by the clipper's offset, and drop it otherwise.
	/// </summary>
	public class ViewClippingTests
	{
		[Fact]
		public void PointShowsThroughItsClipperMovedByTheOffset()
		{
			com.fenvovio.jgl.Array clippers = new com.fenvovio.jgl.Array();
			clippers.add(new ViewClipper(new CircleUV(new PointUV(0, 0), 10), new PointUV(100, 0)));

			Assert.Equal(new PointUV(103, 4), new PointUV(3, 4).getClippedPoint(clippers));
			Assert.Null(new PointUV(30, 0).getClippedPoint(clippers));
			Assert.Equal(new PointUV(30, 0), new PointUV(30, 0).getClippedPoint(new com.fenvovio.jgl.Array()));
		}
	}
}
