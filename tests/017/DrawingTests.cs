using System.IO;
using com.renvonix.drawing;
using com.renvonix.drawing.cgm;
using com.renvonix.drawing.server;
using com.renvonix.engineering.server;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.utils;
using Xunit;

namespace tests.p017
{
	/// <summary>
	/// A binary CGM (ISO 8632-3) written element by element, for the import tests.
	/// </summary>
	internal sealed class CgmWriter
	{
		private readonly MemoryStream bytes = new MemoryStream();

		public CgmWriter Element(int elementClass, int id, params byte[][] parts)
		{
			MemoryStream data = new MemoryStream();
			foreach (byte[] part in parts)
			{
				data.Write(part, 0, part.Length);
			}
			byte[] parameters = data.ToArray();
			Word((elementClass << 12) | (id << 5) | parameters.Length);
			bytes.Write(parameters, 0, parameters.Length);
			if ((parameters.Length & 1) != 0)
			{
				bytes.WriteByte(0);
			}
			return this;
		}

		private void Word(int value)
		{
			bytes.WriteByte((byte)(value >> 8));
			bytes.WriteByte((byte)value);
		}

		public static byte[] I16(params int[] values)
		{
			byte[] result = new byte[values.Length * 2];
			for (int i = 0; i < values.Length; i++)
			{
				result[2 * i] = (byte)(values[i] >> 8);
				result[2 * i + 1] = (byte)values[i];
			}
			return result;
		}

		public static byte[] Text(string text)
		{
			byte[] result = new byte[text.Length + 1];
			result[0] = (byte)text.Length;
			for (int i = 0; i < text.Length; i++)
			{
				result[i + 1] = (byte)text[i];
			}
			return result;
		}

		public byte[] ToArray()
		{
			return bytes.ToArray();
		}

		/// <summary>
		/// One picture, metric 1 mm per VDC unit over 0..200 x 0..100: a polyline (0,0)-(100,0)-(100,50),
		/// a circle of radius 10 at (50,50) and the text "A1" at (10,90).
		/// </summary>
		public static byte[] SamplePicture()
		{
			byte[] metricOne = new byte[] { 0x3F, 0x80, 0x00, 0x00 };   // 1.0f
			return new CgmWriter()
				.Element(0, 1, Text("sample"))                       // BEGIN METAFILE
				.Element(0, 3, Text("sheet"))                        // BEGIN PICTURE
				.Element(2, 1, I16(1), metricOne)                    // SCALING MODE metric, 1 mm
				.Element(2, 6, I16(0, 0, 200, 100))                  // VDC EXTENT
				.Element(0, 4)                                       // BEGIN PICTURE BODY
				.Element(4, 1, I16(0, 0, 100, 0, 100, 50))           // POLYLINE
				.Element(4, 12, I16(50, 50, 10))                     // CIRCLE
				.Element(5, 15, I16(5))                              // CHARACTER HEIGHT
				.Element(4, 4, I16(10, 90, 1), Text("A1"))           // TEXT, final
				.Element(0, 5)                                       // END PICTURE
				.Element(0, 2)                                       // END METAFILE
				.ToArray();
		}
	}

	/// <summary>
	/// The drawing jobs of the client: a CGM file read into figures and imported as a drawing.
	/// </summary>
	public class DrawingTests
	{
		private static IDrawingSessionFactory Factory()
		{
			return (IDrawingSessionFactory)ClientStart.Lookup(IDrawingSessionFactory.DEFAULT_MARKER);
		}

		[Fact]
		public void TheCgmReaderMakesFiguresInDrawingMillimetres()
		{
			CgmContext context = new CgmContext();
			CgmBinaryReader reader = new CgmBinaryReader(context, new java.io.ByteArrayInputStream(ToSbytes(CgmWriter.SamplePicture())));

			reader.readElement();
			Assert.Equal(1, context.Pictures.size());
			((CgmPicture)context.Pictures.elementAt(0)).render();

			Assert.Equal(2, context.Figures.size());
			PolyLineUV line = Assert.IsType<PolyLineUV>(context.Figures.elementAt(0));
			Assert.Equal(3, line.countPoints());
			Assert.Equal(100.0, line.getPoint(2).u, 9);
			Assert.Equal(50.0, line.getPoint(2).v, 9);
			CircleUV circle = Assert.IsType<CircleUV>(context.Figures.elementAt(1));
			Assert.Equal(10.0, circle.getRadius(), 9);
			Assert.Equal(1, context.Texts.size());
			Assert.Equal("A1", ((CgmText)context.Texts.elementAt(0)).Content);
		}

