using com.renvonix.client;
using com.renvonix.design;
using com.renvonix.design.client;
using com.renvonix.design.ui;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.utils;
using Xunit;

namespace tests.p006
{
	/// <summary>
	/// What FILE > New > Part builds for its editor (ClientShell.OpenDesign.onUpdate → DesignEditor →
	/// DesignBrowser): the design tree's selector for the new part's DesignContext; then the rule that
	/// refuses an extrude of zero depth (ExtrudeSketchMediator.canCommit asks the blind end
	/// condition, DepthCondition.isValid).
	/// </summary>
	public class DesignEditorTests
	{
		private static DesignContext NewPart(out IDesignSession session)
		{
			ClientContext client = tests.p002.ClientRun.Ensure();
			Profile profile = new Profile();
			UnitOptions.setPrototypeDefaults(profile);
			session = client.allocateDesignSessionFactory().newEmptyPartSession(client.getUserContext(), profile, "Part1", false, null);
			DesignContext context = new DesignContext();
			context.setRootSession(session, false);
			return context;
		}

		[Fact]
		public void ANewPartsDesignTreeAdaptsThePart()
		{
			IDesignSession session;
			DesignContext context = NewPart(out session);

			DesignAdapterSelector selector = DesignAdapterSponsorFactory.newSelector(context);

			Assert.NotNull(selector.getAdapter(context.getCurrentDesign()));
		}

