using com.renvonix.admin;
using com.renvonix.admin.server;
using com.renvonix.constraint;
using com.renvonix.design;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.server;
using com.renvonix.utils;
using Xunit;

namespace tests.p017
{
	/// <summary>
	/// The server side of the client, in process, as the client joins it: ServerContext in client
	/// mode (ApplicationHost), the local services of ApplicationHost.services created by the Orb
	/// (prepareToRun), and the session factories looked up by marker (ClientContext.runLaunch).
	/// </summary>
	internal static class ClientServices
	{
		private static readonly string[] services = new string[] {
			"com.renvonix.design.server.DesignSessionFactory;DesignSessionFactory AllocationLocal",
			"com.renvonix.drawing.server.DrawingSessionFactory;DrawingSessionFactory AllocationLocal",
			"com.renvonix.BOM.server.BOMTableSessionFactory;BOMTableSessionFactory AllocationLocal",
			"com.renvonix.repository.server.RepositoryService;RepositoryService"
		};

		public static IDesignSessionFactory DesignSessionFactory()
		{
			lock (typeof(ClientServices))
			{
				EngineStart.Ensure();
				if (!ServerContext.isClassInitialized())
				{
					Orb.initializeClass();
					ServerContext.initializeClass(new ServerAdminSurrogate(""));
					foreach (string service in services)
					{
						ServerPropertyParser parser = new ServerPropertyParser(service);
						Orb.getSingleton().createService(null, parser.getClassName(), parser.getMarker(), parser.getParameters());
					}
				}
				return (IDesignSessionFactory)Orb.getSingleton().lookup((PeerEndPoint)null, "DesignSessionFactory");
			}
		}

		public static UserContext User()
		{
			return new UserContext(new BoundUser("tester", "www.example"), PeerEndPoint.NULL_PEER_END_POINT, false);
		}
	}
	/// <summary>
	/// A part's design session as the client's pages drive it: LAYERS (ConfigurationMediator) and the
	/// sketch relation checks (Constraints2DMediator through checkBlockRelations).
	/// </summary>
	public class DesignSessionTests
	{
		/// <summary>
		/// A new current layer renamed with its locked box clear stays unlocked (before, it was always
		/// locked).
		/// </summary>
		[Fact]
		public void ANewLayerChangedUnlockedStaysUnlocked()
		{
			ClientStart.Ensure();
			IDesignSession session = ClientServices.DesignSessionFactory().newEmptyPartSession(ClientServices.User(), new Profile(), "Part1", false, null);

			((IEngineeringSessionReplicated)session).newCurrentConfiguration("Layer1", false, false, 0xff, null, "");

			((IEngineeringSessionReplicated)session).modifyCurrentConfiguration("Layer2", false, false, 0xff, null, "");

			Assert.Equal("Layer2", session.getCurrentConfiguration().getName());
			Assert.False(session.getCurrentConfiguration().isLocked());
		}

		/// <summary>
		/// A new configuration made active (DesignPartConfigurationMediator with its active box set)
		/// and then undone is gone, and the configuration active before is active again.
		/// </summary>
		[Fact]
		public void UndoingANewActiveConfigurationTakesItAwayAndActivatesTheOneBefore()
		{
			ClientStart.Ensure();
			IDesignSession session = ClientServices.DesignSessionFactory().newEmptyPartSession(ClientServices.User(), new Profile(), "Part1", false, null);
			IDesign design = session.getWorkspace().getOwnedDesign();
			IDesignConfiguration first = design.getActiveConfiguration();
			((IDesignSessionReplicated)session).newDesignConfiguration("Configuration2", null, 2, 0, false, 0, true, null);
			Assert.NotSame(first, design.getActiveConfiguration());

			session.undoChange();

			Assert.Same(first, design.getActiveConfiguration());
			Assert.Equal(1, design.getConfigurations().size());
		}

