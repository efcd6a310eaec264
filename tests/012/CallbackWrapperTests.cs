using COMCallbackWrappers.dcm;
using com.renvonix.dcm;
using com.renvonix.geometry;
using Xunit;

namespace tests.p012
{
	/// <summary>
	/// The solver talks to the sketch through the DCMUTILSLib interfaces; the 012 wrappers must hand
	/// each call through to the application object they wrap (017's ApplicationGeometryUV and
	/// ApplicationDimensionUV), turning its one-element arrays into the solver's out values.
	/// </summary>
	public class CallbackWrapperTests
	{
		[Fact]
		public void SolverCallsReachTheWrappedGeometry()
		{
			ApplicationCircleUV circle = new ApplicationCircleUV(null, null, new CircleUV(new PointUV(10, 20), 1));
			DCMUTILSLib.IApplicationGeometryUV solverView = ApplicationGeometryUVCallback.newInstance(circle);

			solverView.setReference(7);
			solverView.setCircleRadius(2.5);
			solverView.transform(1, 0, 0, 1, 3, 4);
			double u, v;
			solverView.getCircleCenter(out u, out v);

			Assert.Equal(7, circle.getReference());
			Assert.Equal(2.5, circle.getRadius());
			Assert.Equal(new[] { 13.0, 24.0 }, new[] { u, v });
			Assert.Same(circle, ApplicationGeometryUV.getApplicationGeometry(solverView));
		}

		[Fact]
		public void DimensionResultAndOutValuesBothComeBack()
		{
			ApplicationCircleUV circle = new ApplicationCircleUV(null, null, new CircleUV(new PointUV(0, 0), 1));
			circle.setReference(9);
			ApplicationDimensionUV distance = new ApplicationDimensionUV(null, 0, 1.0);
			DCMUTILSLib.IApplicationDimensionUV solverView = ApplicationDimensionUVCallback.newInstance(distance);
			double u, v;
			int geometry;

			distance.setDirected(1, new VectorUV(0.5, -0.5), null);
			Assert.Equal(1, solverView.getDirected(out u, out v, out geometry));
			Assert.Equal(new[] { 0.5, -0.5 }, new[] { u, v });
			distance.setDirected(2, null, circle);
			Assert.Equal(2, solverView.getDirected(out u, out v, out geometry));
			Assert.Equal(9, geometry);
			solverView.setValue(4.0);
			Assert.Equal(4.0, distance.getValue());
		}

		[Fact]
		public void NoHandlerGivesNoWrapper()
		{
			Assert.Null(ApplicationGeometryUVCallback.newInstance(null));
			Assert.Null(ApplicationDimensionUVCallback.newInstance(null));
			Assert.Null(ApplicationParameterXYZCallback.newInstance(null));
		}
	}
}
