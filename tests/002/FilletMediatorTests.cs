using com.renvonix.client;
using com.renvonix.design;
using com.renvonix.design.client;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.topology;
using com.renvonix.utils;
using Xunit;

namespace tests.p002
{
	/// <summary>
	/// FEATURE's fillet as FilletPage drives FilletMediator: an edge of a box picked, the type combo's
	/// second item (variable radius; the page hands the mediator the combo's index), its tangent box
	/// ticked as the page opens (the edge's tangent chain), a start and an end radius typed for the edge, OK. The fillet is a variable one with the edge's own radii (before,
	/// both fillet types were 0: the mediator took the pick for a constant fillet's and gave the
	/// operation the shared radius as the edge's start and end).
	/// </summary>
	public class FilletMediatorTests
	{
		[Fact]
		public void AVariableFilletKeepsTheStartAndEndRadiiTypedForItsEdge()
		{
			ClientContext client = ClientRun.Ensure();
			Profile profile = new Profile();
			UnitOptions.setPrototypeDefaults(profile);
			IDesignSession session = client.allocateDesignSessionFactory().newEmptyPartSession(client.getUserContext(), profile, "Part1", false, null);
			DesignContext context = new DesignContext();
			context.setRootSession(session, false);
			IDesignPart part = (IDesignPart)session.getWorkspace().getOwnedDesign();
			IDesignSketchSession sketchSession = session.newSketchSession(null, (IRemotePlaneProducerXYZ)part.getPlanes().front(), "Sketch1");
			((IBlockDefinitionSessionReplicated)sketchSession).addRectangle(sketchSession.newReferencePoint(new PointUV(0, 0)), sketchSession.newReferencePoint(new PointUV(0.02, 0.01)), true, false, new EntityHeaderProperties(0, null));
			sketchSession.commit();
			ClientRun.AwaitNotifications(session);
			ExtrudeSketchMediator extrude = (ExtrudeSketchMediator)context.getExtrudeSketchMediator();
			ClientRun.Step(session, () =>
			{
				extrude.activate();
				context.select(part.getSketches().front());
			});
			ClientRun.Step(session, () => extrude.setDepth(new java.lang.Double(0.01)));
			ClientRun.Step(session, extrude.commit);
			IEdge edge = (IEdge)part.getSolidBody().getEdges().front();
			FilletMediator fillet = context.getFilletMediator();

			ClientRun.Step(session, () =>
			{
				fillet.activate();
				context.select(((PartInstance)context.getCurrentDesign()).findTopologyInstance(edge));
			});
			ClientRun.Step(session, () => fillet.setFilletType(1));
			ClientRun.Step(session, () =>
			{
				fillet.setStartRadius(new java.lang.Double(0.001));
				fillet.setEndRadius(new java.lang.Double(0.002));
			});
			ClientRun.Step(session, fillet.commit);

			IFilletOperation operation = (IFilletOperation)((IDesignState)session.getAllStates().back()).getOperation();
			Assert.Null(operation.getRadius());
			Assert.Equal(0.001, ((IDoubleParameter)operation.getStartRadiuses().front()).getDoubleValue(), 9);
			Assert.Equal(0.002, ((IDoubleParameter)operation.getEndRadiuses().front()).getDoubleValue(), 9);
		}

		/// <summary>
		/// A variable fillet's start radius typed for one edge of a box is the start radius of the next edge
		/// picked (before, the remembered radius was read as display units and converted again).
		/// </summary>
		[Fact]
		public void TheNextEdgePickedStartsWithTheStartRadiusTypedBefore()
		{
			ClientContext client = ClientRun.Ensure();
			Profile profile = new Profile();
			UnitOptions.setPrototypeDefaults(profile);
			IDesignSession session = client.allocateDesignSessionFactory().newEmptyPartSession(client.getUserContext(), profile, "Part1", false, null);
			DesignContext context = new DesignContext();
			context.setRootSession(session, false);
			IDesignPart part = (IDesignPart)session.getWorkspace().getOwnedDesign();
			IDesignSketchSession sketchSession = session.newSketchSession(null, (IRemotePlaneProducerXYZ)part.getPlanes().front(), "Sketch1");
			((IBlockDefinitionSessionReplicated)sketchSession).addRectangle(sketchSession.newReferencePoint(new PointUV(0, 0)), sketchSession.newReferencePoint(new PointUV(0.02, 0.01)), true, false, new EntityHeaderProperties(0, null));
			sketchSession.commit();
			ClientRun.AwaitNotifications(session);
			ExtrudeSketchMediator extrude = (ExtrudeSketchMediator)context.getExtrudeSketchMediator();
			ClientRun.Step(session, () =>
			{
				extrude.activate();
				context.select(part.getSketches().front());
			});
			ClientRun.Step(session, () => extrude.setDepth(new java.lang.Double(0.01)));
			ClientRun.Step(session, extrude.commit);
			PartInstance instance = (PartInstance)context.getCurrentDesign();
			FilletMediator fillet = context.getFilletMediator();
			ClientRun.Step(session, () =>
			{
				fillet.activate();
				context.select(instance.findTopologyInstance((IEdge)part.getSolidBody().getEdges().at(0)));
			});
			ClientRun.Step(session, () => fillet.setFilletType(1));
			ClientRun.Step(session, () => fillet.setStartRadius(new java.lang.Double(0.001)));

			ClientRun.Step(session, () => context.select(instance.findTopologyInstance((IEdge)part.getSolidBody().getEdges().at(1)), false));

			Assert.Equal(0.001, fillet.getStartRadius().getDoubleValue(), 9);
			ClientRun.Step(session, fillet.cancel);
		}
	}
}