		/// <summary>
		/// The design tree paints the part's node, selected, with its icon from the feature viewer's icons and in the
		/// style sheet's highlight text colour (DesignExplorer's image list and ContextExplorer's colours had lost their
		/// initializers: every paint of the tree stopped at a NullReferenceException).
		/// </summary>
		[Fact]
		public void TheDesignTreePaintsThePartsSelectedNode()
		{
			IDesignSession session;
			DesignContext context = NewPart(out session);
			DesignExplorer explorer = new DesignExplorer();
			explorer.getTree().setSize(200, 100);
			explorer.getTree().createHandle();
			explorer.getTree().addNode(new com.renvonix.ui.AdaptedTreeNode((com.renvonix.ui.ITreeAdapter)DesignAdapterSponsorFactory.newSelector(context).getAdapter(context.getCurrentDesign())));
			((com.fenvovio.jgl.Sequence)typeof(com.renvonix.engineering.ui.ContextExplorer).GetField("selectedItems", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(explorer)).add(context.getCurrentDesign());
			com.ms.wfc.ui.Bitmap bitmap = new com.ms.wfc.ui.Bitmap(200, 100);
			com.ms.wfc.ui.Graphics graphics = bitmap.getGraphics();
			graphics.setOpaque(false);

			explorer.paintNodes(explorer.getTree().getNodes(), new com.ms.wfc.ui.PaintEvent(graphics, new com.ms.wfc.ui.Rectangle(0, 0, 200, 100)), new com.fenvovio.jgl.Array());
			graphics.dispose();

			com.ms.wfc.ui.Rectangle node = explorer.getTree().getNodes()[0].getBounds();
			Assert.Equal(com.renvonix.ui.StyleSheet.getSingleton().getHighlightColor().getRGB() & 0xffffff, bitmap.getPixel(node.x + 1, node.y + 1).getRGB() & 0xffffff);
		}

		[Fact]
		public void AnExtrudeDepthOfZeroIsRefusedAndAnyOtherTaken()
		{
			IDesignSession session;
			NewPart(out session);
			IDesign design = session.getWorkspace().getOwnedDesign();
			IDesignSketchSession sketchSession = session.newSketchSession(null, (IRemotePlaneProducerXYZ)design.getPlanes().front(), "Sketch1");
			((IBlockDefinitionSessionReplicated)sketchSession).addRectangle(sketchSession.newReferencePoint(new PointUV(0, 0)), sketchSession.newReferencePoint(new PointUV(0.02, 0.01)), true, false, new EntityHeaderProperties(0, null));
			sketchSession.commit();
			IDesignSketch sketch = (IDesignSketch)design.getSketches().front();
			IEngineeringSessionReplicated parameters = (IEngineeringSessionReplicated)session;

			IBoundaryCondition zero = session.newBlindEndCondition(sketch.getSketchCentroidProducer(), sketch.getNormalProducer(), parameters.newDoubleParameter(null, new java.lang.Double(0.0)), false);
			IBoundaryCondition depth = session.newBlindEndCondition(sketch.getSketchCentroidProducer(), sketch.getNormalProducer(), parameters.newDoubleParameter(null, new java.lang.Double(-0.005)), false);

			Assert.False(zero.isValid());
			Assert.True(depth.isValid());
		}

		/// <summary>
		/// 3D sketch mode (CMD_SKETCH3D_MODE → DesignEditor.createSketchXYZListener) pushes a
		/// SketchXYZContext on the part's context, which starts a new 3D sketch session; a line from
		/// two typed points (LineXYZPlugin) and the context's commit leave the part with one 3D sketch.
		/// </summary>
		[Fact]
		public void A3DSketchWithALineIsAddedToThePart()
		{
			IDesignSession session;
			DesignContext context = NewPart(out session);
			com.renvonix.design.client.sketchXYZ.SketchXYZContext sketchContext = new com.renvonix.design.client.sketchXYZ.SketchXYZContext(context, true);

			sketchContext.pushContextNow();
			com.renvonix.design.sketchXYZ.ISketchXYZSessionReplicated sketchSession = (com.renvonix.design.sketchXYZ.ISketchXYZSessionReplicated)sketchContext.getSession();
			sketchSession.newLinePrimitive(sketchSession.newReferencePoint(PointXYZ.ORIGIN_XYZ), sketchSession.newReferencePoint(new PointXYZ(0.02, 0.01, 0.005)), true, false, new EntityHeaderProperties(0, null));
			Assert.Equal(1, sketchContext.getSession().getSketch().getNormalPrimitives().size());
			sketchContext.commit();

			Assert.Equal(1, session.getWorkspace().getOwnedDesign().getSketchXYZs().size());
		}

		/// <summary>
		/// Each update of the 3D sketch (SketchXYZListener.updateAll) forces an adapter for every primitive through
		/// SketchXYZAdapterSponsorFactory's sponsors; the figure sponsor's label factories had lost their initializers,
		/// so a line clicked in 3D sketch mode stopped every update at a NullReferenceException.
		/// </summary>
		[Fact]
		public void A3DSketchsLineIsAdaptedByTheSketchsSponsors()
		{
			IDesignSession session;
			DesignContext context = NewPart(out session);
			com.renvonix.design.client.sketchXYZ.SketchXYZContext sketchContext = new com.renvonix.design.client.sketchXYZ.SketchXYZContext(context, true);
			sketchContext.pushContextNow();
			com.renvonix.design.sketchXYZ.ISketchXYZSessionReplicated sketchSession = (com.renvonix.design.sketchXYZ.ISketchXYZSessionReplicated)sketchContext.getSession();
			sketchSession.newLinePrimitive(sketchSession.newReferencePoint(PointXYZ.ORIGIN_XYZ), sketchSession.newReferencePoint(new PointXYZ(0.02, 0.01, 0)), true, false, new EntityHeaderProperties(0, null));
			com.renvonix.design.app.sketchXYZ.SketchXYZListener listener = (com.renvonix.design.app.sketchXYZ.SketchXYZListener)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(com.renvonix.design.app.sketchXYZ.SketchXYZListener));
			typeof(com.renvonix.design.app.sketchXYZ.SketchXYZListener).GetField("context", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(listener, sketchContext);
			AdapterSelector selector = new AdapterSelector();

			com.renvonix.design.app.sketchXYZ.SketchXYZAdapterSponsorFactory.registerAllSponsors(selector, listener);

			Assert.NotNull(selector.forceAdapter(sketchContext.getDefinition().getNormalPrimitives().front()));
		}

		/// <summary>
		/// The 3D sketch's tangent arc (CMD_SKETCH3D_CIRCULEARC_TSE) makes its tool from the tool's class, as
		/// SketchXYZPluginCommand does; the tool's source pick follows the figure tools' end point pick
		/// (FigurePrimitivePlugin.PICK_END_POINT), whose lost initializer kept the class from loading.
		/// </summary>
		[Fact]
		public void The3DSketchsTangentArcToolIsMade()
		{
			Assert.NotNull(java.lang.Class.FromType(typeof(com.renvonix.design.app.sketchXYZ.TangentCircularArcXYZPlugin)).newInstance());
		}

		/// <summary>
		/// The tangent arc started at the start of a quarter arc (centre the origin, from (0.01, 0, 0) to (0, 0.01, 0))
		/// and ended at (0.02, 0.01, 0) is tangent to it there: its centre lies on that arc's radius through the
		/// start, at (0.02, 0, 0).
		/// </summary>
		[Fact]
		public void A3DTangentArcFromAnArcsStartIsTangentAtThatStart()
		{
			IDesignSession session;
			com.renvonix.design.client.sketchXYZ.SketchXYZContext sketchContext = new com.renvonix.design.client.sketchXYZ.SketchXYZContext(NewPart(out session), true);
			sketchContext.pushContextNow();
			com.renvonix.design.sketchXYZ.ISketchXYZSessionReplicated sketchSession = (com.renvonix.design.sketchXYZ.ISketchXYZSessionReplicated)sketchContext.getSession();
			PointXYZ start = new PointXYZ(0.01, 0, 0);
			object source = sketchSession.newCircularArcPrimitive(sketchSession.newReferencePoint(PointXYZ.ORIGIN_XYZ), sketchSession.newReferencePoint(start), sketchSession.newReferencePoint(new PointXYZ(0, 0.01, 0)), new PlaneXYZ(PointXYZ.ORIGIN_XYZ, new VectorXYZ(0, 0, 1)), true, true, false, new EntityHeaderProperties(0, null));
			object tool = java.lang.Class.FromType(typeof(com.renvonix.design.app.sketchXYZ.TangentCircularArcXYZPlugin)).newInstance();
			System.Reflection.BindingFlags own = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
			tool.GetType().GetField("tangentPrimitive", own).SetValue(tool, source);
			tool.GetType().GetField("refStart", own).SetValue(tool, sketchSession.newReferencePoint(start));
			tool.GetType().GetField("refEnd", own).SetValue(tool, sketchSession.newReferencePoint(new PointXYZ(0.02, 0.01, 0)));

			PointXYZ center = (PointXYZ)tool.GetType().GetMethod("getCenter", own).Invoke(tool, null);

			Assert.True(center.distance(new PointXYZ(0.02, 0, 0)) < 1e-9, center.ToString());
		}

		/// <summary>
		/// Sheet metal (FILE > New > Sheet Metal Part, then CMD_INSERT_STOCK's tab page): the part's
		/// TabMediator takes the selected sketch and its commit applies a tab to the sheet-metal part.
		/// </summary>
		[Fact]
		public void ATabMadeFromTheSelectedSketchIsAppliedToASheetMetalPart()
		{
			ClientContext client = tests.p002.ClientRun.Ensure();
			Profile profile = new Profile();
			UnitOptions.setPrototypeDefaults(profile);
			IDesignSession session = client.allocateDesignSessionFactory().newEmptyPartSession(client.getUserContext(), profile, "SheetMetal1", true, null);
			DesignContext context = new DesignContext();
			context.setRootSession(session, false);
			IDesign design = session.getWorkspace().getOwnedDesign();
			IDesignSketchSession sketchSession = session.newSketchSession(null, (IRemotePlaneProducerXYZ)design.getPlanes().front(), "Sketch1");
			((IBlockDefinitionSessionReplicated)sketchSession).addRectangle(sketchSession.newReferencePoint(new PointUV(0, 0)), sketchSession.newReferencePoint(new PointUV(0.05, 0.03)), true, false, new EntityHeaderProperties(0, null));
			sketchSession.commit();
			tests.p002.ClientRun.AwaitNotifications(session);
			com.renvonix.design.client.SM.TabMediator tab = (com.renvonix.design.client.SM.TabMediator)context.getTabMediator();

			tab.activate();
			context.select(design.getSketches().front());
			tab.commit();

			IDesignState state = (IDesignState)session.getAllStates().back();
			Assert.True(context.isSheetMetal());
			Assert.IsAssignableFrom<com.renvonix.design.ITabOperation>(state.getOperation());
			Assert.True(state.isApplied());
		}

		/// <summary>
		/// The normal arrow the editor puts on each reference plane (PlaneInstanceFrameAdapter's
		/// DisplayAxis along +Z) has a mesh, its tip 8 × 0.01 out along the normal.
		/// </summary>
		[Fact]
		public void APlaneNormalArrowHasAMeshTippedAlongTheNormal()
		{
			FigureXYZ arrow = new DisplayAxis(PointXYZ.ORIGIN_XYZ, VectorXYZ.UNIT_NORMAL_Z).getFigure();
			float[] vertices = arrow.getVertexData().get();
			float tip = float.MinValue;
			for (int i = 2; i < vertices.Length; i += 3) tip = System.Math.Max(tip, vertices[i]);
			Assert.Equal(0.08, tip, 6);
		}

		/// <summary>A key hook as collaboration's KeyFilter is one, noting the keys it is called with.</summary>
		private sealed class KeyNotingHook : com.renvonix.ui.Hook
		{
			public string keys = "";

			public KeyNotingHook() : base(2) { }

			public override int callback(int code, int wParam, int lParam)
			{
				keys += (char)wParam;
				return base.callback(code, wParam, lParam);
			}
		}

		/// <summary>Queues a key press for the control's window, as the window system does (Mono's own queue).</summary>
		private static void PostKeyDown(System.Windows.Forms.Control control, char key)
		{
			System.Type xplat = typeof(System.Windows.Forms.Form).Assembly.GetType("System.Windows.Forms.XplatUI");
			System.Type msg = typeof(System.Windows.Forms.Form).Assembly.GetType("System.Windows.Forms.Msg");
			xplat.GetMethod("PostMessage", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public, null, new System.Type[] { typeof(System.IntPtr), msg, typeof(System.IntPtr), typeof(System.IntPtr) }, null)
				.Invoke(null, new object[] { control.Handle, System.Enum.ToObject(msg, 0x100), (System.IntPtr)key, (System.IntPtr)1 });
		}

		/// <summary>
		/// The key hook that every design editor sets up (collaboration's KeyFilter, a ui Hook of type
		/// WH_KEYBOARD on the UI thread) is called with each key of the thread's window loop, passes it
		/// on to its window, and once terminated is called no more.
		/// </summary>
		[Fact]
		public void EditorKeyHookSeesKeysPassesThemOnAndComesOff()
		{
			System.Windows.Forms.Form form = new System.Windows.Forms.Form();
			System.Windows.Forms.TextBox box = new System.Windows.Forms.TextBox();
			form.Controls.Add(box);
			string received = "";
			box.KeyDown += (s, e) => received += (char)e.KeyValue;
			KeyNotingHook hook = null;
			form.Shown += (s, e) =>
			{
				hook = new KeyNotingHook();
				PostKeyDown(box, 'A');
				form.BeginInvoke((System.Action)(() =>
				{
					hook.terminate();
					PostKeyDown(box, 'B');
					form.BeginInvoke((System.Action)form.Close);
				}));
			};
			System.Windows.Forms.Timer stop = new System.Windows.Forms.Timer { Interval = 10000 };
			stop.Tick += (s, e) => form.Close();
			stop.Start();
			System.Windows.Forms.Application.Run(form);
			stop.Dispose();

			Assert.Equal("A", hook.keys);
			Assert.Equal("AB", received);
		}
	}
}
