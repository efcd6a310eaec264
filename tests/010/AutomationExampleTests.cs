using System.IO;
using com.renvonix.automation;
using com.renvonix.automation.example;
using com.renvonix.design;
using com.renvonix.engineering;
using com.renvonix.geometry;
using ValreVo;
using Xunit;

namespace tests.p010
{
	/// <summary>
	/// The automation job as its example caller plays it, behind the licence check (the client as
	/// tests/002 starts it): the root as the hook hands it over, a part to open (made through the
	/// root, sketched and extruded with the client's classes, since ValreVo creates neither, and
	/// written with SaveAs), then the example on it.
	/// </summary>
	public class AutomationExampleTests
	{
		[Fact]
		public void TheExampleOpensAPartChangesRegeneratesListsAndSavesIt()
		{
			tests.p002.ClientRun.Ensure();
			IADRoot root = AutomationExample.attachRoot();
			try
			{
				IADPartSession made = EventRoutingTests.AsTheClientCalls(root, () => root.CreateEmptyPart("Box", false));
				IDesignSession session = (IDesignSession)((RenvonixSession)made).getEngineeringSession();
				IDesign design = session.getWorkspace().getOwnedDesign();
				IDesignSketchSession sketchSession = session.newSketchSession(null, (IRemotePlaneProducerXYZ)design.getPlanes().front(), "Sketch1");
				((IBlockDefinitionSessionReplicated)sketchSession).addRectangle(sketchSession.newReferencePoint(new PointUV(0, 0)), sketchSession.newReferencePoint(new PointUV(0.02, 0.01)), true, false, new EntityHeaderProperties(0, null));
				sketchSession.commit();
				IDesignSketch sketch = (IDesignSketch)design.getSketches().front();
				IEngineeringSessionReplicated parameters = (IEngineeringSessionReplicated)session;
				com.renvonix.parametrics.IParameterTransaction transaction = parameters.openParameterTransaction();
				IBoundaryCondition depth = session.newBlindEndCondition(sketch.getSketchCentroidProducer(), sketch.getNormalProducer(), parameters.newDoubleParameter(null, new java.lang.Double(0.005)), false);
				((IDesignSessionReplicated)session).newCurrentState(transaction, session.getOperationFactory().newExtrudeSketchOperation(sketch, depth, null, null, null, false, 0, com.renvonix.topology.BooleanOperator.UNION_OPERATOR), "Extrude1");
				Directory.CreateDirectory("C:/p010");
				object folder = @"C:\p010";
				made.SaveAs(ref folder, "Box");
				made.Close(false);

				// The session's events are written from its notification thread as well.
				StringWriter log = new StringWriter();
				IADPartSession part = EventRoutingTests.AsTheClientCalls(root, () => AutomationExample.run(root, @"C:\p010\Box.AD_PRT", TextWriter.Synchronized(log)));

				string text = log.ToString();
				Assert.True(text.Contains("Description set: \"Box made by the automation example\""), text);
				Assert.True(text.Contains("parameter Width: 0.025"), text);
				Assert.True(text.Contains("regenerated, errors: False"), text);
				Assert.True(text.Contains("sketch: Sketch1"), text);
				Assert.True(text.Contains("feature: Extrude1"), text);
				Assert.True(text.Contains("Item(\"NoSuchParameter\") failed: 0x80040217"), text);
				part.Close(false);
			}
			finally
			{
				AutomationContext.getSingleton().selfDestruct();
			}
		}

		/// <summary>A drawing opens through the root where no Command Center is up: its design version map
		/// is read with each design at its latest version (ClientShell.createDesignVersionMapWithLatestVersions).</summary>
		[Fact]
		public void ADrawingOpensThroughTheRootWithNoCommandCenterUp()
		{
			com.renvonix.client.ClientContext client = tests.p002.ClientRun.Ensure();
			IADRoot root = AutomationExample.attachRoot();
			string folder = "p010-" + System.Guid.NewGuid().ToString("N");
			try
			{
				com.renvonix.utils.Profile profile = tests.p002.ClientRun.UserProfileWithDefaults(client, true);
				RenvonixSession made = ((RenvonixRoot)root).getSessionWrapper(client.allocateDrawingSessionFactory().newEmptyDrawingSession(client.getUserContext(), profile, "Sheet", null, 1, 1, ExtentUV.EMPTY_UV));
				Directory.CreateDirectory("C:/" + folder);
				object destination = @"C:\" + folder;
				made.SaveAs(ref destination, "Sheet");
				made.Close(false);

				IADSession opened = root.OpenFile(@"C:\" + folder + @"\Sheet.AD_DRW");

				Assert.IsAssignableFrom<IADDrawingSession>(opened);
				((RenvonixSession)opened).Close(false);
			}
			finally
			{
				AutomationContext.getSingleton().selfDestruct();
				Directory.Delete("C:/" + folder, true);
			}
		}

		/// <summary>A temp file name asked for in a folder that is not there fails instead of counting on forever.</summary>
		[Fact]
		public void ATempFileNameInAMissingFolderFails()
		{
			com.renvonix.client.ClientContext client = tests.p002.ClientRun.Ensure();
			IADRoot root = AutomationExample.attachRoot();
			try
			{
				com.renvonix.utils.Profile profile = tests.p002.ClientRun.UserProfileWithDefaults(client, true);
				RenvonixSession made = ((RenvonixRoot)root).getSessionWrapper(client.allocateDrawingSessionFactory().newEmptyDrawingSession(client.getUserContext(), profile, "Sheet", null, 1, 1, ExtentUV.EMPTY_UV));
				string missing = Path.Combine(Path.GetTempPath(), "p010-" + System.Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
				System.Threading.Tasks.Task<string> naming = System.Threading.Tasks.Task.Run(() => made.getTempFileNameWithSameExtn("Sheet.stp", missing, "export"));

				Assert.Same(naming, System.Threading.Tasks.Task.WhenAny(naming, System.Threading.Tasks.Task.Delay(30000)).Result);
				Assert.IsType<com.renvonix.os.OSAdapter.OSAdapterException>(naming.Exception.InnerException);
				made.Close(false);
			}
			finally
			{
				AutomationContext.getSingleton().selfDestruct();
			}
		}
	}
}