		/// <summary>
		/// A sketch committed while the part has a second configuration and then undone takes its
		/// entry out of that configuration's change record again, and redo puts one back.
		/// </summary>
		[Fact]
		public void UndoingASketchTakesItsEntryOutOfTheOtherConfigurationsRecord()
		{
			ClientStart.Ensure();
			IDesignSession session = ClientServices.DesignSessionFactory().newEmptyPartSession(ClientServices.User(), new Profile(), "Part1", false, null);
			IDesign design = session.getWorkspace().getOwnedDesign();
			((IDesignSessionReplicated)session).newDesignConfiguration("Configuration2", null, 2, 0, false, 0, false, null);
			object other = design.getConfigurations().front() == design.getActiveConfiguration() ? design.getConfigurations().back() : design.getConfigurations().front();
			object recorder = ((com.renvonix.design.server.DesignPartConfiguration)other).getDesignChangeRecorder();
			var records = (com.fenvovio.jgl.Sequence)recorder.GetType().GetField("designStateChangeRecorders", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(recorder);
			int before = records.size();
			IDesignSketchSession sketch = session.newSketchSession(null, (IRemotePlaneProducerXYZ)design.getPlanes().front(), "Sketch1");
			sketch.newLinePrimitive(sketch.newReferencePoint(new PointUV(0, 0)), sketch.newReferencePoint(new PointUV(0.02, 0.01)), true, false, new EntityHeaderProperties(0, null));
			sketch.commit();
			Assert.Equal(before + 1, records.size());

			session.undoChange();
			Assert.Equal(before, records.size());

			session.redoChange();
			Assert.Equal(before + 1, records.size());
		}

		/// <summary>
		/// In a sketch, a circle and a line touching it pass the normal and tangent checks, and two
		/// lines after them pass neither (before, no check runs for two lines and they got the
		/// circle's pass).
		/// </summary>
		[Fact]
		public void TwoLinesAreNeitherNormalNorTangentAfterACircleAndALinePassed()
		{
			ClientStart.Ensure();
			IDesignSession session = ClientServices.DesignSessionFactory().newEmptyPartSession(ClientServices.User(), new Profile(), "Part1", false, null);
			IDesignSketchSession sketch = session.newSketchSession(null, (IRemotePlaneProducerXYZ)session.getWorkspace().getOwnedDesign().getPlanes().front(), "Sketch1");
			EntityHeaderProperties header = new EntityHeaderProperties(0, null);
			IBlockPrimitive circle = sketch.newCirclePrimitive(sketch.newReferencePoint(new PointUV(0, 0)), 0.01, true, false, header);
			IBlockPrimitive line = sketch.newLinePrimitive(sketch.newReferencePoint(new PointUV(-0.02, 0.01)), sketch.newReferencePoint(new PointUV(0.02, 0.01)), true, false, header);
			IBlockPrimitive other = sketch.newLinePrimitive(sketch.newReferencePoint(new PointUV(-0.02, -0.02)), sketch.newReferencePoint(new PointUV(0.02, -0.03)), true, false, header);

			foreach (int relation in new int[] { IConstraintTypesUV.NORMAL, IConstraintTypesUV.TANGENT })
			{
				Assert.True(sketch.checkBlockRelations(relation, new com.fenvovio.jgl.Array(new object[] { circle, line })));
				Assert.False(sketch.checkBlockRelations(relation, new com.fenvovio.jgl.Array(new object[] { line, other })));
			}
		}

		/// <summary>
		/// The degree of freedom callouts shown on a free line in a sketch end in their own arrow
		/// head: the part's annotation options keep theirs.
		/// </summary>
		[Fact]
		public void DegreeOfFreedomCalloutsLeaveThePartsAnnotationArrowHeadAsItWas()
		{
			ClientStart.Ensure();
			IDesignSession session = ClientServices.DesignSessionFactory().newEmptyPartSession(ClientServices.User(), new Profile(), "Part1", false, null);
			IDesignSketchSession sketch = session.newSketchSession(null, (IRemotePlaneProducerXYZ)session.getWorkspace().getOwnedDesign().getPlanes().front(), "Sketch1");
			int style = session.getAnnotationOptions().annotationArrowHead.getArrowStyle();
			sketch.newLinePrimitive(sketch.newReferencePoint(new PointUV(0, 0)), sketch.newReferencePoint(new PointUV(0.02, 0.01)), true, false, new EntityHeaderProperties(0, null));

			sketch.setShowDOFCallouts(true);

			Assert.False(sketch.getDefinition().getAnnotationHolders().isEmpty());
			Assert.Equal(style, session.getAnnotationOptions().annotationArrowHead.getArrowStyle());
		}
	}
}
