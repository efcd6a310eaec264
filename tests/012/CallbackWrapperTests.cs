using COMCallbackWrappers.dcm;
using Xunit;

namespace tests.p012
{
	/// <summary>
	/// The solver talks to the sketch through the DCMUTILSLib interfaces; the 012 wrappers must hand
	/// each call through to the application object they wrap, turning its one-element arrays into
	/// the solver's out values.
	/// </summary>
	public class CallbackWrapperTests
	{
		[Fact]
		public void SolverCallsReachTheWrappedGeometry()
		{
			SketchCircle circle = new SketchCircle();
			DCMUTILSLib.IApplicationGeometryUV solverView = ApplicationGeometryUVCallback.newInstance(circle);

			solverView.setReference(7);
			solverView.setCircleRadius(2.5);
			solverView.transform(1, 2, 3, 4, 5, 6);
			double u, v;
			solverView.getCircleCenter(out u, out v);

			Assert.Equal(7, circle.getReference());
			Assert.Equal(2.5, solverView.getCircleRadius());
			Assert.Equal(new double[] { 1, 2, 3, 4, 5, 6 }, circle.lastTransform);
			Assert.Equal(new[] { 10.0, 20.0 }, new[] { u, v });
			Assert.Same(circle, ((ApplicationGeometryUVCallback)solverView).getHandler());
		}

		[Fact]
		public void ManyOutValuesKeepTheHandlersOrder()
		{
			DCMUTILSLib.IApplicationGeometryUV solverView = ApplicationGeometryUVCallback.newInstance(new SketchCircle());
			double t, u, v, u1, v1, u2, v2;
			solverView.getParametricDisconData(0, 1, out t, out u, out v, out u1, out v1, out u2, out v2);

			Assert.Equal(new double[] { 1, 2, 3, 4, 5, 6, 7 }, new[] { t, u, v, u1, v1, u2, v2 });
		}

		[Fact]
		public void DimensionResultAndOutValuesBothComeBack()
		{
			DCMUTILSLib.IApplicationDimensionUV solverView = ApplicationDimensionUVCallback.newInstance(new Distance());
			double u, v;
			int geometry;

			int result = solverView.getDirected(out u, out v, out geometry);
			solverView.setValue(4.0);

			Assert.Equal(3, result);
			Assert.Equal(new[] { 0.5, -0.5 }, new[] { u, v });
			Assert.Equal(9, geometry);
			Assert.Equal(4.0, solverView.getValue());
		}

		[Fact]
		public void NoHandlerGivesNoWrapper()
		{
			Assert.Null(ApplicationGeometryUVCallback.newInstance(null));
			Assert.Null(ApplicationDimensionUVCallback.newInstance(null));
			Assert.Null(ApplicationParameterXYZCallback.newInstance(null));
		}

		/// <summary>A sketch circle as the application holds it: fills the arrays it is given.</summary>
		private class SketchCircle : IApplicationGeometryUVCallback
		{
			private int reference;
			private double radius;
			public double[] lastTransform;

			public void getBasePoint(double[] pU, double[] pV) { }
			public void getCircleCenter(double[] pU, double[] pV) { pU[0] = 10; pV[0] = 20; }
			public double getCircleRadius() { return radius; }
			public int getDOF() { return 0; }
			public void getEllipseCenter(double[] u, double[] v) { }
			public void getEllipseDirection(double[] u, double[] v) { }
			public double getEllipseMajorRadius() { return 0; }
			public double getEllipseMinorRadius() { return 0; }
			public void getLineDirection(double[] pU, double[] pV) { }
			public void getOffsetDistance(int parentReference, double[] distance) { }
			public void getOffsetOrientation(int parentReference, int[] orientation) { }
			public void getParametricDirection(double[] u, double[] v) { }
			public void getParametricDisconData(int dconindex, int size, double[] t, double[] u, double[] v, double[] u1, double[] v1, double[] u2, double[] v2)
			{
				t[0] = 1; u[0] = 2; v[0] = 3; u1[0] = 4; v1[0] = 5; u2[0] = 6; v2[0] = 7;
			}
			public void getParametricLimits(double[] upper, double[] lower) { }
			public void getParametricNDiscon(int[] ncondis) { }
			public void getParametricPeriod(double[] period) { }
			public void getPointPoint(double[] pU, double[] pV) { }
			public int getReference() { return reference; }
			public int getStatus() { return 0; }
			public int getType() { return 0; }
			public void parametricEvaluator(double t, double[] u, double[] v, double[] u1, double[] v1, double[] u2, double[] v2) { }
			public void parametricRegenerate() { }
			public void setCircleRadius(double radius) { this.radius = radius; }
			public void setEllipseMajorRadius(double majorRadius) { }
			public void setEllipseMinorRadius(double minorRadius) { }
			public void setNewUnderdefinedStatus(int oldStatus, int newStatus) { }
			public void setReference(int hReference) { reference = hReference; }
			public void setSplineGeometryChanged() { }
			public void setSplineStatusChanged() { }
			public void setStatus(int oldStatus, int newStatus) { }
			public void setUpdateSpline(int dataMask) { }
			public void transform(double m00, double m01, double m10, double m11, double m20, double m21)
			{
				lastTransform = new[] { m00, m01, m10, m11, m20, m21 };
			}
			public void updateOffsetData(int parentReference, int side, double distance, int mask) { }
		}

		/// <summary>A directed distance dimension as the application holds it.</summary>
		private class Distance : IApplicationDimensionUVCallback
		{
			private double value;

			public int getBoundedEnd() { return 0; }
			public int getBoundedStart() { return 0; }
			public int getDirected(double[] u, double[] v, int[] geometryReference)
			{
				u[0] = 0.5; v[0] = -0.5; geometryReference[0] = 9;
				return 3;
			}
			public int getHelpParameter(int geometryReference, double[] param) { return 0; }
			public int getHelpPoint(int geometryReference, double[] u, double[] v) { return 0; }
			public int getReference() { return 0; }
			public int getType() { return 0; }
			public double getValue() { return value; }
			public void setHelpParameter(int geometryReference, double param) { }
			public void setHelpPoint(int geometryReference, double u, double v) { }
			public void setReference(int hReference) { }
			public void setStatus(int oldStatus, int newStatus) { }
			public void setValue(double newValue) { value = newValue; }
		}
	}
}
