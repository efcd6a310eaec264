using com.renvonix.design;
using com.renvonix.design.client;
using com.renvonix.engineering;
using com.renvonix.topology;
using com.renvonix.utils;
using Xunit;

namespace tests.p002
{
	/// <summary>
	/// TOOLS > CMD_MEASUREMENTTOOL as MeasurementToolPage drives the part's MeasurementToolMediator: one edge of
	/// a box picked gives the edge's summary, its length among the lines (DesignMeasurementToolVisitor's
	/// property factory had lost its initializer and its sponsors were never registered: a single pick's summary
	/// stopped at a NullReferenceException).
	/// </summary>
	public class MeasurementToolMediatorTests
	{
		[Fact]
		public void OneEdgePickedGivesItsSummaryWithItsLength()
		{
			ClientRun.Ensure();
			Profile profile = new Profile();
			UnitOptions.setPrototypeDefaults(profile);
			IDesignSession session = tests.p017.DesignJobTests.NewExtrudedPart(profile);
			DesignContext context = new DesignContext();
			context.setRootSession(session, false);
			IDesignPart part = (IDesignPart)session.getWorkspace().getOwnedDesign();
			IEdge edge = (IEdge)part.getSolidBody().getEdges().front();
			com.renvonix.engineering.client.MeasurementToolMediator measurement = context.getMeasurementToolMediator();

			ClientRun.Step(session, () =>
			{
				measurement.activate();
				context.select(((PartInstance)context.getCurrentDesign()).findTopologyInstance(edge));
			});

			com.fenvovio.jgl.Sequence summary = measurement.getMeasurementSummary();
			NameValuePair length = (NameValuePair)summary.back();
			Assert.Equal("LENGTH", length.getName());
			Assert.Equal(0.01, ((java.lang.Double)length.getValue()).doubleValue(), 9);
		}

		/// <summary>A plane and an axis that leaves it at 30 degrees measure 30 degrees (the quarter turn was added to
		/// the normal's angle, giving the supplement, 150).</summary>
		[Fact]
		public void AnAxisAtThirtyDegreesToAPlaneMeasuresThirtyDegrees()
		{
			ClientRun.Ensure();
			MeasurementConsort consort = new MeasurementConsort(new MeasurementFactory(new AngleDelimiterSet(DelimiterSet.SPECIAL_DEGREES_STRING)).newFormat(), new MeasurementFactory(new DistanceDelimiterSet(DelimiterSet.MILLIMETERS_STRING)).newFormat());
			com.renvonix.geometry.PointXYZ origin = com.renvonix.geometry.PointXYZ.ORIGIN_XYZ;
			consort.setTarget(new com.renvonix.geometry.PlaneXYZ(origin, com.renvonix.geometry.VectorXYZ.UNIT_NORMAL_Z), com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM, true);
			consort.setTarget(new com.renvonix.geometry.AxisXYZ(origin, new com.renvonix.geometry.VectorXYZ(System.Math.Sqrt(3) / 2, 0, 0.5)), com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM, false);

			Assert.Equal(30.0, consort.getMeasurement().getValue(), 6);
		}
	}
}
