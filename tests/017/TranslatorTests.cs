using System.IO;
using com.renvonix.design;
using com.renvonix.engineering;
using com.renvonix.net;
using com.renvonix.utils;
using Xunit;

namespace tests.p017
{
	/// <summary>
	/// The import and export job of the client on a part: the box of DesignJobTests written to SAT
	/// and AP214 through the workspace's translators, and the written file read back as a new part
	/// (DesignSessionFactory.newImportedSession).
	/// </summary>
	public class TranslatorTests
	{
		private static string TempFile(string extension)
		{
			return Path.Combine(Path.GetTempPath(), "p017-translate-" + System.Guid.NewGuid().ToString("N") + extension);
		}

		private static IDesignSession Import(string path, Out messages)
		{
			java.lang.Exception[] thrown = new java.lang.Exception[1];
			IDesignSession session = ClientServices.DesignSessionFactory().newImportedSession(ClientServices.User(), new Profile(), new RemoteFile(new java.io.File(path), false, true), null, new ImportFileOperationOptions(), messages, thrown, null);
			Assert.True(thrown[0] == null, "import failed: " + thrown[0]);
			return session;
		}

		[Fact]
		public void APartWrittenToSatIsReadBackWithItsBody()
		{
			IDesignSession box = DesignJobTests.NewExtrudedPart();
			string path = TempFile(".sat");
			try
			{
				((IDesignWorkspace)box.getWorkspace()).exportToSATFile(path, 1900, true, true);
				IDesignSession imported = Import(path, new Out());

				IDesignPart part = (IDesignPart)imported.getWorkspace().getOwnedDesign();
				Assert.False(part.getCurrentState().hasErrors());
				Assert.Equal(6, part.getSolidBody().getFaces().size());
			}
			finally
			{
				File.Delete(path);
			}
		}

		/// <summary>A part coloured as the part's colour command colours it (setDesignColor, a colour of no
		/// pre-defined name) is written to AP214 with its red, green and blue, styling the part's solid, and
		/// the file is read back as that part, with its faces and its colour.</summary>
		[Fact]
		public void APartWrittenToStepAP214HoldsItsColour()
		{
			IDesignSession box = DesignJobTests.NewExtrudedPart();
			((IDesignSessionReplicated)box).setDesignColor(unchecked((int)0xFF336699));
			string path = TempFile(".stp");
			try
			{
				((IDesignWorkspace)box.getWorkspace()).exportToAP214(path, false);

				com.renvonix.rose.RoseDesign written = com.renvonix.rose.RoseDesign.useDesign(path, "automotive_design");
				com.renvonix.rose.RoseAggregate styled = written.findAggregate("styled_item");
				Assert.Equal(1, styled.getCount());
				Assert.Equal("manifold_solid_brep", styled.getObject(0).getObject("item").name, true);
				com.renvonix.rose.RoseAggregate colours = written.findAggregate("colour_rgb");
				Assert.Equal(1, colours.getCount());
				Assert.Equal(0x99 / 255.0, colours.getObject(0).getDouble("red"), 9);
				Assert.Equal(0x66 / 255.0, colours.getObject(0).getDouble("green"), 9);
				Assert.Equal(0x33 / 255.0, colours.getObject(0).getDouble("blue"), 9);

				IDesign imported = Import(path, new Out()).getWorkspace().getOwnedDesign();
				Assert.IsAssignableFrom<IDesignPart>(imported);
				Assert.Equal(6, ((IDesignPart)imported).getSolidBody().getFaces().size());
				Assert.Equal(unchecked((int)0xFF336699), imported.getColor());
			}
			finally
			{
				File.Delete(path);
			}
		}
	}

	/// <summary>
	/// A page published to PDF through the drawing workspace's PDF calls (RenvonixToPDFConverter to
	/// the PDF stand-in). A drawing's DWG export is taken by DrawingJobTests, with its import.
	/// </summary>
	public class DrawingExportTests
	{
		private static com.renvonix.drawing.IDrawingSession NewDrawing()
		{
			com.renvonix.drawing.IDrawingSessionFactory factory = (com.renvonix.drawing.IDrawingSessionFactory)ClientStart.Lookup(com.renvonix.drawing.IDrawingSessionFactory.DEFAULT_MARKER);
			return factory.newEmptyDrawingSession(ClientServices.User(), new Profile(), "Drawing1", null, 1, 1, com.renvonix.geometry.ExtentUV.EMPTY_UV);
		}

		[Fact]
		public void AnImagePublishedToPdfIsAPageWithItsTitle()
		{
			com.renvonix.drawing.IDrawingSession session = NewDrawing();
			string image = Path.Combine(Path.GetTempPath(), "p017-sheet-" + System.Guid.NewGuid().ToString("N") + ".png");
			string pdf = Path.ChangeExtension(image, ".pdf");
			using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(40, 20))
			{
				bitmap.Save(image, System.Drawing.Imaging.ImageFormat.Png);
			}
			try
			{
				com.renvonix.engineering.IEngineeringWorkspace workspace = (com.renvonix.engineering.IEngineeringWorkspace)session.getWorkspace();
				workspace.publishImageToPDF(null, "1", image, pdf, 612, 792, 40, 20, 36, 756, 576, 36, 1);
				workspace.addTitleAndFooterToPDFPage(null, "1", pdf, 1, 612, 792, "Sheet1", null, null, 36, "Drawing1", null, null);

				string text = System.Text.Encoding.GetEncoding("ISO-8859-1").GetString(File.ReadAllBytes(pdf));
				Assert.True(text.StartsWith("%PDF-"), text);
				Assert.True(text.Contains("/Count 1"), text);
				Assert.True(text.Contains("/Subtype /Image"), text);
				Assert.True(text.Contains("(Sheet1) Tj"), text);
			}
			finally
			{
				File.Delete(image);
				File.Delete(pdf);
			}
		}
	}
}