		/// <summary>
		/// A CIRCULAR ARC 3 POINT through (60,50), (56,58) and (40,50) lies on the circle of radius 10
		/// about (50,50); the open arc's outline ends at its centre.
		/// </summary>
		[Fact]
		public void AThreePointCgmArcIsDrawnAboutItsCentre()
		{
			byte[] metricOne = new byte[] { 0x3F, 0x80, 0x00, 0x00 };   // 1.0f
			byte[] data = new CgmWriter()
				.Element(0, 1, CgmWriter.Text("arc"))
				.Element(0, 3, CgmWriter.Text("sheet"))
				.Element(2, 1, CgmWriter.I16(1), metricOne)
				.Element(2, 6, CgmWriter.I16(0, 0, 200, 100))
				.Element(0, 4)
				.Element(4, 13, CgmWriter.I16(60, 50, 56, 58, 40, 50))
				.Element(0, 5)
				.Element(0, 2)
				.ToArray();
			CgmContext context = new CgmContext();
			new CgmBinaryReader(context, new java.io.ByteArrayInputStream(ToSbytes(data))).readElement();
			((CgmPicture)context.Pictures.elementAt(0)).render();

			PolyLineUV arc = Assert.IsType<PolyLineUV>(context.Figures.elementAt(0));
			PointUV centre = arc.getPoint(CgmPicture.E_SEGM);
			Assert.Equal(50.0, centre.u, 6);
			Assert.Equal(50.0, centre.v, 6);
			Assert.Equal(10.0, arc.getPoint(0).distance(centre), 6);
		}

		[Fact]
		public void ACgmFileIsImportedAsADrawing()
		{
			string path = Path.Combine(Path.GetTempPath(), "p017-import-" + System.Guid.NewGuid().ToString("N") + ".cgm");
			File.WriteAllBytes(path, CgmWriter.SamplePicture());
			try
			{
				Out messages = new Out();
				IDrawingSession session = Factory().newImportedSession(ClientServices.User(), new Profile(), new RemoteFile(new java.io.File(path), false, true), messages, null);

				Assert.True(session != null, "import failed: " + messages.getArgument());
				Drawing drawing = (Drawing)((DrawingWorkspace)session.getWorkspace()).getOwnedDrawing();
				DrawingSheet sheet = (DrawingSheet)drawing.getSheets().at(0);
				BlockDefinition definition = sheet.getBlockDefinitionLocal();
				Assert.Equal(2, definition.getDisplayPrimitives().size());
				Assert.Equal(1, definition.getTaggedFieldDefinitions().size());
			}
			finally
			{
				File.Delete(path);
			}
		}

		/// <summary>
		/// When the drawing's new parts list is deposited, its temporary version is replaced by the
		/// repository's version (Drawing.replaceVersion), and the drawing refers to that version.
		/// </summary>
		[Fact]
		public void ADrawingTakesTheDepositedVersionOfItsPartsList()
		{
			IDrawingSession session = Factory().newEmptyDrawingSession(ClientServices.User(), new Profile(), "Drawing1", null, 1, 1, ExtentUV.EMPTY_UV);
			Drawing drawing = (Drawing)((DrawingWorkspace)session.getWorkspace()).getOwnedDrawing();
			com.renvonix.repository.ReferenceParser parser = com.renvonix.repository.ReferenceParser.createParser(new com.renvonix.repository.RepositoryIdentifier(new Guid(), "Test Repository", "Test Repository").ToString());
			parser.addFolderToPath("Parts");
			parser.setItemName("BOM1");
			Guid item = new Guid();
			com.renvonix.repository.RepositoryVersionReference temporary = new com.renvonix.repository.RepositoryVersionReference(parser.getItemReference(), item, -1);
			com.renvonix.repository.RepositoryVersionReference deposited = new com.renvonix.repository.RepositoryVersionReference(parser.getItemReference(), item, 1);
			drawing.setBomTableVersion(temporary);

			drawing.replaceVersion(null, temporary, deposited, false);

			Assert.Equal(1, drawing.getBomTableVersion().getVersionNumber());
		}

		/// <summary>
		/// A drawing stored by a release older than 8.2 is loaded whole (DrawingWorkspace.isLightLoadCapable),
		/// 7.5 as much as 8.1.
		/// </summary>
		[Fact]
		public void ADrawingOfARelease7Point5IsNotLightLoaded()
		{
			IDrawingSession session = Factory().newEmptyDrawingSession(ClientServices.User(), new Profile(), "Drawing1", null, 1, 1, ExtentUV.EMPTY_UV);
			DrawingWorkspace workspace = (DrawingWorkspace)session.getWorkspace();
			workspace.setProperty("stepFileVersion", "PRODUCTVERSION 7,5,0,1");

			Assert.False(workspace.isLightLoadCapable());
		}

