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
	}
}
