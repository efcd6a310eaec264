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

		/// <summary>
		/// SNAP_AND_CONSTRAINT_SETTINGS opens on a new SketchOptionsMediator over the user's sketch options;
		/// an extra snap angle is written by OK, and one added after that stays out of the profile until
		/// the next OK (before, the mediator did not open: it took the angle list for an ICloneable).
		/// </summary>
		[Fact]
		public void TheSnapSettingsKeepAnExtraAngleOutOfTheProfileUntilItIsCommitted()
		{
			Profile user = tests.p002.ClientRun.Ensure().getUserProfile();
			object saved = user.getValue(com.renvonix.client.IUserProfileKeys.SKETCH_OPTIONS_PROFILE_KEY);
			Profile options = new Profile();
			SketchOptionsMediator.setDefaults(options);
			user.setValue(com.renvonix.client.IUserProfileKeys.SKETCH_OPTIONS_PROFILE_KEY, options);
			try
			{
				SketchOptionsMediator mediator = new SketchOptionsMediator();
				int defaults = mediator.getAddtnlAngleSnaps().size();
				mediator.addAddtnlAngleSnap(AngleUV.fromDegrees(33));
				mediator.commitPendingChanges();
				mediator.addAddtnlAngleSnap(AngleUV.fromDegrees(44));

				com.fenvovio.jgl.Sequence stored = (com.fenvovio.jgl.Sequence)options.getValue("Sketch Additional Angle Snaps");
				Assert.Equal(defaults + 1, stored.size());
			}
			finally
			{
				user.setValue(com.renvonix.client.IUserProfileKeys.SKETCH_OPTIONS_PROFILE_KEY, saved);
			}
		}

		/// <summary>
		/// The sketch's analysis page with the last finding of two crossing lines chosen, then run again
		/// without the intersection check: the chosen finding is gone and the page gets none (before, the
		/// old index read past the end of the shorter list).
		/// </summary>
		[Fact]
		public void AnAnalysisRunAgainWithFewerFindingsHasNoCurrentFinding()
		{
			com.renvonix.client.ClientContext client = tests.p002.ClientRun.Ensure();
			Profile profile = new Profile();
			com.renvonix.engineering.UnitOptions.setPrototypeDefaults(profile);
			com.renvonix.design.IDesignSession session = client.allocateDesignSessionFactory().newEmptyPartSession(client.getUserContext(), profile, "Part1", false, null);
			new com.renvonix.design.client.DesignContext().setRootSession(session, false);
			com.renvonix.design.IDesignSketchSession sketchSession = session.newSketchSession(null, (IRemotePlaneProducerXYZ)session.getWorkspace().getOwnedDesign().getPlanes().front(), "Sketch1");
			com.renvonix.engineering.IBlockDefinitionSessionReplicated sketch = (com.renvonix.engineering.IBlockDefinitionSessionReplicated)sketchSession;
			sketch.newLinePrimitive(sketchSession.newReferencePoint(new PointUV(0, 0)), sketchSession.newReferencePoint(new PointUV(0.02, 0.02)), true, false, new com.renvonix.engineering.EntityHeaderProperties(0, null));
			sketch.newLinePrimitive(sketchSession.newReferencePoint(new PointUV(0, 0.02)), sketchSession.newReferencePoint(new PointUV(0.02, 0)), true, false, new com.renvonix.engineering.EntityHeaderProperties(0, null));
			BlockAnalysisMediator analysis = new BlockAnalysisMediator(null, sketchSession);
			analysis.analyze();
			int found = analysis.getAnalysisDataListCount();
			analysis.setCurrentAnalysisDataIndex(found - 1);

			analysis.setCheckSelfIntersections(false);
			analysis.analyze();

			Assert.InRange(analysis.getAnalysisDataListCount(), 1, found - 1);
			Assert.Null(analysis.getCurrentAnalysisData());
		}

		/// <summary>
		/// SKETCH_TRIM of the middle of a fixed line between two lines crossing it (addTrim, case 0, as
		/// LineTrimmer takes it): both kept pieces stay fixed.
		/// </summary>
		[Fact]
		public void BothPiecesOfAFixedLineTrimmedBetweenTwoCrossingLinesStayFixed()
		{
			com.renvonix.client.ClientContext client = tests.p002.ClientRun.Ensure();
			Profile profile = new Profile();
			com.renvonix.engineering.UnitOptions.setPrototypeDefaults(profile);
			com.renvonix.design.IDesignSession session = client.allocateDesignSessionFactory().newEmptyPartSession(client.getUserContext(), profile, "Part1", false, null);
			com.renvonix.design.IDesignSketchSession sketchSession = session.newSketchSession(null, (IRemotePlaneProducerXYZ)session.getWorkspace().getOwnedDesign().getPlanes().front(), "Sketch1");
			com.renvonix.engineering.IBlockDefinitionSessionReplicated sketch = (com.renvonix.engineering.IBlockDefinitionSessionReplicated)sketchSession;
			com.renvonix.engineering.EntityHeaderProperties header = new com.renvonix.engineering.EntityHeaderProperties(0, null);
			com.renvonix.engineering.IBlockPrimitive line = sketch.newLinePrimitive(sketchSession.newReferencePoint(new PointUV(0, 0.01)), sketchSession.newReferencePoint(new PointUV(0.03, 0.01)), true, true, header);
			com.fenvovio.jgl.Array crossings = new com.fenvovio.jgl.Array();
			crossings.add(new com.fenvovio.jgl.Pair(new PointUV(0.01, 0.01), sketch.newLinePrimitive(sketchSession.newReferencePoint(new PointUV(0.01, 0)), sketchSession.newReferencePoint(new PointUV(0.01, 0.02)), true, false, header)));
			crossings.add(new com.fenvovio.jgl.Pair(new PointUV(0.02, 0.01), sketch.newLinePrimitive(sketchSession.newReferencePoint(new PointUV(0.02, 0)), sketchSession.newReferencePoint(new PointUV(0.02, 0.02)), true, false, header)));

			sketch.addTrim(line, crossings, new com.fenvovio.jgl.Array(), new com.fenvovio.jgl.Array(), new PointUV(0.015, 0.01), 0);

			int pieces = 0;
			for (com.fenvovio.jgl.ForwardIterator i = ((com.renvonix.engineering.IBlockDefinitionSession)sketchSession).getDefinition().getDisplayPrimitives().start(); !i.atEnd(); i.advance())
			{
				com.renvonix.engineering.IBlockPrimitive piece = (com.renvonix.engineering.IBlockPrimitive)i.get();
				if (System.Math.Abs(piece.getFigure().getStart().v - 0.01) < 1e-9)
				{
					pieces++;
					Assert.True(piece.getPrimaryReferenceFigure().isFixed());
				}
			}
			Assert.Equal(2, pieces);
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