		/// <summary>
		/// Where the locale does not measure in metric (English, United States), a new drawing's
		/// detailing options hatch its sections with the default pattern and project in third angle.
		/// The detailing defaults are made once a program, so the locale's program is its own domain.
		/// </summary>
		[Fact]
		public void ANonMetricLocalesDetailingOptionsHatchWithTheDefaultPatternInThirdAngle()
		{
			System.AppDomain domain = System.AppDomain.CreateDomain("en-US", null, System.AppDomain.CurrentDomain.SetupInformation);
			try
			{
				domain.DoCallBack(DetailingOptionsInTheUnitedStates);
				Assert.Equal(true, domain.GetData("hatched"));
				Assert.Equal(true, domain.GetData("thirdAngle"));
			}
			finally
			{
				System.AppDomain.Unload(domain);
			}
		}

		private static void DetailingOptionsInTheUnitedStates()
		{
			System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
			try
			{
				com.renvonix.engineering.DetailingOptions options = new com.renvonix.engineering.DetailingOptions();
				System.AppDomain.CurrentDomain.SetData("hatched", options.hatch.getHatchPattern() != null);
				System.AppDomain.CurrentDomain.SetData("thirdAngle", options.useThirdAngleProjection);
			}
			finally
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = culture;
			}
		}

		/// <summary>
		/// A center mark on the sheet removed as an outdated primitive (DraftingSession.removePrimitives
		/// with removeOutdatedPrimitives, as removeOutdatedTopologyReferences removes it) is back in the
		/// sheet's definition, shown, once the change is undone.
		/// </summary>
		[Fact]
		public void AnOutdatedDecoratorRemovedFromTheSheetIsBackAfterUndo()
		{
			IDrawingSession session = Factory().newEmptyDrawingSession(ClientServices.User(), new Profile(), "Drawing1", null, 1, 1, ExtentUV.EMPTY_UV);
			session.updateAllVersions();
			DrawingSheet sheet = (DrawingSheet)((DrawingWorkspace)session.getWorkspace()).getOwnedDrawing().getSheets().at(0);
			BlockDefinition definition = sheet.getBlockDefinitionLocal();
			CenterMarkUV mark = new CenterMarkUV(new CircleUV(new PointUV(0.05, 0.05), 0.01), new CenterLineBundle(CenterLineBundle.CENTER_MARKS_MARKS, AngleUV.fromDegrees(0), 0.002, 0.001, 0.002), 1.0);
			DecoratorPrimitive decorator = new DecoratorPrimitive(null, mark, null, new com.renvonix.engineering.EntityHeaderProperties(0, null), true);
			definition.addDecoratorPrimitive(decorator);
			DraftingSession drafting = (DraftingSession)((DrawingSession)session).getDraftingSessionForComponent(sheet);

			drafting.removePrimitives(new com.fenvovio.jgl.Array(1, decorator), false, true, null, false, null);
			Assert.False(definition.getDecoratorPrimitives().contains(decorator));
			drafting.undoChange();

			Assert.True(definition.getDecoratorPrimitives().contains(decorator));
			Assert.True(decorator.isVisible());
		}

		/// <summary>
		/// A datum on the sheet whose annotation has no header properties is written to DWG on the
		/// default layer (DwgExporter.exportAnnotations) instead of ending the export.
		/// </summary>
		[Fact]
		public void ASheetAnnotationWithoutHeaderPropertiesIsExportedToDwg()
		{
			IDrawingSession session = Factory().newEmptyDrawingSession(ClientServices.User(), new Profile(), "Drawing1", null, 1, 1, ExtentUV.EMPTY_UV);
			DrawingWorkspace workspace = (DrawingWorkspace)session.getWorkspace();
			DrawingSheet sheet = (DrawingSheet)workspace.getOwnedDrawing().getSheets().at(0);
			com.renvonix.engineering.DatumAnnotation datum = new com.renvonix.engineering.DatumAnnotation(workspace.getAnnotationOptions(), null, new PointHolderXYZ(new PointXYZ(0.05, 0.05, 0)), new com.fenvovio.jgl.Array(), "A", false);
			sheet.addAbstractAnnotationHolder(new AnnotationHolder(datum));
			string path = Path.Combine(Path.GetTempPath(), "p017-datum-" + System.Guid.NewGuid().ToString("N") + ".dwg");
			try
			{
				workspace.exportToAutoCadFile(path, 6, 0, true, null);

				// The datum's name, an MTEXT on layer "0" (group 8), as DXF writes it.
				string[] lines = File.ReadAllLines(path);
				int mtext = System.Array.IndexOf(lines, "MTEXT");
				Assert.True(mtext > 0, "no MTEXT");
				Assert.Equal("8", lines[mtext + 1]);
				Assert.Equal("0", lines[mtext + 2]);
			}
			finally
			{
				File.Delete(path);
			}
		}

		internal static sbyte[] ToSbytes(byte[] data)
		{
			sbyte[] result = new sbyte[data.Length];
			System.Buffer.BlockCopy(data, 0, result, 0, data.Length);
			return result;
		}
	}
}
