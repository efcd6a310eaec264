using System;
using System.IO;
using com.fenvovio.jgl;
using com.renvonix.executive.locale;
using com.renvonix.resources;
using com.renvonix.resources.editor;
using Xunit;

namespace tests.p016
{
	/// <summary>The rules the resource builder and the string editor rest on.</summary>
	public class ResourceRulesTests : IDisposable
	{
		private readonly string root = Path.Combine(Path.GetTempPath(), "res016r-" + Guid.NewGuid().ToString("N"));

		public ResourceRulesTests()
		{
			Directory.CreateDirectory(root);
		}

		public void Dispose()
		{
			Directory.Delete(root, true);
		}

		private sealed class Lines : UnaryFunction
		{
			public string seen = "";

			public object execute(object line)
			{
				seen += line + "|";
				return null;
			}
		}

		[Fact]
		public void ScriptLinesGiveKeysAndUnescapedValuesAndABadLineIsRefused()
		{
			string script = Path.Combine(root, "s.txt");
			File.WriteAllText(script, "# comment\n\n@KEEP = kept\nTAB=a\\tb\\\\n\\x\nEQ=x=y\n");
			HashMap map = new HashMap();
			Lines lines = new Lines();
			ResourceFileHandler.loadStringResources(new java.io.File(script), map, lines);
			Assert.Equal<int>(3, map.size());
			Assert.Equal(" kept", map.get("KEEP"));
			Assert.Equal("a\tb\\n\\x", map.get("TAB"));
			Assert.Equal("x=y", map.get("EQ"));
			Assert.StartsWith("@KEEP", lines.seen);

			File.WriteAllText(script, "A=1\nno separator\n");
			java.lang.Exception refused = Assert.Throws<java.lang.Exception>(() => ResourceFileHandler.loadStringResources(new java.io.File(script), new HashMap(), null));
			Assert.True(refused.getMessage().Contains("line 2"), refused.getMessage());
		}

		[Fact]
		public void EachWriteOfAResourceFileCountsItsVersionAndOnlyLicensedLanguagesAreWritten()
		{
			java.io.File greek = new java.io.File(Path.Combine(root, "ObnoFen_ell.resources"));
			HashMap map = new HashMap();
			map.put("A", "alpha");
			ResourceFileHandler.writeResources(greek, map);
			map.put("A", "beta");
			ResourceFileHandler.writeResources(greek, map);
			Assert.Equal<int>(2, ResourceFileHandler.readVersion(greek));
			Assert.Equal("beta", ResourceFileHandler.readResources(greek).get("A"));

			// "xyz" has no MASK_LANG_ constant: no language licence code, nothing written.
			java.io.File unknown = new java.io.File(Path.Combine(root, "ObnoFen_xyz.resources"));
			ResourceFileHandler.writeResources(unknown, map);
			Assert.Equal<long>(0, unknown.length());
		}

		private static StringTable Table(string source, string destination, out HashMap sourceMap)
		{
			// as the client host has it before an editor opens
			lock (typeof(com.renvonix.utils.ApplicationContext))
			{
				if (!com.renvonix.utils.ApplicationContext.isClassInitialized())
				{
					com.renvonix.utils.ApplicationContext.initializeClass(new com.renvonix.utils.ProblemReporter(), false);
				}
			}
			sourceMap = new HashMap();
			HashMap destinationMap = new HashMap();
			sourceMap.put("MENU", source);
			destinationMap.put("MENU", destination);
			sourceMap.put("SAME", "Same");
			sourceMap.put("DOM_INCH", "inch");
			return new StringTable(LocaleCode.DEFAULT_LOCALE, sourceMap, 1, LocaleCode.lookupThreeLetterCode("deu"), destinationMap, 1);
		}

		[Fact]
		public void RecordsAreTranslatedOnlyWhenEveryMenuPartDiffers()
		{
			HashMap sourceMap;
			StringTable table = Table("File~Open", "Datei~Open", out sourceMap);
			Assert.Equal<int>(2, table.getRecordCount());  // DOM_INCH is a special string: no row
			StringRecord menu = table.getRecord("MENU");
			Assert.True(menu.isSemiTranslated);
			Assert.False(menu.isTranslated);
			Assert.False(table.getRecord("SAME").isTranslated);  // a missing translation shows the source
			Assert.Equal("Same", table.getRecord("SAME").destinationString);

			menu.setValue(StringTable.DESTINATION_LANG_COL_INDEX, "Datei~\u00d6ffnen");
			Assert.True(menu.isTranslated);
			Assert.False(menu.isSemiTranslated);
		}

		/// <summary>
		/// RESOURCE_EDITOR's opening (ClientShell.activateResourceEditor) where the English resources are missing (the
		/// build ships none): the editor's "Missing resource file" box shows, no window fails while it is made, and no
		/// editor without strings is opened.
		/// </summary>
		[Fact]
		public void WithoutEnglishResourcesTheEditorSaysSoAndNoneOpens()
		{
			tests.p002.ClientRun.Ensure();
			Assert.False(File.Exists(Path.Combine(Localizer.getResourceDirectoryPath(), "ObnoFen_enu.resources")));
			string seen = "";
			System.Threading.ThreadExceptionEventHandler failed = (o, e) => seen += e.Exception.GetType().Name + ";";
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 300;
			timer.Tick += (o, e) =>
			{
				foreach (System.Windows.Forms.Form form in System.Windows.Forms.Application.OpenForms)
				{
					if (form.Modal)
					{
						seen += form.Text + ";";
						form.Close();
						return;
					}
				}
			};
			tests.p006.ExportImportJobTests.Shell shell = new tests.p006.ExportImportJobTests.Shell();
			System.Windows.Forms.Application.ThreadException += failed;
			timer.Start();
			try
			{
				shell.activateResourceEditor();
				Assert.Equal("Missing resource file;", seen);
				Assert.False(shell.isShowingResourceEditor());
			}
			finally
			{
				timer.Dispose();
				System.Windows.Forms.Application.ThreadException -= failed;
				shell.dispose();
			}
		}

		[Fact]
		public void AnEditOfATranslationIsUnescapedAndUndoneAndRedone()
		{
			HashMap sourceMap;
			StringTable table = Table("Hello", "Hello", out sourceMap);
			int row = table.getRecord(0).resourceID == "MENU" ? 0 : 1;
			table.setCellValue(row, StringTable.DESTINATION_LANG_COL_INDEX, "Hallo\\nWelt");
			Assert.Equal("Hallo\nWelt", table.getRecord("MENU").destinationString);
			Assert.Equal("Hallo\\nWelt", table.getFormattedValue(row, StringTable.DESTINATION_LANG_COL_INDEX));
			Assert.True(table.getRecord("MENU").isTranslated);
			Assert.True(table.isDirty());

			table.undoChange();
			Assert.Equal("Hello", table.getRecord("MENU").destinationString);
			Assert.False(table.isDirty());
			table.redoChange();
			Assert.Equal("Hallo\nWelt", table.getRecord("MENU").destinationString);
		}
	}
}
