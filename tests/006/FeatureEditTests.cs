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
			tests.p002.ClientRun.Step(session, () =>
			{
				extrude.activate();
				context.clearSelection();
				context.select(design.getSketches().front());
			});
			tests.p002.ClientRun.Step(session, () => extrude.setDepth(new java.lang.Double(0.01)));
			tests.p002.ClientRun.Step(session, extrude.commit);
			Assert.Equal(0.01, ((IDesignPart)design).getSolidBody().getExtents().upper.z, 9);

			tests.p002.ClientRun.Step(session, () => extrude.setCurrentOperation(((IDesignState)session.getAllStates().back()).getOperation()));
			tests.p002.ClientRun.Step(session, () => extrude.setDepth(new java.lang.Double(0.025)));
			tests.p002.ClientRun.Step(session, extrude.commit);

			Assert.Equal(1, session.getAllStates().size());
			Assert.Equal(0.025, ((IDesignPart)design).getSolidBody().getExtents().upper.z, 9);
		}

		/// <summary>
		/// A circular pattern's spacing (the feature and the topology pattern) typed right after its step
		/// starts, before anything has read it: the pattern takes it (it was read before the mediator made
		/// its parameters: a NullReferenceException).
		/// </summary>
		[Fact]
		public void ACircularPatternsSpacingSetBeforeItIsReadIsTaken()
		{
			ClientContext client = tests.p002.ClientRun.Ensure();
			Profile profile = new Profile();
			UnitOptions.setPrototypeDefaults(profile);
			IDesignSession session = client.allocateDesignSessionFactory().newEmptyPartSession(client.getUserContext(), profile, "Part1", false, null);
			DesignContext context = new DesignContext();
			context.setRootSession(session, false);
			TopologyCircularPatternMediator topology = context.getTopologyCircularPatternMediator();
			tests.p002.ClientRun.Step(session, topology.activate);
			tests.p002.ClientRun.Step(session, () => topology.setSpacing(AngleUV.fromDegrees(45)));
			Assert.Equal(45, topology.getSpacing().getAngle().getDegrees(), 9);
			tests.p002.ClientRun.Step(session, topology.cancel);

			FeatureCircularPatternMediator feature = context.getFeatureCircularPatternMediator();
			tests.p002.ClientRun.Step(session, feature.activate);
			tests.p002.ClientRun.Step(session, () => feature.setSpacing(AngleUV.fromDegrees(45)));
			Assert.Equal(45, feature.getSpacing().getAngle().getDegrees(), 9);
			tests.p002.ClientRun.Step(session, feature.cancel);
		}

		/// <summary>
		/// CUT_HOLE's page (HolePage) on a part's editor: a thread series picked in its combo gives the hole the
		/// series' first thread, and a custom thread length typed into its edit reaches the hole (the three
		/// handlers that the page binds by name, and the series names and thread lengths, were missing: the page
		/// did not open).
		/// </summary>
		[Fact]
		public void TheHolePagesSeriesGivesTheHoleItsThreadAndACustomLengthReachesIt()
		{
			ClientContext client = tests.p002.ClientRun.Ensure();
			Profile profile = new Profile();
			UnitOptions.setPrototypeDefaults(profile);
			DesignContext context = new DesignContext();
			context.setRootSession(client.allocateDesignSessionFactory().newEmptyPartSession(client.getUserContext(), profile, "Part1", false, null), false);
			// The page takes the part's context from its editor; the editor's window (its 3D view needs the Command
			// Center) is left out.
			System.Reflection.BindingFlags field = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
			com.renvonix.design.app.DesignEditor editor = (com.renvonix.design.app.DesignEditor)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(com.renvonix.design.app.DesignEditor));
			typeof(com.renvonix.design.ui.DesignBrowser).GetField("context", field).SetValue(editor, context);
			com.renvonix.design.app.HolePage page = new com.renvonix.design.app.HolePage(editor, true);
			try
			{
				com.ms.wfc.ui.ComboBox series = (com.ms.wfc.ui.ComboBox)typeof(com.renvonix.design.app.HolePage).GetField("seriesComboBox", field).GetValue(page);
				for (int i = 0; i < series.getItemCount(); i++)
					if (series.getItem(i).ToString() == "Metric Coarse")
						series.setSelectedIndex(i);
				Assert.Equal("M6x1", context.getHoleMediator().getTappedThread().getName());

				((com.ms.wfc.ui.ComboBox)typeof(com.renvonix.design.app.HolePage).GetField("threadLengthComboBox", field).GetValue(page)).setSelectedIndex(1);
				com.renvonix.engineering.ui.DistanceEdit custom = (com.renvonix.engineering.ui.DistanceEdit)typeof(com.renvonix.design.app.HolePage).GetField("customThreadLengthDistanceEdit", field).GetValue(page);
				Assert.True(custom.getEnabled());
				custom.setValue(0.012);
				custom.onValueChanged(com.ms.wfc.core.Event.EMPTY);
				Assert.Equal(0.012, context.getHoleMediator().getThreadLength(), 9);
			}
			finally
			{
				page.dispose();
			}
		}

		/// <summary>
		/// CUT_HOLE on a part twice: a countersunk drilled hole's drill angle set to 100° the first time is the
		/// angle that the next hole of that kind starts with (before, the countersink angle, 82° or 90°, was
		/// remembered as the drill angle).
		/// </summary>
		[Fact]
		public void TheNextCountersunkDrilledHoleStartsWithTheDrillAngleSetBefore()
		{
			ClientContext client = tests.p002.ClientRun.Ensure();
			Profile profile = new Profile();
			UnitOptions.setPrototypeDefaults(profile);
			DesignContext context = new DesignContext();
			IDesignSession session = client.allocateDesignSessionFactory().newEmptyPartSession(client.getUserContext(), profile, "Part1", false, null);
			context.setRootSession(session, false);
			HoleMediator hole = context.getHoleMediator();
			tests.p002.ClientRun.Step(session, () =>
			{
				hole.activate();
				hole.setCurrentHole(hole.getCounterSunkDrilledHole());
				hole.getCounterSunkDrilledHole().setAngle(AngleUV.fromDegrees(100.0));
			});
			tests.p002.ClientRun.Step(session, hole.cancel);
			tests.p002.ClientRun.Step(session, () =>
			{
				hole.activate();
				hole.setCurrentHole(hole.getCounterSunkDrilledHole());
			});

			Assert.Equal(100.0, hole.getCounterSunkDrilledHole().getAngle().getDegrees(), 9);
			tests.p002.ClientRun.Step(session, hole.cancel);
		}

		/// <summary>
		/// The countersunk hole that the hole page offers, at an 82° sink: its shaft starts where the sink cone
		/// ends, the radial step over the tangent of half the angle below the face, as the cone's own step is
		/// built (before, the arctangent of the angle times the step).
		/// </summary>
		[Fact]
		public void ACountersunkHolesShaftStartsWhereItsSinkConeEnds()
		{
			ClientContext client = tests.p002.ClientRun.Ensure();
			Profile profile = new Profile();
			UnitOptions.setPrototypeDefaults(profile);
			DesignContext context = new DesignContext();
			IDesignSession session = client.allocateDesignSessionFactory().newEmptyPartSession(client.getUserContext(), profile, "Part1", false, null);
			context.setRootSession(session, false);
			HoleMediator hole = context.getHoleMediator();
			CounterSunkHole sunk = null;
			tests.p002.ClientRun.Step(session, () =>
			{
				hole.activate();
				hole.setCurrentHole(sunk = hole.getCounterSunkHole());
				sunk.setCounterSinkAngle(AngleUV.fromDegrees(82.0));
			});

			double step = (sunk.getCounterSinkDiameter() - sunk.getDiameter()) / 2.0;
			Assert.True(step > 0.0);
			Assert.Equal(-step / System.Math.Tan(AngleUV.fromDegrees(41.0).getRadians()), sunk.getShaftStartDepth(), 9);
			tests.p002.ClientRun.Step(session, hole.cancel);
		}

		/// <summary>
		/// ACIS_DRAFT's page (DraftPage) on a part's editor, its draft mediator active as DraftListener leaves it:
		/// the page opens on a new draft's angle, DraftMediator.defaultAngle (lost: the page's constructor stopped
		/// at a NullReferenceException), zero, which holds OK back until an angle is typed.
		/// </summary>
		[Fact]
		public void TheDraftPageOpensOnTheMediatorsDefaultAngle()
		{
			ClientContext client = tests.p002.ClientRun.Ensure();
			Profile profile = new Profile();
			UnitOptions.setPrototypeDefaults(profile);
			DesignContext context = new DesignContext();
			context.setRootSession(client.allocateDesignSessionFactory().newEmptyPartSession(client.getUserContext(), profile, "Part1", false, null), false);
			com.renvonix.design.app.DesignEditor editor = (com.renvonix.design.app.DesignEditor)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(com.renvonix.design.app.DesignEditor));
			typeof(com.renvonix.design.ui.DesignBrowser).GetField("context", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(editor, context);
			context.getDraftMediator().activate();
			com.renvonix.design.app.DraftPage page = new com.renvonix.design.app.DraftPage(editor);
			try
			{
				Assert.Equal(0d, context.getDraftMediator().getDraftAngle().getDoubleValue());
				Assert.False(context.getDraftMediator().canCommit());
			}
			finally
			{
				page.dispose();
			}
		}

		/// <summary>
		/// CUT_SHELL's page (ShellPage) on a part's editor: a click on its multi-thickness face list while no
		/// row has the focus (the list is empty until faces are picked) leaves the face thickness edit disabled
		/// (the focused item was read without a check: the click stopped at a NullReferenceException).
		/// </summary>
		[Fact]
		public void AClickOnTheShellPagesEmptyFaceListLeavesTheFaceThicknessDisabled()
		{
			ClientContext client = tests.p002.ClientRun.Ensure();
			Profile profile = new Profile();
			UnitOptions.setPrototypeDefaults(profile);
			DesignContext context = new DesignContext();
			context.setRootSession(client.allocateDesignSessionFactory().newEmptyPartSession(client.getUserContext(), profile, "Part1", false, null), false);
			System.Reflection.BindingFlags field = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
			com.renvonix.design.app.DesignEditor editor = (com.renvonix.design.app.DesignEditor)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(com.renvonix.design.app.DesignEditor));
			typeof(com.renvonix.design.ui.DesignBrowser).GetField("context", field).SetValue(editor, context);
			com.renvonix.design.app.ShellPage page = new com.renvonix.design.app.ShellPage(editor);
			try
			{
				((com.ms.wfc.ui.Control)typeof(com.renvonix.design.app.ShellPage).GetField("facesList", field).GetValue(page)).onClick(com.ms.wfc.core.Event.EMPTY);
				Assert.False(((com.ms.wfc.ui.Control)typeof(com.renvonix.design.app.ShellPage).GetField("faceThicknessEdit", field).GetValue(page)).getEnabled());
			}
			finally
			{
				page.dispose();
			}
		}

		/// <summary>
		/// BOSS_LOFT's page (LoftPage) on a part's editor, its loft mediator active with a guide sketch picked:
		/// the guides turned off and on twice on the page come back each time (the page stashed the guides into
		/// the very list it had handed the mediator, so the second turn-off copied that list into itself
		/// without end and then emptied it).
		/// </summary>
		[Fact]
		public void TheLoftPagesGuidesTurnedOffAndOnTwiceComeBack()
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
			System.Reflection.BindingFlags field = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
			com.renvonix.design.app.DesignEditor editor = (com.renvonix.design.app.DesignEditor)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(com.renvonix.design.app.DesignEditor));
			typeof(com.renvonix.design.ui.DesignBrowser).GetField("context", field).SetValue(editor, context);
			LoftMediator loft = context.getLoftMediator();
			loft.activate();
			com.renvonix.design.app.LoftPage page = new com.renvonix.design.app.LoftPage(editor);
			try
			{
				com.fenvovio.jgl.Sequence guides = new com.fenvovio.jgl.Array();
				guides.add(design.getSketches().front());
				loft.setIsGuideEnabled(true);
				loft.setSelectedGuideCurveList(guides);
				com.ms.wfc.ui.CheckBox check = (com.ms.wfc.ui.CheckBox)typeof(com.renvonix.design.app.LoftPage).GetField("guideCurvesCheckBox", field).GetValue(page);
				foreach (bool on in new bool[] { false, true, false, true })
				{
					check.setChecked(on);
					check.onClick(com.ms.wfc.core.Event.EMPTY);
				}
				Assert.Equal(1, loft.getSelectedGuideCurveList().size());
			}
			finally
			{
				page.dispose();
			}
		}

		/// <summary>
		/// INSERT_POINT's page (PointSpecificationPage) on a part's editor, opened on a point projected onto a plane:
		/// the point mediator then holds the point's u and v offsets and no third coordinate (as
		/// PlaneProjectedPointProducer.getCoordinates gives them), and the page shows the offsets (it read the
		/// missing third: the page's constructor stopped at a NullReferenceException).
		/// </summary>
		[Fact]
		public void ThePointPageOpensOnAProjectedPointsTwoOffsets()
		{
			ClientContext client = tests.p002.ClientRun.Ensure();
			Profile profile = new Profile();
			UnitOptions.setPrototypeDefaults(profile);
			DesignContext context = new DesignContext();
			context.setRootSession(client.allocateDesignSessionFactory().newEmptyPartSession(client.getUserContext(), profile, "Part1", false, null), false);
			System.Reflection.BindingFlags field = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
			com.renvonix.design.app.DesignEditor editor = (com.renvonix.design.app.DesignEditor)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(com.renvonix.design.app.DesignEditor));
			typeof(com.renvonix.design.ui.DesignBrowser).GetField("context", field).SetValue(editor, context);
			PointSpecificationMediator point = context.getPointSpecificationMediator();
			point.activate();
			point.setCoordinates(new double[] { 0.01, 0.02, 0 });
			point.getCoordinates()[2] = null;
			com.renvonix.design.app.PointSpecificationPage page = new com.renvonix.design.app.PointSpecificationPage(editor);
			try
			{
				Assert.Equal(0.01, ((com.renvonix.engineering.ui.DistanceEdit)typeof(com.renvonix.design.app.PointSpecificationPage).GetField("xValue", field).GetValue(page)).getDoubleValue(), 9);
			}
			finally
			{
				page.dispose();
			}
		}

		/// <summary>
		/// The angle fields of the feature pages (AngleEdit) describe their angle and spinner increment to
		/// the designer through their class info, after the measurement edit's own properties, each of them.
		/// </summary>
		[Fact]
		public void TheAngleEditsClassInfoGivesItsAngleAndSpinnerIncrement()
		{
			System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();
			new com.renvonix.engineering.ui.AngleEdit.ClassInfo().getProperties(new PropertyNames(names));
			Assert.Equal(new[] { "angle", "spinnerIncrement" }, names.GetRange(names.Count - 2, 2));
			Assert.All(names, name => Assert.NotNull(name));
		}

		private class PropertyNames : com.ms.wfc.core.IProperties
		{
			private readonly System.Collections.Generic.List<string> names;

			public PropertyNames(System.Collections.Generic.List<string> names)
			{
				this.names = names;
			}

			public void add(com.ms.wfc.core.PropertyInfo property)
			{
				names.Add(property == null ? null : property.getName());
			}
		}
	}
}
