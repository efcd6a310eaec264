using com.renvonix.client;
using com.renvonix.design;
using com.renvonix.design.app;
using com.renvonix.design.client;
using com.renvonix.engineering;
using com.renvonix.engineering.app;
using com.renvonix.geometry;
using com.renvonix.utils;
using Xunit;

namespace tests.p006
{
	/// <summary>
	/// SKETCH_ORDINATE_DIMENSION in a part's sketch as the user places it (EngineeringCommandFactory's
	/// ordinate command on the design editor's sketch listener, OrdinateDimensionPlugin's clicks on the
	/// sketch view): the first click takes the rectangle's bottom line as the baseline, the second its
	/// corner as the origin, the third the base dimension's text; the plugin tells its steps apart by
	/// its pick areas, and each step shows its own hint.
	/// </summary>
	public class SketchOrdinateDimensionTests
	{
		[Fact]
		public void AnOrdinateDimensionTakesItsBaselineThenItsOriginAndIsPlaced()
		{
			ClientContext client = tests.p002.ClientRun.Ensure();
			Profile user = tests.p002.ClientRun.UserProfileWithDefaults(client, false);
			Profile profile = new Profile();
			UnitOptions.setPrototypeDefaults(profile);
			IDesignSession session = client.allocateDesignSessionFactory().newEmptyPartSession(client.getUserContext(), profile, "Part1", false, null);
			DesignContext context = new DesignContext();
			context.setRootSession(session, false);
			tests.p002.ClientRun.WithCommandCenter(() =>
			{
				DesignEditor editor = new DesignEditor(context, new com.renvonix.engineering.ui.EditorPluginFactory(new com.renvonix.engineering.ui.EditorPlugin[] { new PartModule().getEditorPlugin(user) }), false, true, new com.renvonix.ui.StandardBrowser.CreationProperties(200));
				try
				{
					editor.setSize(800, 600);
					editor.show();
					context.select(session.getWorkspace().getOwnedDesign().getPlanes().front());
					SketchListener listener = editor.createSketchListener(false);
					IBlockDefinitionSession sketch = listener.getSession();
					((IBlockDefinitionSessionReplicated)sketch).addRectangle(sketch.newReferencePoint(new PointUV(0, 0)), sketch.newReferencePoint(new PointUV(0.02, 0.01)), true, false, new EntityHeaderProperties(0, null));
					tests.p002.ClientRun.AwaitNotifications(session);
					EngineeringCommandFactory.newSketchOrdinateDimension(editor).execute();
					com.renvonix.ui.directX.GeometryCanvas canvas = listener.getActiveCanvas();
					System.Func<double, double, com.ms.wfc.ui.Point> at = (u, v) => canvas.worldToScreen(new PointXYZ(u, v, 0));
					OrdinateDimensionPlugin plugin = (OrdinateDimensionPlugin)listener.getActivePlugin();

					com.ms.wfc.ui.Point baseline = at(0.01, 0), origin = at(0.0005, 0), text = at(-0.005, -0.005);
					// Each click is a step of the UI thread: the sketch's notifications reach the listener after it, before the window closes.
					tests.p002.ClientRun.Step(session, () => plugin.click(baseline.x, baseline.y));
					string originHint = editor.getStatusBar().getHintItem().getText();
					tests.p002.ClientRun.Step(session, () => plugin.click(origin.x, origin.y));
					tests.p002.ClientRun.Step(session, () => { plugin.updateMoveLocation(text.x, text.y); plugin.click(text.x, text.y); });

					Assert.Equal(1, sketch.getDefinition().getDimensions().size());
					Assert.Equal("PICK_ORIGINE", originHint);
				}
				finally
				{
					editor.dispose();
				}
			});
		}
	}
}
