using System;
using System.IO;
using com.fenvovio.jgl;
using com.renvonix.executive.locale;
using com.renvonix.resources;
using Xunit;

namespace tests.p016
{
	/// <summary>
	/// The resource builder (ResourceScript.main) as its README command runs it: its assembly in a folder named
	/// renvonix-resources, the script files in that folder's com/renvonix/resources, the output in DIR_AD_RESOURCES.
	/// Its closing message box is answered by a timer on the same thread.
	/// </summary>
	public class ResourceScriptTests : IDisposable
	{
		private readonly string root = Path.Combine(Path.GetTempPath(), "res016-" + Guid.NewGuid().ToString("N"));

		private string Tool => Path.Combine(root, "renvonix-resources");

		private string Scripts => Path.Combine(Tool, "com", "renvonix", "resources");

		private string Out => Path.Combine(root, "out");

		public ResourceScriptTests()
		{
			Directory.CreateDirectory(Path.Combine(Tool, "bin"));
			Directory.CreateDirectory(Scripts);
			Directory.CreateDirectory(Out);
			File.Copy(typeof(ResourceScript).Assembly.Location, Path.Combine(Tool, "bin", "renvonix-resources.dll"));
		}

		public void Dispose()
		{
			Directory.Delete(root, true);
		}

		/// <summary>Runs ResourceScript.main from the tool folder's copy; the captions of the message boxes it showed.</summary>
		private string RunScript()
		{
			string captions = "";
			string directory = Directory.GetCurrentDirectory();
			string resources = Environment.GetEnvironmentVariable("DIR_AD_RESOURCES");
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 300;
			timer.Tick += (o, e) =>
			{
				foreach (System.Windows.Forms.Form form in System.Windows.Forms.Application.OpenForms)
				{
					if (form.GetType().FullName.StartsWith("System.Windows.Forms.MessageBox"))
					{
						captions += form.Text + ";";
						form.Close();
						return;
					}
				}
			};
			try
			{
				Environment.SetEnvironmentVariable("DIR_AD_RESOURCES", Out);
				timer.Start();
				System.Reflection.Assembly tool = System.Reflection.Assembly.LoadFile(Path.Combine(Tool, "bin", "renvonix-resources.dll"));
				tool.GetType("com.renvonix.resources.ResourceScript").GetMethod("main").Invoke(null, new object[] { new string[0] });
			}
			finally
			{
				timer.Dispose();
				Environment.SetEnvironmentVariable("DIR_AD_RESOURCES", resources);
				Directory.SetCurrentDirectory(directory);
			}
			return captions;
		}

		[Fact]
		public void ScriptBuildsResourceFilesThatReadBackWithItsEntries()
		{
			File.WriteAllText(Path.Combine(Scripts, "ObnoFen_enu.txt"),
				"# strings\nAPP_TITLE=Renvonix Design\n@SPLASH_LOADING=Loading...\nMENU_OPEN=&Open~Opens a file\nGREETING=Hello {0},\\nwelcome\\tback \\\\o/\n");
			File.WriteAllText(Path.Combine(Scripts, "ObnoFenDlg_enu.txt"),
				"<Dialogs><Dialog ID=\"DLG_SAMPLE\"><Layouts><Layout ID=\"0\" Location=\"8,8\" Size=\"300,200\" /></Layouts>"
				+ "<Controls><Control ID=\"okButton\" Type=\"com.renvonix.ui.FlatButton\"><Layouts><Layout ID=\"0\" Location=\"10,20\" Size=\"75,23\" /></Layouts></Control></Controls></Dialog></Dialogs>");

			Assert.Equal("Resource Builder;", RunScript());

			HashMap english = ResourceFileHandler.readResources(new java.io.File(Path.Combine(Out, "ObnoFen_enu.resources")));
			Assert.Equal<int>(5, english.size());
			Assert.Equal("Renvonix Design", english.get("APP_TITLE"));
			Assert.Equal("Loading...", english.get("SPLASH_LOADING"));
			Assert.Equal("&Open~Opens a file", english.get("MENU_OPEN"));
			Assert.Equal("Hello {0},\nwelcome\tback \\o/", english.get("GREETING"));
			LDialog dialog = (LDialog)english.get("DLG_SAMPLE");
			Assert.Equal("DLG_SAMPLE", dialog.dialogID);
			Assert.Equal<int>(300, dialog.getLayout(0).getSize().x);
			Assert.Equal("com.renvonix.ui.FlatButton", dialog.getControl("okButton").type);
			Assert.Equal<int>(20, dialog.getControl("okButton").getLayout(0).getLocation().y);
			Assert.Equal<int>(1, ResourceFileHandler.readVersion(new java.io.File(Path.Combine(Out, "ObnoFen_enu.resources"))));

			// The Greek file: greeked strings (a '~' menu text part by part), the '@' string left as it is.
			HashMap greek = ResourceFileHandler.readResources(new java.io.File(Path.Combine(Out, "ObnoFen_ell.resources")));
			Assert.Equal("ell", greek.get("RESOURCE_LANGUAGE"));
			Assert.Equal("Loading...", greek.get("SPLASH_LOADING"));
			Assert.Equal("\u00f4Renvonix Design\u00fe\u00fe\u00fe\u00fe\u00f4", greek.get("APP_TITLE"));
			Assert.Equal("\u00f4&Open\u00f4~\u00f4Opens a file\u00fe\u00fe\u00fe\u00f4", greek.get("MENU_OPEN"));
			Assert.True(File.ReadAllText(Path.Combine(Out, "IStrings.java")).Contains("public static final String GREETING = \"GREETING\";"));

			// The dialogs of the built file, written as a dialog text file (CustomResourceWriter), read back
			// (CustomResourceReader) with the same entries.
			java.io.File strings = new java.io.File(Path.Combine(root, "back.txt"));
			java.io.File dialogs = new java.io.File(Path.Combine(root, "backDlg.txt"));
			ResourceFileHandler.exportToTextFile(english, strings, dialogs, LocaleCode.DEFAULT_LOCALE);
			HashMap back = new HashMap();
			ResourceFileHandler.loadDialogResources(dialogs, back);
			LDialog dialogBack = (LDialog)back.get("DLG_SAMPLE");
			Assert.Equal("okButton", string.Join(",", dialogBack.getControlIDs()));
			Assert.Equal<int>(8, dialogBack.getLayout(0).getLocation().x);
			Assert.Equal<int>(75, dialogBack.getControl("okButton").getLayout(0).getSize().x);
		}

		[Fact]
		public void MissingScriptIsReportedAndNothingIsBuilt()
		{
			Assert.Equal("Error Building Resources;", RunScript());
			Assert.False(File.Exists(Path.Combine(Out, "ObnoFen_enu.resources")));
		}
	}
}
