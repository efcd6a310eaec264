using com.renvonix.client;
using com.renvonix.design;
using com.renvonix.design.client;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.utils;
using Xunit;

namespace tests.p006
{
	/// <summary>
	/// Edit and regenerate of an extrude as the editor does it (MODIFY_SELECTION on the feature →
	/// the IDesignState connector → ExtrudeSketchMediator with the feature's operation, a new depth
	/// on its page, OK → commit modifies the current state and regenerates): the part's body then
	/// reaches the new depth (the ACIS stand-in's bound of the swept edges).
	/// </summary>
	public class FeatureEditTests
	{
		[Fact]
		public void ANewDepthOnTheEditedExtrudeRegeneratesTheBodyToIt()
		{
			ClientContext client = tests.p002.ClientRun.Ensure();
			Profile profile = new Profile();
			UnitOptions.setPrototypeDefaults(profile);
			IDesignSession session = client.allocateDesignSessionFactory().newEmptyPartSession(client.getUserContext(), profile, "Part1", false, null);
			DesignContext context = new DesignContext();
			context.setRootSession(session, false);
			IDesign design = session.getWorkspace().getOwnedDesign();
			IDesignSketchSession sketchSession = session.newSketchSession(null, (IRemotePlaneProducerXYZ)design.getPlanes().front(), "Sketch1");
			((IBlockDefinitionSessionReplicated)sketchSession).addRectangle(sketchSession.newReferencePoint(new PointUV(0, 0)), sketchSession.newReferencePoint(new PointUV(0.02, 0.01)), true, false, new EntityHeaderProperties(0, null));
			sketchSession.commit();
			tests.p002.ClientRun.AwaitNotifications(session);
			ExtrudeSketchMediator extrude = (ExtrudeSketchMediator)context.getExtrudeSketchMediator();
			extrude.activate();
			context.clearSelection();
			context.select(design.getSketches().front());
			extrude.setDepth(new java.lang.Double(0.01));
			extrude.commit();
			Assert.Equal(0.01, ((IDesignPart)design).getSolidBody().getExtents().upper.z, 9);

			extrude.setCurrentOperation(((IDesignState)session.getAllStates().back()).getOperation());
			extrude.setDepth(new java.lang.Double(0.025));
			extrude.commit();

			Assert.Equal(1, session.getAllStates().size());
			Assert.Equal(0.025, ((IDesignPart)design).getSolidBody().getExtents().upper.z, 9);
		}
	}
}
