using System.Reflection;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using Xunit;

namespace tests.p006
{
	/// <summary>
	/// The Command Center's jobs through the client's own classes: its menu ids reach their commands
	/// (ui/CommandMap), a toast rises from the bottom of the work area (Toaster), the options' general
	/// page lists the languages of the localized resource files, and the help and add-on pages find
	/// their icons in the shipped resources.
	/// </summary>
	public class CommandCenterJobTests
	{
		[Fact]
		public void EachNewFileKindAndRecentFileGetsItsOwnCommand()
		{
			CommandMap map = new CommandMap();
			Assert.IsType<BrowserCommandFactory.NewPartCommand>(map.getCommand(null, "FILE_NEW_PART"));
			Assert.IsType<BrowserCommandFactory.NewSheetMetalCommand>(map.getCommand(null, "FILE_NEW_SHEET_METAL_PART"));
			Assert.IsType<BrowserCommandFactory.NewAssemblyCommand>(map.getCommand(null, "FILE_NEW_ASSEMBLY"));
			Assert.IsType<BrowserCommandFactory.NewDrawingCommand>(map.getCommand(null, "FILE_NEW_DRAWING"));
			Assert.IsType<BrowserCommandFactory.NewBOMCommand>(map.getCommand(null, "FILE_NEW_BOM"));
			MenuCommand mru = map.getCommand(null, "MRU_7");
			Assert.Equal(7, (int)mru.GetType().GetField("index", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(mru));
			Assert.Null(map.getCommand(null, "NO_SUCH_COMMAND"));
		}

		[Fact]
		public void ToastRisesTwoAndAHalfWidthsInFromTheRightOfTheWorkArea()
		{
			tests.p017.ClientStart.Ensure();
			BindingFlags st = BindingFlags.NonPublic | BindingFlags.Static;
			MethodInfo setState = typeof(Toaster).GetMethod("setState", st);
			try
			{
				Toaster.toast("A message", null, null, null);
				System.Drawing.Rectangle area = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
				com.ms.wfc.ui.Point at = (com.ms.wfc.ui.Point)typeof(Toaster).GetField("baseLocation", st).GetValue(null);
				Assert.Equal(area.Right - 875, at.x);
				Assert.Equal(area.Bottom, at.y);
				Assert.Equal(1, (int)typeof(Toaster).GetField("state", st).GetValue(null));
			}
			finally
			{
				setState.Invoke(null, new object[] { 0 });
			}
		}

		[Fact]
		public void GeneralOptionsListOnlyLanguagesOfLocalizedResourceFiles()
		{
			tests.p017.ClientStart.Ensure();
			com.renvonix.home.app.GeneralOptionsPage page = new com.renvonix.home.app.GeneralOptionsPage();
			try
			{
				com.fenvovio.jgl.Array locales = (com.fenvovio.jgl.Array)typeof(com.renvonix.home.app.GeneralOptionsPage).GetField("locales", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
				// Only ObnoFen.resources and ObnoFenImages.resources ship: the default language, no locale of its own.
				Assert.Equal(0, locales.size());
			}
			finally
			{
				page.dispose();
			}
		}

		[Fact]
		public void HelpAndAddOnPagesFindTheirIconsInTheShippedResources()
		{
			tests.p017.ClientStart.Ensure();
			Assert.IsType<com.ms.wfc.ui.Icon>(LImage.getLocalizedImage("HELPDOC"));
			Assert.IsType<com.ms.wfc.ui.Icon>(LImage.getLocalizedImage("DEFAULT_ADDON_ICON"));
		}
	}
}
