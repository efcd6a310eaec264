using System.IO;
using com.renvonix.client;
using com.renvonix.design;
using com.renvonix.design.client;
using com.renvonix.drawing;
using com.renvonix.drawing.client;
using com.renvonix.engineering.client;
using com.renvonix.geometry;
using com.renvonix.repository;
using com.renvonix.repository.client;
using Xunit;

namespace tests.p006
{
	/// <summary>
	/// The drawing job behind the licence check: the part file picked in the drawing's part-file dialog
	/// (OpenDialogHelper takes the picked file's item from RepositoryContext.getItemFromRepo, by a
	/// reference made from its path), two views of it on the drawing's sheet, the drawing saved as
	/// SaveDrawingCommand saves it and opened again as ClientShell opens a drawing version.
	/// </summary>
	public class DrawingJobTests : System.IDisposable
	{
		// A drive path, as the save dialog gives: 'C:\x' is the folder 'C:/x' under the working directory.
		private readonly string folder = "p006-drawing-" + System.Guid.NewGuid().ToString("N");

		public DrawingJobTests()
		{
			tests.p002.ClientRun.Ensure();
			Directory.CreateDirectory("C:/" + folder);
		}

		public void Dispose()
		{
			Directory.Delete("C:/" + folder, true);
		}

		private RepositoryVersionReference Save(EngineeringContext context, string name)
		{
			SaveWorkspaceMediator mediator = new SaveWorkspaceMediator(context.getEngineeringSession(), context.getCurrentVersion(), false, false, new DXUTILSLib.DXContextClass().getRenvonixMeshProvider());
			mediator.getCurrentSaveData().setName(name);
			mediator.getCurrentSaveData().setFolderReference(RepositoryReference.createReferenceFromFilePath(@"C:\" + folder).ToString());
			mediator.commit();
			Assert.False(mediator.wasExceptionSavingRootSession(), mediator.getExceptionMessage());
			return mediator.getSaveData(context.getEngineeringSession()).getVersionReference();
		}

		/// <summary>A box part saved as SaveWorkspaceCommand saves it; answers its version.</summary>
		private RepositoryVersionReference SavedPart(string name)
		{
			DesignContext part = new DesignContext();
			part.setRootSession(tests.p017.DesignJobTests.NewExtrudedPart(tests.p017.SaveOpenTests.ClientUserProfile()), false);
			return Save(part, name);
		}

		/// <summary>The drawing's window, as ClientShell opens it with the user's profile, shown.</summary>
		private static com.renvonix.drawing.app.DrawingBrowser ShownBrowser(DrawingContext context)
		{
			com.renvonix.utils.Profile user = tests.p002.ClientRun.UserProfileWithDefaults(ClientContext.getSingleton(), true);
			com.renvonix.drawing.app.DrawingBrowser browser = new com.renvonix.drawing.app.DrawingBrowser(context, new com.renvonix.engineering.ui.EditorPluginFactory(new com.renvonix.engineering.ui.EditorPlugin[] { new com.renvonix.drawing.app.DrawingModule().getEditorPlugin(user) }), true, new com.renvonix.ui.StandardBrowser.CreationProperties(200));
			browser.setSize(800, 600);
			browser.show();
			return browser;
		}

		private static IPrincipalView View(DrawingContext context, RepositoryVersionReference part, PlaneXYZ plane, double u, string name)
		{
			return context.getSession().newPrincipalView(context.getActiveDrawingSheet(), part, null, 0, "Default", new PlaneHolderXYZ(plane), TransformXYZ.IDENTITY_TRANSFORM, new PointUV(u, 0.1), 1, 1, name, false, true, false, false, false, false, false, false, name, false, false, false, false, false, false, false, false, true, true, true, false);
		}

		private static com.renvonix.utils.Profile drawingProfile;

		/// <summary>The user's profile as ClientShell prepares it for a drawing (initializeDesignProfile, initializeDrawingProfile), once.</summary>
		private static com.renvonix.utils.Profile DrawingUserProfile()
		{
			if (drawingProfile == null)
			{
				drawingProfile = tests.p017.SaveOpenTests.ClientUserProfile();
				// Only where the design defaults do not already lead to them (the prototypes are shared), as initializeDrawingProfile.
				if (drawingProfile.getValue(com.renvonix.drawing.app.IDrawingProfileKeys.DRAWING_PROTOTYPE_PRESENT) == null)
					drawingProfile.addPrototype(com.renvonix.drawing.app.DrawingProfilePrototype.getSingleton());
			}
			return drawingProfile;
		}

		[Fact]
		public void ADrawingWithTwoViewsOfAPickedPartFileIsSavedAndOpensAgain()
		{
			ClientContext client = ClientContext.getSingleton();
			SavedPart("Box");

			ItemThumbnail picked = RepositoryContext.getSingleton().getItemFromRepo(RepositoryReference.createReferenceFromFilePath(@"C:\" + folder + @"\Box.AD_PRT"));
			RepositoryVersionReference part = new RepositoryVersionReference(picked.getRepositoryReference(), picked.getCurrentVersionID());
			DrawingContext context = new DrawingContext();
			context.setSession(client.allocateDrawingSessionFactory().newEmptyDrawingSession(client.getUserContext(), DrawingUserProfile(), "Drawing1", null, 1, 1, ExtentUV.EMPTY_UV), true, true);
			View(context, part, PlaneXYZ.PLANE_XY, 0.1, "Front");
			View(context, part, PlaneXYZ.PLANE_ZX, 0.2, "Top");
			TextNoteMediator note = Note(context, "BREAK SHARP EDGES");
			note.commitCurrentAnnotation();
			Assert.Equal(1, context.getActiveDrawingSheet().getAllAnnotationHolders().size());
			RepositoryVersionReference saved = Save(context, "Drawing1");

			IDrawingSession opened = client.allocateDrawingSessionFactory().newRepositorySession(client.getUserContext(), saved, RepositoryContext.getSingleton().getSerializedWorkspace(saved, false), null);
			DrawingContext reopened = new DrawingContext();
			reopened.setSession(opened, true, true);

			Assert.True(File.Exists("C:/" + folder + "/Drawing1.AD_DRW"));
			Assert.Equal(2, reopened.getActiveDrawingSheet().getDrawingViews().size());
			IDrawingView view = (IDrawingView)reopened.getActiveDrawingSheet().getDrawingViews().at(0);
			Assert.Equal(part.getRepositoryItemReference(), view.getDesignVersion().getRepositoryItemReference());
			Assert.Equal(1, reopened.getActiveDrawingSheet().getAllAnnotationHolders().size());
			com.renvonix.engineering.IAnnotationHolder holder = (com.renvonix.engineering.IAnnotationHolder)reopened.getActiveDrawingSheet().getAllAnnotationHolders().at(0);
			string text = ((com.renvonix.engineering.TextNote)holder.getAnnotation()).getRichTextString();
			Assert.True(text.Contains("BREAK SHARP EDGES"), text);
		}

		/// <summary>
		/// A drawing session's change summary that holds the workspace's properties after another note: the drawing's
		/// context takes the workspace's properties again, and a value that only the context held is gone.
		/// </summary>
		[Fact]
		public void ASummaryWithThePropertiesAfterAnotherChangeRefreshesTheContextsProperties()
		{
			ClientContext client = ClientContext.getSingleton();
			tests.p002.ClientRun.UserProfileWithDefaults(client, true);
			DrawingContext context = new DrawingContext();
			context.setSession(client.allocateDrawingSessionFactory().newEmptyDrawingSession(client.getUserContext(), DrawingUserProfile(), "Drawing13", null, 1, 1, ExtentUV.EMPTY_UV), true, true);
			context.setWorkspaceProperty("Unsaved", true);
			com.renvonix.utils.ObservationSummary summary = new com.renvonix.utils.ObservationSummary();
			summary.addNote(com.renvonix.utils.ObservationNote.newModifyNote(context.getActiveDrawingSheet(), null));
			summary.addNote(com.renvonix.utils.ObservationNote.newModifyNote(new com.renvonix.utils.Profile(), null));

			context.update(null, summary);

			Assert.Null(context.getWorkspaceProperty("Unsaved"));
		}

		/// <summary>
		/// CLOSE_WINDOW on a saved drawing's window with placed views: the window disposes its views' canvases, each handing
		/// its meshes' handles to an int buffer (GeometryCanvas.dispose), and closes with the client going on.
		/// </summary>
		[Fact]
		public void ASavedDrawingsWindowWithPlacedViewsClosesAndDisposesItsCanvases()
		{
			ClientContext client = ClientContext.getSingleton();
			RepositoryVersionReference part = SavedPart("Box");
			DrawingContext context = new DrawingContext();
			context.setSession(client.allocateDrawingSessionFactory().newEmptyDrawingSession(client.getUserContext(), DrawingUserProfile(), "Drawing12", null, 1, 1, ExtentUV.EMPTY_UV), true, true);
			View(context, part, PlaneXYZ.PLANE_XY, 0.1, "Front");
			View(context, part, PlaneXYZ.PLANE_ZX, 0.2, "Top");
			Save(context, "Drawing12");
			tests.p002.ClientRun.WithCommandCenter(() =>
			{
				com.renvonix.drawing.app.DrawingBrowser browser = ShownBrowser(context);
				browser.setCommandShell(new OpeningShell());

				browser.getCommandMap().getCommand(browser, "CLOSE_WINDOW").execute();

				Assert.True(browser.getPeer().IsDisposed);
			});
		}

		/// <summary>A shell that keeps the version it is asked to open, in place of the editor's window.</summary>
		internal sealed class OpeningShell : com.renvonix.app.ClientShell
		{
			public RepositoryVersionReference opened;
			public override com.renvonix.utils.ProfilePrototype getProfilePrototype() { return null; }
			public override void launchEditor(com.renvonix.utils.IBusyBodyContextObject busyBodyContext, RepositoryVersionReference version, bool editMode, bool newWindow) { opened = version; }
		}

		/// <summary>
		/// COMMANDCENTER_OPEN_DESIGN's open dialog (OpenDialogHelper) takes a picked drawing saved under its part's
		/// name, in the part's folder, as the drawing's item, not as the part's that the same name also names; so does
		/// the client with the drawing's file handed to it (openFiles runs ClientShell.launchEditor with the files).
		/// </summary>
		[Fact]
		public void ADrawingPickedUnderItsPartsNameInTheOpenDialogOrHandedToTheClientIsTheDrawing()
		{
			ClientContext client = ClientContext.getSingleton();
			SavedPart("Bracket");
			DrawingContext context = new DrawingContext();
			context.setSession(client.allocateDrawingSessionFactory().newEmptyDrawingSession(client.getUserContext(), DrawingUserProfile(), "Bracket", null, 1, 1, ExtentUV.EMPTY_UV), true, true);
			RepositoryVersionReference drawing = Save(context, "Bracket");

			System.Collections.ArrayList picked = (System.Collections.ArrayList)typeof(com.renvonix.ui.OpenDialogHelper).GetMethod("getRvrList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, new object[] { new string[] { @"C:\" + folder + @"\Bracket.AD_DRW" } });
			Assert.Equal(drawing, picked[0]);

			OpeningShell shell = (OpeningShell)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(OpeningShell));
			System.GC.SuppressFinalize(shell);
			shell.launchEditor(new string[] { @"C:\" + folder + @"\Bracket.AD_DRW" }, false);
			Assert.Equal(drawing, shell.opened);
		}

		/// <summary>
		/// A dimension as SKETCH_QUICK_DIMENSION makes it on a line of a view (QuickDimensionPlugin's single-axis pick):
		/// the drafting context switched to the view under the cursor, the view's projected segment made a primitive,
		/// a parallel dimension between the primitive's end points committed in a change transaction; the saved
		/// drawing opened again holds it, with the edge's length.
		/// </summary>
		[Fact]
		public void ADimensionOnAViewsProjectedEdgeIsSavedAndOpensAgain()
		{
			ClientContext client = ClientContext.getSingleton();
			RepositoryVersionReference part = SavedPart("Box");
			DrawingContext context = new DrawingContext();
			context.setSession(client.allocateDrawingSessionFactory().newEmptyDrawingSession(client.getUserContext(), DrawingUserProfile(), "Drawing3", null, 1, 1, ExtentUV.EMPTY_UV), true, true);
			LineUV edge = Dimension(context, View(context, part, PlaneXYZ.PLANE_XY, 0.1, "Front"));
			Assert.Equal(1, context.getActiveDrawingSheet().getAllDimensions().size());
			RepositoryVersionReference saved = Save(context, "Drawing3");

			DrawingContext reopened = new DrawingContext();
			reopened.setSession(client.allocateDrawingSessionFactory().newRepositorySession(client.getUserContext(), saved, RepositoryContext.getSingleton().getSerializedWorkspace(saved, false), null), true, true);
			Assert.Equal(1, reopened.getActiveDrawingSheet().getAllDimensions().size());
			com.renvonix.engineering.IBlockDimension read = (com.renvonix.engineering.IBlockDimension)reopened.getActiveDrawingSheet().getAllDimensions().at(0);
			Assert.Equal(edge.getLength(), read.getDimension().getDoubleValue(), 9);
		}

		/// <summary>
		/// A dimension as SKETCH_QUICK_DIMENSION makes it on a line of a view (QuickDimensionPlugin's single-axis pick and
		/// setupDimension): the drafting context switched to the view, the view's first projected segment made a primitive,
		/// a parallel dimension between the primitive's end points committed in a change transaction. Gives the edge.
		/// </summary>
		private static LineUV Dimension(DrawingContext context, IDrawingView view)
		{
			IProjectedSegment segment = (IProjectedSegment)((IProjectedEdge)view.getProjectedEdges().at(0)).getSegments().front();
			LineUV edge = (LineUV)segment.getFigure();
			DraftingContext drafting = new DraftingContext(context);
			drafting.pushContextNow();
			drafting.switchDraftingSession(view);
			com.renvonix.engineering.IBlockDefinitionSessionReplicated session = (com.renvonix.engineering.IBlockDefinitionSessionReplicated)drafting.getSession();
			session.openChangeTransaction();
			com.renvonix.engineering.IPrimitive line = (com.renvonix.engineering.IPrimitive)drafting.newPrimitiveForObject(segment, false, true, true);
			com.renvonix.constraint.IReferencePointUV start = line.findNearestReferencePoint(edge.getStart()), end = line.findNearestReferencePoint(edge.getEnd());
			com.renvonix.engineering.DimensionStyle style = drafting.getDefaultDimensionStyle();
			com.renvonix.engineering.EntityHeaderProperties properties = new com.renvonix.engineering.EntityHeaderProperties(drafting.getCurrentDimensionEntityLayerId(), null);
			com.renvonix.engineering.Measurement measurement = new com.renvonix.engineering.Measurement(0.0, drafting.getDefaultDistanceFormat());
			com.renvonix.engineering.DimensionAnnotation.updateForModifiedDimensionStyle(measurement, 0, null, false, style, false);
			com.renvonix.engineering.DimensionAnnotation annotation = new com.renvonix.engineering.DimensionAnnotation(style, drafting.getUnitOptions(), properties, measurement, new com.renvonix.utils.TextBundle(style.dimTextFont));
			com.renvonix.engineering.LinearDimensionUV dimension = com.renvonix.engineering.LinearDimensionUV.newParallelDimension(style, annotation, properties, start.getPoint(), end.getPoint(), new PointUV(0.05, 0.05), null);
			session.newCartesianDimension(dimension, start, end, null, null, false);
			session.closeChangeTransaction();
			return edge;
		}

		/// <summary>
		/// EXPORT_FILE's AutoCAD 2007 DWG (the mediator's format 32, as ExportFileCommand calls it after its dialog) of a
		/// drawing with two views and a dimension, and the file imported as IMPORT_FILE imports it (ImportFileMediator):
		/// a new drawing whose sheet holds the views' edges as lines and the dimension as a block instance, whose
		/// definition holds the dimension's lines and its text.
		/// </summary>
		[Fact]
		public void ADrawingWithTwoViewsAndADimensionExportedToDwgIsImportedWithItsEntities()
		{
			ClientContext client = ClientContext.getSingleton();
			RepositoryVersionReference part = SavedPart("Box");
			DrawingContext context = new DrawingContext();
			context.setSession(client.allocateDrawingSessionFactory().newEmptyDrawingSession(client.getUserContext(), DrawingUserProfile(), "Drawing4", null, 1, 1, ExtentUV.EMPTY_UV), true, true);
			IDrawingView[] views = { View(context, part, PlaneXYZ.PLANE_XY, 0.1, "Front"), View(context, part, PlaneXYZ.PLANE_ZX, 0.2, "Top") };
			Dimension(context, views[0]);
			string path = "C:/" + folder + "/Drawing4.dwg";
			new ExportFileMediator(context.getSession()).export(32, path);

			com.renvonix.engineering.ImportFileMediator mediator = new com.renvonix.engineering.ImportFileMediator(client.getUserContext(), client.getUserProfile(), client.getClientDesignSessionFactory(), client.getClientDrawingSessionFactory(), null);
			IDrawingSession imported = (IDrawingSession)mediator.importFile(new com.renvonix.net.RemoteFile(new java.io.File(path), true, true), new com.renvonix.engineering.ImportFileOperationOptions(), new com.renvonix.net.Out(), new string[1]);

			int edges = 0;
			foreach (IDrawingView view in views)
				for (int i = 0; i < view.getProjectedEdges().size(); i++)
					edges += ((IProjectedEdge)view.getProjectedEdges().at(i)).getSegments().size();
			com.renvonix.engineering.IBlockDefinition sheet = ((IDraftingComponent)((IDrawingWorkspace)imported.getWorkspace()).getOwnedDrawing().getSheets().at(0)).getBlockDefinition();
			Assert.Equal(edges, sheet.getDisplayPrimitives().size());
			Assert.Equal(1, sheet.getInstances().size());
			com.renvonix.engineering.IBlockDefinition dimension = ((com.renvonix.engineering.IBlockInstance)sheet.getInstances().at(0)).getDefinition();
			Assert.NotEqual(0, dimension.getDisplayPrimitives().size());
			Assert.NotEqual(0, dimension.getTaggedFieldDefinitions().size());
		}

		/// <summary>
		/// The dimension of a drawing exported to DWG and imported again comes back as its one text, the value that the
		/// drawing shows. Its rich text (RichTextHelper.makeRichText, a RichEdit's RTF) is read by DwgRichText, which takes
		/// every run outside the font table as text: Mono's RichTextBox wrote a generator group that the rich edit control
		/// does not write, which came back as a run "Mono RichTextBox" of infinite height before the value, and as two more texts.
		/// </summary>
		[Fact]
		public void ADimensionExportedToDwgIsImportedAsItsValueAlone()
		{
			ClientContext client = ClientContext.getSingleton();
			RepositoryVersionReference part = SavedPart("Box");
			DrawingContext context = new DrawingContext();
			context.setSession(client.allocateDrawingSessionFactory().newEmptyDrawingSession(client.getUserContext(), DrawingUserProfile(), "Drawing5", null, 1, 1, ExtentUV.EMPTY_UV), true, true);
			Dimension(context, View(context, part, PlaneXYZ.PLANE_XY, 0.1, "Front"));
			string path = "C:/" + folder + "/Drawing5.dwg";
			new ExportFileMediator(context.getSession()).export(32, path);

			com.renvonix.engineering.ImportFileMediator mediator = new com.renvonix.engineering.ImportFileMediator(client.getUserContext(), client.getUserProfile(), client.getClientDesignSessionFactory(), client.getClientDrawingSessionFactory(), null);
			IDrawingSession imported = (IDrawingSession)mediator.importFile(new com.renvonix.net.RemoteFile(new java.io.File(path), true, true), new com.renvonix.engineering.ImportFileOperationOptions(), new com.renvonix.net.Out(), new string[1]);
			com.renvonix.engineering.IBlockDefinition sheet = ((IDraftingComponent)((IDrawingWorkspace)imported.getWorkspace()).getOwnedDrawing().getSheets().at(0)).getBlockDefinition();
			com.fenvovio.jgl.Sequence texts = ((com.renvonix.engineering.IBlockInstance)sheet.getInstances().at(0)).getDefinition().getTaggedFieldDefinitions();
			com.renvonix.engineering.DimensionUV exported = ((com.renvonix.engineering.IBlockDimension)context.getActiveDrawingSheet().getAllDimensions().at(0)).getDimension();
			string value = com.renvonix.utils.RichTextHelper.getTextFromRTF(((com.renvonix.engineering.Text)exported.getMeasurementAnnotation().getTextObjects().at(0)).getString());
			Assert.Equal(1, texts.size());
			Assert.Equal(value.Trim(), com.renvonix.utils.RichTextHelper.getTextFromRTF(((com.renvonix.engineering.server.TaggedFieldDefinition)texts.at(0)).getDefaultValue()).Trim());
		}

		/// <summary>
		/// A drawing exported to DWG is offered for import in its own unit: the import's units page starts at the unit of
		/// the file's header (DwgDrawing.getAcadUnit, 0 for millimetres, the drawing's unit). A file without it is guessed
		/// from its dimension text size, feet here, and the drawing's texts came in 304.8 times too large.
		/// </summary>
		[Fact]
		public void ADrawingExportedToDwgIsOfferedForImportInItsOwnUnit()
		{
			ClientContext client = ClientContext.getSingleton();
			DrawingContext context = new DrawingContext();
			context.setSession(client.allocateDrawingSessionFactory().newEmptyDrawingSession(client.getUserContext(), DrawingUserProfile(), "Drawing6", null, 1, 1, ExtentUV.EMPTY_UV), true, true);
			string path = "C:/" + folder + "/Drawing6.dwg";
			new ExportFileMediator(context.getSession()).export(32, path);

			Assert.Equal(0, client.getClientDrawingSessionFactory().getAcadUnit(path));
		}

		/// <summary>
		/// A rectangle drawn on the sheet on the dashed layer, exported to DWG: the file's line type of the layer's pattern
		/// holds the pattern's dashes in the drawing's millimetres (DwgExporter.exportLinePattern, inches times 25.4 over
		/// the drawing's unit factor; they were 0).
		/// </summary>
		[Fact]
		public void ADashedRectangleIsExportedToDwgWithItsDashesInMillimetres()
		{
			ClientContext client = ClientContext.getSingleton();
			DrawingContext context = new DrawingContext();
			context.setSession(client.allocateDrawingSessionFactory().newEmptyDrawingSession(client.getUserContext(), DrawingUserProfile(), "Drawing7", null, 1, 1, ExtentUV.EMPTY_UV), true, true);
			DraftingContext drafting = new DraftingContext(context);
			drafting.pushContextNow();
			drafting.switchDraftingSession((IDraftingComponent)context.getActiveDrawingSheet());
			com.renvonix.engineering.IBlockDefinitionSessionReplicated session = (com.renvonix.engineering.IBlockDefinitionSessionReplicated)drafting.getSession();
			com.renvonix.engineering.IBlockDefinitionSession points = (com.renvonix.engineering.IBlockDefinitionSession)session;
			session.openChangeTransaction();
			session.addRectangle(points.newReferencePoint(new PointUV(0.01, 0.01)), points.newReferencePoint(new PointUV(0.05, 0.03)), true, false, new com.renvonix.engineering.EntityHeaderProperties(com.renvonix.engineering.EntityLayer.DASHED_ID, null));
			session.closeChangeTransaction();
			string path = "C:/" + folder + "/Drawing7.dwg";
			new ExportFileMediator(context.getSession()).export(32, path);

			// The line type record (group 0 LTYPE) and its dash lengths (group 49), as DXF writes them.
			string[] lines = File.ReadAllLines(path);
			int record = 1;
			while (lines[record - 1] != "0" || lines[record] != "LTYPE")
				record++;
			System.Collections.Generic.List<double> dashes = new System.Collections.Generic.List<double>();
			for (int i = record + 1; lines[i] != "0"; i += 2)
				if (lines[i] == "49")
					dashes.Add(double.Parse(lines[i + 1], System.Globalization.CultureInfo.InvariantCulture));
			com.fenvovio.jgl.Sequence segments = new com.renvonix.engineering.LineManager().getPatternById("DASHED").getLengthSegments();
			Assert.Equal(segments.size(), dashes.Count);
			for (int i = 0; i < dashes.Count; i++)
				Assert.Equal(((LengthSegment)segments.at(i)).getLength() * 25.4, dashes[i], 9);
		}

		private static object Field(object owner, string name)
		{
			return owner.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(owner);
		}

		/// <summary>
		/// DRAWING_PROPERTIES' detailing and threads tabs (DetailingOptionsPage, ThreadRepresentationOptionsPage, as
		/// DrawingPropertiesPage builds them): an owner-drawn layer list draws a layer's item, a layer picked in it
		/// reaches the mediator, and the detailing tab paints its filled arrow styles and, twice, its hatch preview.
		/// The lists' draw handlers, bound by name, were missing (the properties did not open); an arrow's hatching
		/// lines, polygons of two points, failed the fill, and the preview's second paint drew with the graphics that
		/// its first paint had disposed (each ended the program).
		/// </summary>
		[Fact]
		public void TheDrawingPropertiesLayerListsDrawTheirLayersAndTheDetailingTabPaints()
		{
			ClientContext client = ClientContext.getSingleton();
			DrawingContext context = new DrawingContext();
			context.setSession(client.allocateDrawingSessionFactory().newEmptyDrawingSession(client.getUserContext(), DrawingUserProfile(), "Drawing8", null, 1, 1, ExtentUV.EMPTY_UV), true, true);
			com.renvonix.drawing.app.DetailingOptionsPage detailing = new com.renvonix.drawing.app.DetailingOptionsPage(context.getDetailingOptionsMediator(), context.getUnitOptionsMediator());
			com.renvonix.drawing.app.ThreadRepresentationOptionsPage threads = new com.renvonix.drawing.app.ThreadRepresentationOptionsPage(context.getThreadRepresentationOptionsMediator());
			try
			{
				com.ms.wfc.ui.Bitmap bitmap = new com.ms.wfc.ui.Bitmap(150, 20);
				com.ms.wfc.ui.Graphics graphics = bitmap.getGraphics();
				graphics.fill(new com.ms.wfc.ui.Rectangle(0, 0, 150, 20), new com.ms.wfc.ui.Brush(com.ms.wfc.ui.Color.WHITE));
				com.ms.wfc.ui.ComboBox border = (com.ms.wfc.ui.ComboBox)Field(detailing, "detailViewTypeComboBox");
				border.onDrawItem(new com.ms.wfc.ui.DrawItemEvent(graphics, 2, new com.ms.wfc.ui.Rectangle(0, 0, 150, 20), 0));
				bool drawn = false;
				for (int x = 0; x < 150; x++)
					drawn |= (bitmap.getPixel(x, 10).getRGB() & 0xffffff) != 0xffffff;
				Assert.True(drawn);
				border.setSelectedIndex(2);
				Assert.Equal(((com.renvonix.engineering.EntityLayer)context.getEntityLayers().at(2)).getId(), context.getDetailingOptionsMediator().getDetailViewLayerId());
				((com.ms.wfc.ui.ComboBox)Field(threads, "intMinorDiaAxialLayerComboBox")).setSelectedIndex(5);
				Assert.Equal(((com.renvonix.engineering.EntityLayer)context.getEntityLayers().at(5)).getId(), context.getThreadRepresentationOptionsMediator().getInternalMinorDiaAxialLayerID());

				com.ms.wfc.ui.ComboBox arrows = (com.ms.wfc.ui.ComboBox)Field(detailing, "detailViewArrowCombo");
				for (int i = 0; i < arrows.getItemCount(); i++)
					arrows.onDrawItem(new com.ms.wfc.ui.DrawItemEvent(graphics, i, new com.ms.wfc.ui.Rectangle(0, 0, 150, 20), 0));
				object hatch = Field(detailing, "hatchPropertiesBox");
				System.Reflection.MethodInfo paint = hatch.GetType().GetMethod("onPaintPreview", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
				for (int i = 0; i < 2; i++)
					paint.Invoke(hatch, new object[] { null, new com.ms.wfc.ui.PaintEvent(graphics, new com.ms.wfc.ui.Rectangle(0, 0, 150, 20)) });
				graphics.dispose();
			}
			finally
			{
				detailing.dispose();
				threads.dispose();
			}
		}

		/// <summary>
		/// A new drawing's tree (DrawingExplorer on the sponsors that DrawingBrowser registers) paints its node with the
		/// drawing viewer's icons, and INSERT_COLUMN's page, whose arrow buttons take their icons from that list as THREE_VIEW's
		/// do, then opens. The tree's list had no initializer (its paint stopped at a NullReferenceException), and arrows at
		/// the tree's index failed the pages' cast of the bitmap to an icon.
		/// </summary>
		[Fact]
		public void TheDrawingTreePaintsItsNodesAndAnArrowPageThenOpens()
		{
			ClientContext client = ClientContext.getSingleton();
			DrawingContext context = new DrawingContext();
			context.setSession(client.allocateDrawingSessionFactory().newEmptyDrawingSession(client.getUserContext(), DrawingUserProfile(), "Drawing10", null, 1, 1, ExtentUV.EMPTY_UV), true, true);
			com.renvonix.drawing.ui.DrawingAdapterSelector selector = new com.renvonix.drawing.ui.DrawingAdapterSelector();
			com.renvonix.drawing.ui.DrawingAdapterSponsorFactory.registerAllSponsors(selector);
			com.renvonix.drawing.ui.DrawingExplorer explorer = new com.renvonix.drawing.ui.DrawingExplorer();
			explorer.getTree().setSize(200, 100);
			explorer.getTree().createHandle();
			explorer.getTree().addNode(new com.renvonix.ui.AdaptedTreeNode((com.renvonix.ui.ITreeAdapter)selector.getAdapter(context.getDrawing())));
			com.ms.wfc.ui.Graphics graphics = new com.ms.wfc.ui.Bitmap(200, 100).getGraphics();

			explorer.paintNodes(explorer.getTree().getNodes(), new com.ms.wfc.ui.PaintEvent(graphics, new com.ms.wfc.ui.Rectangle(0, 0, 200, 100)), new com.fenvovio.jgl.Array());
			graphics.dispose();
			new com.renvonix.BOM.app.BOMInsertColumnPage(new com.fenvovio.jgl.SList()).dispose();

			Assert.NotEmpty(explorer.getTree().getNodes());
		}

		/// <summary>
		/// SET_LAYER's page on a drawing (SetEntityLayerPage on the context's EntityLayerOptionsMediator, as the drawing's
		/// and its sketch's listeners make it) lists the drawing's layers, and a line scale and weight typed into it reach
		/// the mediator, whose values the layer change applies with the page's override. The page's scale and weight
		/// handlers, bound by name, were missing (the page did not open), and the mediator loaded no layers (a layer
		/// id asked of it failed). The scale's text lies beside its arrows (the up-down took a NumericUpDown's width and
		/// covered it). The grid paints the layers' names (its columns, sized by Strip's screen scale, were 0 wide).
		/// </summary>
		[Fact]
		public void TheSetLayerPageListsTheDrawingsLayersAndTakesAScaleAndWeight()
		{
			ClientContext client = ClientContext.getSingleton();
			DrawingContext context = new DrawingContext();
			context.setSession(client.allocateDrawingSessionFactory().newEmptyDrawingSession(client.getUserContext(), DrawingUserProfile(), "Drawing9", null, 1, 1, ExtentUV.EMPTY_UV), true, true);
			EntityLayerOptionsMediator mediator = context.getEntityLayerOptionsMediator();
			com.renvonix.engineering.app.SetEntityLayerPage page = new com.renvonix.engineering.app.SetEntityLayerPage(mediator);
			try
			{
				Assert.Equal(context.getEntityLayers().size(), mediator.getEntityLayers().size());
				mediator.setCurrentId(com.renvonix.engineering.EntityLayer.DASHED_ID);
				com.renvonix.engineering.ui.DoubleEdit scale = (com.renvonix.engineering.ui.DoubleEdit)Field(page, "scaleEdit");
				com.renvonix.engineering.ui.DoubleEdit weight = (com.renvonix.engineering.ui.DoubleEdit)Field(page, "weightEdit");
				Assert.True(scale.getEditor().getWidth() > 0 && scale.getSpinner().getLeft() >= scale.getEditor().getWidth(), "the scale's text has room beside its arrows");
				com.renvonix.ui.grid.Grid grid = (com.renvonix.ui.grid.Grid)Field(page, "entityLayerGrid");
				System.Drawing.Bitmap painted = new System.Drawing.Bitmap(grid.getWidth(), grid.getHeight());
				grid.getPeer().DrawToBitmap(painted, new System.Drawing.Rectangle(0, 0, painted.Width, painted.Height));
				bool named = false;
				for (int x = 0, top = grid.getRow(0).getSize() + grid.getRow(1).getSize(); x < grid.getCol(0).getSize(); x++)
					for (int y = top; y < top + grid.getRow(2).getSize(); y++)
						named |= painted.GetPixel(x, y).GetBrightness() < 0.3f;
				Assert.True(named, "the grid paints the second layer's name");
				scale.setValue(2.5);
				scale.onValueChanged(com.ms.wfc.core.Event.EMPTY);
				weight.setValue(0.35);
				weight.onValueChanged(com.ms.wfc.core.Event.EMPTY);

				Assert.Equal(2.5, mediator.getNewScale(), 9);
				Assert.Equal(0.35, mediator.getNewWeight(), 9);
			}
			finally
			{
				page.dispose();
			}
		}

		/// <summary>
		/// A note as INSERT_NOTE and the drawing's datum listener make it: the note page's text sent to the sheet's
		/// TextNoteMediator, the sheet clicked where the note goes (the listener's placement click, after which its double click commits).
		/// </summary>
		private static TextNoteMediator Note(DrawingContext context, string text)
		{
			TextNoteMediator note = context.getTextNoteMediator();
			note.activate();
			note.setSourceAnnotationHolder(null);
			note.setCommitStatus(false);
			note.ensureCleanAnnotation();
			note.setTextNoteString(text);
			note.setNoteText(text);
			note.setAnnotationOwner((IDraftingComponent)context.getActiveDrawingSheet());
			PointHolderXYZ at = new PointHolderXYZ(new PointXYZ(0.15, 0.05, 0));
			note.getAnnotation().setAnchorPoint(at);
			note.setLastClickedAnchorPt(at);
			note.setCurrentInterestArea(AnnotationMediator.COMMIT_ANNOTATION);
			return note;
		}

		[Fact]
		public void ANoteWithoutTextOrLeaderIsNotCommitted()
		{
			ClientContext client = ClientContext.getSingleton();
			DrawingContext context = new DrawingContext();
			context.setSession(client.allocateDrawingSessionFactory().newEmptyDrawingSession(client.getUserContext(), tests.p017.SaveOpenTests.ClientUserProfile(), "Drawing2", null, 1, 1, ExtentUV.EMPTY_UV), true, true);
			TextNoteMediator note = Note(context, "");
			Assert.False(note.canCommit());
			note.commitCurrentAnnotation();
			Assert.Equal(0, context.getActiveDrawingSheet().getAllAnnotationHolders().size());
			note.setTextNoteString("X");
			Assert.True(note.canCommit());
		}

		/// <summary>
		/// A note's image as the sheet draws it (DecalAnnotationFrameAdapter.refreshAnnotation → AnnotationRasterizer): its
		/// extents come from the text measured in a metafile (RichTextHelper), and the image is a metafile of that frame.
		/// The metafile's size is in pixels, as an image's; in HIMETRIC the note measured metres and its picture failed.
		/// </summary>
		[Fact]
		public void ANotesImageIsMadeFromItsMeasuredText()
		{
			ClientContext client = ClientContext.getSingleton();
			DrawingContext context = new DrawingContext();
			context.setSession(client.allocateDrawingSessionFactory().newEmptyDrawingSession(client.getUserContext(), tests.p017.SaveOpenTests.ClientUserProfile(), "Drawing4", null, 1, 1, ExtentUV.EMPTY_UV), true, true);
			com.renvonix.engineering.Annotation annotation = Note(context, "BREAK SHARP EDGES").getAnnotation();

			com.renvonix.ui.PositionedBitmap image = com.renvonix.ui.AnnotationRasterizer.getPositionedImage(annotation, annotation.getExtentsInMillimetersWithoutLeader(), new PointUV(1, 1), new com.ms.wfc.ui.Pen(com.ms.wfc.ui.Color.BLACK), true, com.renvonix.ui.directX.GeometryCanvas.IMAGE_MAGNIFICATION_FACTOR, false, AngleUV.ZERO, com.ms.wfc.ui.Color.BLACK, 1.0);

			Assert.NotNull(image.getImage());
		}

		/// <summary>
		/// A DWG drawn in millimetres imported as IMPORT_FILE imports it with FEET picked on its units page: the dimension's
		/// text, 3 units high, is 3 feet high (a font of thousands of points), and the drawing's scene makes its picture
		/// (SceneBuilder's PlainTaggedFieldInstanceAdapter: the text measured, a metafile of its frame, the text drawn into
		/// it). The WFC stand-in made a bitmap of the whole frame (libgdiplus refused it) and realized the font at its size
		/// (FreeType refused it and every later text failed, GenericError): Windows records and measures any size.
		/// </summary>
		[Fact]
		public void ADimensionTextImportedInFeetFromAMillimetreDwgIsDrawn()
		{
			string path = "C:/" + folder + "/mm.dwg";
			File.WriteAllText(path, string.Join("\n", "0", "SECTION", "2", "HEADER", "9", "$INSUNITS", "70", "4", "0", "ENDSEC", "0", "SECTION", "2", "TABLES",
				"0", "TABLE", "2", "LAYER", "0", "LAYER", "2", "0", "70", "0", "62", "7", "6", "CONTINUOUS", "0", "ENDTAB", "0", "ENDSEC",
				"0", "SECTION", "2", "BLOCKS", "0", "BLOCK", "2", "*U1", "0", "MTEXT", "8", "0", "10", "1", "20", "1", "40", "3", "71", "4", "72", "1", "1", "0.254", "50", "0", "0", "ENDBLK", "0", "ENDSEC",
				"0", "SECTION", "2", "ENTITIES", "0", "DIMENSION", "8", "0", "70", "0", "1", "<>", "13", "0", "23", "0", "14", "1", "24", "0", "11", "1", "21", "1", "2", "*U1", "0", "ENDSEC", "0", "EOF"));
			ClientContext client = ClientContext.getSingleton();
			com.renvonix.engineering.ImportFileOperationOptions feet = new com.renvonix.engineering.ImportFileOperationOptions();
			feet.setUnit(4);
			com.renvonix.engineering.ImportFileMediator mediator = new com.renvonix.engineering.ImportFileMediator(client.getUserContext(), client.getUserProfile(), client.getClientDesignSessionFactory(), client.getClientDrawingSessionFactory(), null);
			IDrawingSession imported = (IDrawingSession)mediator.importFile(new com.renvonix.net.RemoteFile(new java.io.File(path), true, true), feet, new com.renvonix.net.Out(), new string[1]);
			com.renvonix.engineering.IBlockDefinition sheet = ((IDraftingComponent)((IDrawingWorkspace)imported.getWorkspace()).getOwnedDrawing().getSheets().at(0)).getBlockDefinition();
			com.renvonix.engineering.TaggedFieldInstance text = (com.renvonix.engineering.TaggedFieldInstance)((com.renvonix.engineering.IBlockInstance)sheet.getInstances().at(0)).getTaggedFieldInstances().at(0);
			com.renvonix.ui.directX.GeometryCanvas canvas = new com.renvonix.ui.directX.GeometryCanvas();
			canvas.setSize(new com.ms.wfc.ui.Point(200, 150));
			canvas.getHandle();

			com.renvonix.engineering.ui.TaggedFieldInstanceAdapter picture = new com.renvonix.engineering.ui.SceneBuilder.TaggedFieldInstanceSponsor.PlainTaggedFieldInstanceAdapter(null, canvas, text, null);

			Assert.True(text.getTextBundle().getFont().getSizeInPoints() > 1000);
			Assert.Equal(1, picture.getVisualMeshes().size());
		}

		/// <summary>
		/// DETAIL_VIEW in a drawing's window (DraftCommandFactory's command hands DetailViewPlugin to the drafting
		/// listener) takes its picks in turn: it waits first for the definition figure, with that pick's hint in the
		/// status bar, in its first pick, where the listener switches to the view under the cursor; once its views are
		/// made it waits for their location (setupPlacementPreview), no longer in its first pick. The two picks' keys
		/// had lost their initializers: the first pick showed the location's hint and every click was taken as the first.
		/// </summary>
		[Fact]
		public void ADetailViewWaitsForItsDefinitionFigureAndThenForItsLocation()
		{
			ClientContext client = ClientContext.getSingleton();
			DrawingContext context = new DrawingContext();
			context.setSession(client.allocateDrawingSessionFactory().newEmptyDrawingSession(client.getUserContext(), DrawingUserProfile(), "Drawing11", null, 1, 1, ExtentUV.EMPTY_UV), true, true);
			tests.p002.ClientRun.WithCommandCenter(() =>
			{
				com.renvonix.drawing.app.DrawingBrowser browser = ShownBrowser(context);
				try
				{
					com.renvonix.drawing.app.DraftCommandFactory.newDetailView(browser).execute();
					com.renvonix.drawing.app.DraftingListener listener = (com.renvonix.drawing.app.DraftingListener)browser.getActiveSheetViewer().getListenerContext().getCurrentListener();
					com.renvonix.drawing.app.DetailViewPlugin plugin = (com.renvonix.drawing.app.DetailViewPlugin)listener.getActivePlugin();
					Assert.Equal("DLG_DetailViewPlugin_793", browser.getStatusBar().getHintItem().getText());
					Assert.True(plugin.isInPickStartMode());

					// As setupContext goes on once its views are made (here none, on the sheet itself).
					plugin.setActiveSessionTransform(TransformUV.IDENTITY_TRANSFORM);
					plugin.setupPlacementPreview(100, 100);

					Assert.False(plugin.isInPickStartMode());
				}
				finally
				{
					browser.dispose();
				}
			});
		}

		/// <summary>
		/// The standard view page's framed canvas and buttons (BorderDecorator) draw their blue frame and hand the paint on:
		/// a paint handler of the frame draws on the event's graphics after it (the frame disposed that graphics first).
		/// </summary>
		[Fact]
		public void AFramedControlDrawsItsFrameAndHandsOnAUsableGraphics()
		{
			com.renvonix.ui.BorderDecorator frame = new com.renvonix.ui.BorderDecorator(new com.ms.wfc.ui.Label());
			com.ms.wfc.ui.Bitmap bitmap = new com.ms.wfc.ui.Bitmap(20, 20);
			com.ms.wfc.ui.Graphics graphics = bitmap.getGraphics();
			frame.addOnPaint(new com.ms.wfc.ui.PaintEventHandler((sender, e) => e.graphics.fill(new com.ms.wfc.ui.Rectangle(0, 19, 20, 1), new com.ms.wfc.ui.Brush(com.ms.wfc.ui.Color.RED))));
			try
			{
				frame.onPaint(new com.ms.wfc.ui.PaintEvent(graphics, new com.ms.wfc.ui.Rectangle(0, 0, 20, 20)));

				Assert.Equal(0xfa6432, bitmap.getPixel(1, 5).getRGB());
				Assert.Equal(0x0000ff, bitmap.getPixel(10, 19).getRGB());
			}
			finally
			{
				graphics.dispose();
				frame.dispose();
			}
		}
	}
}
