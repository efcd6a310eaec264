using com.renvonix.client;
using com.renvonix.design;
using com.renvonix.design.client;
using com.renvonix.design.SM;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.renvonix.utils;
using Xunit;

namespace tests.p006
{
	/// <summary>
	/// Sheet metal, as the editor does it (CMD_INSERT_STOCK's tab, then CMD_INSERT_FLANGE on an
	/// edge): the tab leaves a body whose two sides are layer faces, and a flange on a straight
	/// layer edge of it (FlangeMediator → SheetMetalOperationFactory → the flange's sketch on the
	/// bend plane → ACISSolidBodyFactory.createFlange) adds its plate to the body.
	/// </summary>
	public class SheetMetalTests
	{
		[Fact]
		public void AFlangeOnALayerEdgeOfATabIsAddedToTheBody()
		{
			ClientContext client = tests.p002.ClientRun.Ensure();
			Profile profile = new Profile();
			UnitOptions.setPrototypeDefaults(profile);
			IDesignSession session = client.allocateDesignSessionFactory().newEmptyPartSession(client.getUserContext(), profile, "SheetMetal2", true, null);
			DesignContext context = new DesignContext();
			context.setRootSession(session, false);
			IDesignPart part = (IDesignPart)session.getWorkspace().getOwnedDesign();
			IDesignSketchSession sketchSession = session.newSketchSession(null, (IRemotePlaneProducerXYZ)part.getPlanes().front(), "Sketch1");
			((IBlockDefinitionSessionReplicated)sketchSession).addRectangle(sketchSession.newReferencePoint(new PointUV(0, 0)), sketchSession.newReferencePoint(new PointUV(0.05, 0.03)), true, false, new EntityHeaderProperties(0, null));
			sketchSession.commit();
			tests.p002.ClientRun.AwaitNotifications(session);
			com.renvonix.design.client.SM.TabMediator tab = (com.renvonix.design.client.SM.TabMediator)context.getTabMediator();
			tab.activate();
			context.select(part.getSketches().front());
			tab.commit();
			tests.p002.ClientRun.AwaitNotifications(session);
			IEdge edge = null;
			for (com.fenvovio.jgl.ForwardIterator edges = part.getSolidBody().getEdges().start(); edge == null && !edges.atEnd(); )
			{
				IEdge candidate = (IEdge)edges.nextElement();
				if (candidate.isStraight() && candidate.isLayerEdge())
					edge = candidate;
			}
			com.renvonix.design.client.SM.FlangeMediator flange = (com.renvonix.design.client.SM.FlangeMediator)context.getFlangeMediator();

			flange.activate();
			context.select(((PartInstance)context.getCurrentDesign()).findTopologyInstance(edge));
			flange.commit();

			IDesignState state = (IDesignState)session.getAllStates().back();
			Assert.IsAssignableFrom<IFlangeOperation>(state.getOperation());
			Assert.True(state.isApplied());
			Assert.Equal(12, part.getSolidBody().getFaces().size());
		}

		/// <summary>
		/// A lofted flange's circle to circle transition (the page's transition map, then its type) made a
		/// pointed cone (a diameter of 0): its profiles carry the transition's seam width, and a new seam
		/// width reaches them (the seam width stayed null, so the edit was lost).
		/// </summary>
		[Fact]
		public void APointedConesProfilesTakeTheTransitionsSeamWidth()
		{
			ClientContext client = tests.p002.ClientRun.Ensure();
			Profile profile = new Profile();
			UnitOptions.setPrototypeDefaults(profile);
			IDesignSession session = client.allocateDesignSessionFactory().newEmptyPartSession(client.getUserContext(), profile, "SheetMetal3", true, null);
			DesignContext context = new DesignContext();
			context.setRootSession(session, false);
			new com.renvonix.design.app.SM.LoftedTransitionMap(context);
			com.renvonix.design.client.SM.LoftedFlangeMediator loft = context.getLoftedFlangeMediator();
			loft.activate();
			loft.setCurrentTransitionType(ILoftedFlangeOperation.TRANSITION_CIRCLE_CIRCLE);
			com.renvonix.design.client.SM.CircleCircleTransitionMediator transition = (com.renvonix.design.client.SM.CircleCircleTransitionMediator)loft.getTransitionMediator();

			transition.setProfile2MajorDiameter(new java.lang.Double(0));
			transition.setSeamWidth(new java.lang.Double(0.2));

			Assert.True(loft.isPointedCone());
			Assert.Equal(0.2, ((IEllipseProfileProducer)transition.getProfile1()).getSeamWidth().getDoubleValue(), 9);
			loft.cancel();
		}
	}
}
