using com.renvonix.engineering.client;
using com.renvonix.geometry;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using Xunit;

namespace tests.p006
{
	/// <summary>
	/// SKETCH_LINE in the part editor as a user starts it: the click on a plane in the 3D view picks
	/// the plane's mesh, which has its frame's priority (PlaneInstanceFrameAdapter sets the frame's
	/// default mesh ID before building its meshes); then the line tool sets up its snap angles from
	/// the user's default sketch options (AngleInferenceConsort reads the extra angles as Doubles).
	/// </summary>
	public class SketchStartTests
	{
		[Fact]
		public void AClickOnAPlaneInTheViewPicksItsMeshWithTheFramesPriority()
		{
			tests.p017.ClientStart.Ensure();
			GeometryCanvas canvas = new GeometryCanvas();
			canvas.setSize(new com.ms.wfc.ui.Point(200, 150));
			canvas.getHandle();
			canvas.getTextSize("x");
			canvas.setSceneTransform(TransformXYZ.IDENTITY_TRANSFORM);
			FrameAdapter plane = canvas.getRoot().newChild();
			plane.setDefaultMeshID(0x80);

			plane.newWireMesh(new RectangleUV(new ExtentUV(-2, -2, 2, 2)));
			GeometryPick pick = canvas.pickAtLocation(100, 75);

			Assert.Equal(1, pick.countPickPaths());
			Assert.Equal(0x80, pick.getPickPath(0).getMeshID());
		}

		/// <summary>
		/// A length or angle typed for the line in progress drops the inferences that would clash
		/// with it: the table is found by the plugin's figure and parameter constants.
		/// </summary>
		[Fact]
		public void ATypedLineAngleConflictsWithTheAngleInferencesAndNothingElseDoes()
		{
			com.fenvovio.jgl.Sequence angle = com.renvonix.engineering.app.ConflictingInferredConstraints.getConflictingConstraints(com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin.LINE, com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin.LINE_ANGLE);
			com.fenvovio.jgl.Sequence none = com.renvonix.engineering.app.ConflictingInferredConstraints.getConflictingConstraints(com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin.CIRCLE, com.renvonix.engineering.app.BlockPrimitiveDimensionPreviewPlugin.LINE_ANGLE);

			Assert.Equal(5, angle.size());
			Assert.True(angle.contains(new java.lang.Integer(4)));
			Assert.Equal(0, none.size());
		}

		/// <summary>
		/// While the line tool previews, each inference icon is placed at a position that the symbol
		/// frame builder offers on the figure; DisplaySymbol takes those positions as PointXYZ.
		/// </summary>
		[Fact]
		public void AnInferenceIconGoesToAPositionOnTheLineInThePreview()
		{
			tests.p017.ClientStart.Ensure();
			GeometryCanvas canvas = new GeometryCanvas();
			canvas.getHandle();
			LineUV line = new LineUV(new PointUV(1, 2), new PointUV(5, 2));
			com.fenvovio.jgl.Sequence positions = new com.renvonix.engineering.app.ConstraintSymbolFrameBuilder(new NoListener(), null).getAvailablePositionsOnSource(line);
			com.fenvovio.jgl.Array images = new com.fenvovio.jgl.Array();
			images.add(new com.fenvovio.jgl.Pair(new java.lang.Integer(1), new com.fenvovio.jgl.Pair(positions.at(1), new java.lang.Integer(-1))));
			com.renvonix.engineering.app.DisplaySymbol symbol = new com.renvonix.engineering.app.DisplaySymbol(line);
			symbol.setImages(images);
			FrameAdapter frame = canvas.getRoot().newChild();

			symbol.updateFrame(frame);

			Assert.Equal(new PointXYZ(5, 2, 0).ToString(), frame.getChild(0).getTransform().transform(new PointXYZ(0, 0, 0)).ToString());
		}

		class NoListener : com.renvonix.engineering.ui.ISketchListener
		{
			public void setPlugin(com.renvonix.engineering.ui.ISketchPlugin plugin) { }
			public string getActionTextResourceID() { return null; }
			public com.renvonix.utils.Alerter getConstraintSymbolAlerter() { return null; }
			public com.renvonix.engineering.client.ConstraintSymbolConsort getConstraintSymbolConsort() { return null; }
			public com.renvonix.utils.ColorScheme getColorScheme() { return null; }
			public com.fenvovio.jgl.Sequence getGuidePrimitives() { return null; }
			public com.fenvovio.jgl.Sequence getDisplayPrimitives() { return null; }
			public com.renvonix.engineering.ISketchConstraintSession getSketchConstraintSession() { return null; }
			public PointUV getUnsnappedPoint(int u, int v) { return null; }
			public GeometryCanvas getActiveCanvas() { return null; }
		}

		[Fact]
		public void TheLineToolsSnapAnglesComeFromTheDefaultSketchOptions()
		{
			Profile user = tests.p002.ClientRun.Ensure().getUserProfile();
			object saved = user.getValue(com.renvonix.client.IUserProfileKeys.SKETCH_OPTIONS_PROFILE_KEY);
			Profile options = new Profile();
			SketchOptionsMediator.setDefaults(options);
			user.setValue(com.renvonix.client.IUserProfileKeys.SKETCH_OPTIONS_PROFILE_KEY, options);
			try
			{
				AngleInferenceConsort consort = new AngleInferenceConsort(null);
				consort.setupAngularSnapAxes();

				PointUV snap = consort.getNearestAngleSnapPoint(PointUV.ORIGIN_UV, new PointUV(System.Math.Cos(0.53), System.Math.Sin(0.53)), 0.1, false);
				Assert.NotNull(snap);
			}
			finally
			{
				user.setValue(com.renvonix.client.IUserProfileKeys.SKETCH_OPTIONS_PROFILE_KEY, saved);
			}
		}

		/// <summary>A 3D constraint's second pick clears the first: the selection's change adds nothing, and the 3D sketch's
		/// context observer passes its first added element, none, on to the active tool.</summary>
		[Fact]
		public void ASelectionChangeThatAddsNothingReachesThe3DSketchWithoutAPoint()
		{
			com.renvonix.design.app.sketchXYZ.SketchXYZListener listener = (com.renvonix.design.app.sketchXYZ.SketchXYZListener)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(com.renvonix.design.app.sketchXYZ.SketchXYZListener));

			new com.renvonix.design.app.sketchXYZ.SketchXYZListener.ContextObserver(listener).update(null, new Selection());
		}
	}
}
