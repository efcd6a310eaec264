using System.IO;
using System.Reflection;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using Xunit;

namespace tests.p006
{
	/// <summary>
	/// The Command Center's jobs through the client's own classes: its menu ids reach their commands
	/// (ui/CommandMap), a toast rises from the bottom of the work area (Toaster), the options' general
	/// page lists the languages of the localized resource files, and the help window opens on its page;
	/// TOOLS > Options' OK saves the user's profile, offline too.
	/// </summary>
	public class CommandCenterJobTests
	{
		/// <summary>The tray's TRAY_ICON_TOAST_ENABLED turns toasts off and keeps that in the user's profile, under
		/// the key that the host's run reads at the next start (the key was lost, and the command threw).</summary>
		[Fact]
		public void TheTrayToastCommandKeepsItsChoiceInTheProfile()
		{
			com.renvonix.client.ClientContext client = tests.p002.ClientRun.Ensure();
			// The command needs only the host's toast flag; the host's constructor sets process-wide handlers.
			com.renvonix.app.ApplicationHost host = (com.renvonix.app.ApplicationHost)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(com.renvonix.app.ApplicationHost));
			typeof(com.renvonix.app.ApplicationHost).GetField("isToastEnabled", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(host, true);
			new com.renvonix.app.ApplicationHost.ToastEnabledCommand(host).execute();

			string key = (string)typeof(com.renvonix.app.ApplicationHost).GetField("ENABLE_TOAST_KEY", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			Assert.Equal(java.lang.Boolean.FALSE, client.getUserProfile().getValue(key));
		}

		/// <summary>The start's web command (-w "step_file=...", the StartupWeb property): checkStartupWebProperty looks each key up
		/// through the host's getCommand in its web command map, which was never made (NullReferenceException, nothing imported).</summary>
		[Fact]
		public void TheStartsWebCommandStepFileIsTheFileImport()
		{
			// getCommand needs no more of the host than its class; the host's constructor sets process-wide handlers.
			com.renvonix.app.ApplicationHost host = (com.renvonix.app.ApplicationHost)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(com.renvonix.app.ApplicationHost));

			Assert.IsType<com.renvonix.web.app.WebCommandFactory.ImportFileCommand>(host.getCommand("step_file"));
			Assert.Null(host.getCommand("nosuch"));
		}

		/// <summary>SHOW_LOG_WINDOW (ClientShell.activateDebugBrowser) opens the log window with its log page (the save
		/// button's handler, bound by name, was missing: the window did not open).</summary>
		[Fact]
		public void TheLogWindowOpensWithItsLogPage()
		{
			tests.p002.ClientRun.Ensure();
			ExportImportJobTests.Shell shell = new ExportImportJobTests.Shell();
			try
			{
				shell.activateDebugBrowser(null, "Local", com.renvonix.net.PeerEndPoint.NULL_PEER_END_POINT);

				Assert.True(shell.isShowingDebugBrowser());
			}
			finally
			{
				shell.dispose();
			}
		}

		/// <summary>A progress shown and ended while a menu is open (StatusBarProgress takes and releases the mouse capture, as
		/// when the start's default part window comes) ends the menu, as the capture's change ends Win32's menu mode: the menu
		/// stayed open, closed by neither a click outside nor Escape, and its title opened it no more.</summary>
		[Fact]
		public void AProgressWhileAMenuIsOpenEndsTheMenu()
		{
			tests.p002.ClientRun.Ensure();
			ExportImportJobTests.Shell shell = new ExportImportJobTests.Shell();
			try
			{
				System.Windows.Forms.Form form = (System.Windows.Forms.Form)shell.getPeer();
				form.Show();
				com.ms.wfc.ui.MenuItem file = new com.ms.wfc.ui.MenuItem("FILE", new com.ms.wfc.ui.MenuItem[] { new com.ms.wfc.ui.MenuItem("CLOSE_WINDOW") });
				shell.getMenu().add(file);
				int popups = 0;
				file.toSystem().Popup += (s, e) => popups++;
				System.Action clickTheFirstMenu = () =>
				{
					System.Windows.Forms.Cursor.Position = form.PointToScreen(new System.Drawing.Point(8, -System.Windows.Forms.SystemInformation.MenuHeight / 2));
					typeof(System.Windows.Forms.Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { System.Windows.Forms.Message.Create(form.Handle, 0xA1, (System.IntPtr)1, System.IntPtr.Zero) });
				};
				clickTheFirstMenu();
				StatusBarProgress progress = new StatusBarProgress(shell);
				progress.displayProgressItem();
				progress.internalTerminate();
				clickTheFirstMenu();

				Assert.Equal(2, popups);
			}
			finally
			{
				shell.dispose();
			}
		}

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

		/// <summary>A saved part's recent file (SaveWorkspaceCommand.savePostProcess: "name - type" and the archivable reference)
		/// gives MRU_n's menu text and the reference that it opens (MruCommand): the entry's delimiter was the reference's own, so
		/// the menu showed the reference and the open cut its type "T1" off as the reference (IndexOutOfBoundsException).</summary>
		[Fact]
		public void ASavedPartsRecentFileGivesBackItsNameAndTheReferenceThatOpensIt()
		{
			tests.p017.ClientStart.Ensure();
			com.renvonix.utils.User user = new com.renvonix.utils.User("p006-" + System.Guid.NewGuid().ToString("N"));
			com.renvonix.repository.RepositoryReference path = com.renvonix.repository.RepositoryReference.createReferenceFromFilePath(@"C:\parts\Box.AD_PRT");
			com.renvonix.repository.RepositoryReference saved = new com.renvonix.repository.RepositoryReference(path.getItemReference(), new com.renvonix.utils.Guid(), -2147483648, com.renvonix.repository.RepositoryReference.TYPE_PART);
			string shown = saved.getItemName() + " - " + com.renvonix.repository.RepositoryReference.getStringRepofItemType(saved.getItemType());
			try
			{
				com.renvonix.utils.MRUHelper recent = new com.renvonix.repository.RepositoryMRUHelper(user);
				recent.addMRUFile(shown, saved.toArchivableString());

				Assert.Equal(shown, recent.getDisplayName(1));
				Assert.Equal(saved.toArchivableString(), new com.renvonix.repository.RepositoryReference(recent.getActualName(1)).toArchivableString());
			}
			finally
			{
				com.renvonix.utils.ApplicationContext.getRenvonixRegistryKeyFromCurrentUser(false).getSubKey("User Settings").deleteSubKeyTree(user.ToString());
			}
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

		/// <summary>The default files (ObnoFen.resources, ObnoFenImages.resources) name no language; a German string
		/// and image file and a French string file beside them give French and German once each, sorted by their names
		/// in the strings (which the shipped files lacked: the sort stopped at a NullReferenceException).</summary>
		[Fact]
		public void GeneralOptionsListEachLanguageOfTheLocalizedResourceFilesOnceByName()
		{
			tests.p017.ClientStart.Ensure();
			string[] files = { Path.Combine(Localizer.getResourceDirectoryPath(), "ObnoFen_deu.resources"), Path.Combine(Localizer.getResourceDirectoryPath(), "ObnoFenImages_deu.resources"), Path.Combine(Localizer.getResourceDirectoryPath(), "ObnoFen_fra.resources") };
			foreach (string file in files) Assert.True(new java.io.File(file).createNewFile(), file);
			com.renvonix.home.app.GeneralOptionsPage page = null;
			try
			{
				page = new com.renvonix.home.app.GeneralOptionsPage();
				com.fenvovio.jgl.Array locales = (com.fenvovio.jgl.Array)typeof(com.renvonix.home.app.GeneralOptionsPage).GetField("locales", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
				Assert.Equal(2, locales.size());
				Assert.Equal("fra", ((LocaleCode)locales.at(0)).getThreeLetterCode());
				Assert.Equal("deu", ((LocaleCode)locales.at(1)).getThreeLetterCode());
			}
			finally
			{
				foreach (string file in files) new java.io.File(file).delete();
				if (page != null) page.dispose();
			}
		}

		/// <summary>HELP's window (ClientShell.activateHelpBrowser's HelpBrowser, as its runner makes it) opens on the
		/// page it is given, at the top of the screen and its width in from the right edge.</summary>
		[Fact]
		public void TheHelpWindowOpensOnItsPageAgainstTheRightOfTheScreen()
		{
			tests.p002.ClientRun.Ensure();
			string page = Path.Combine(Path.GetTempPath(), "p006-help-" + System.Guid.NewGuid().ToString("N") + ".htm");
			File.WriteAllText(page, "<html><body>Help</body></html>");
			com.renvonix.app.HelpBrowser help = null;
			try
			{
				help = new com.renvonix.app.HelpBrowser(null, page, null);

				Assert.Equal(page, ((com.ms.wfc.html.HTMLControl)typeof(com.renvonix.app.HelpBrowser).GetField("HTMLControl1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(help)).getURL());
				com.ms.wfc.ui.Rectangle bounds = help.getBounds();
				// Its 621 pixel width and two edges in from the right of the screen.
				Assert.Equal(com.ms.wfc.win32.Windows.GetSystemMetrics(61) - 621 - 2 * com.ms.wfc.win32.Windows.GetSystemMetrics(45), bounds.x);
				Assert.Equal(0, bounds.y);
			}
			finally
			{
				if (help != null) help.dispose();
				File.Delete(page);
			}
		}

		/// <summary>HELP > About's page (ClientShell.activateProductInfoViewer's AppVersionPage) puts the trademark after the
		/// localized application title in the product name; a product title that does not hold that title is shown as it is
		/// (the trademark went in at the title's length less one, or the page was not made).</summary>
		[Fact]
		public void TheAboutPageShowsAProductTitleWithoutTheApplicationTitleAsItIs()
		{
			tests.p002.ClientRun.Ensure();
			com.ms.wfc.util.HashTable edited = new com.ms.wfc.util.HashTable();
			edited.setValue("APP_TITLE", "Renvonix Design");
			Localizer.reloadResourceCache(edited);
			com.renvonix.app.AppVersionPage page = null;
			try
			{
				string title = StandardBrowser.getProductTitle();
				Assert.False(title.Contains("Renvonix Design"), title);
				page = new com.renvonix.app.AppVersionPage(null);

				object name = typeof(com.renvonix.app.AppVersionPage).GetField("productNameLabel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
				Assert.StartsWith(title + " ", ((FlatLabel)name).getText());
			}
			finally
			{
				edited.setValue("APP_TITLE", "APP_TITLE");
				Localizer.reloadResourceCache(edited);
				if (page != null) page.dispose();
			}
		}

		[Fact]
		public void OptionsCommittedOfflineSaveTheUsersProfileWithTheCommandCenterDefaults()
		{
			com.renvonix.client.ClientContext client = tests.p002.ClientRun.Ensure();
			com.fenvovio.jgl.serialization.ISerializationSurrogateManager before = com.fenvovio.jgl.serialization.SerializationContext.getSingleton().getSerializationSurrogateManager();
			// As ApplicationHost sets it at the start; the Command Center adds its defaults to the user's profile.
			com.fenvovio.jgl.serialization.SerializationContext.initializeClass(com.renvonix.app.SerializationSurrogateManager.getSingleton());
			com.renvonix.utils.Profile profile = client.getUserProfile();
			profile.addPrototype(com.renvonix.app.CommandCenterProfilePrototype.getSingleton());
			java.io.File file = (java.io.File)typeof(com.renvonix.client.ClientContext).GetMethod("getLocalUserProfileFile", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(client, null);
			try
			{
				profile.setValue(@"Display Options\Prompt For Filenames", java.lang.Boolean.TRUE);
				new OptionsPageMediator(new IOptionsPage[0]).commitPendingChanges();

				Assert.False(profile.isModified());
				com.renvonix.utils.Profile saved = (com.renvonix.utils.Profile)com.renvonix.utils.FileHelper.readObjectFromFile(file);
				Assert.Equal(java.lang.Boolean.TRUE, saved.getValue(@"Display Options\Prompt For Filenames"));
				Assert.Equal(java.lang.Boolean.TRUE, saved.getValue(com.renvonix.app.ICommandCenterProfileKeys.COMMAND_CENTER_PROTOTYPE_PRESENT));
			}
			finally
			{
				profile.resetEntry(@"Display Options\Prompt For Filenames", false);
				for (com.renvonix.utils.Profile p = profile; p != null; p = p.Prototype)
				{
					if (p.Prototype == com.renvonix.app.CommandCenterProfilePrototype.getSingleton())
					{
						p.Prototype = null;
					}
				}
				client.saveUserProfile();
				com.fenvovio.jgl.serialization.SerializationContext.initializeClass(before);
			}
		}

		/// <summary>Stands for the host's message loop: each tip-off drains the broker's queue on its own thread.</summary>
		private sealed class LoopMarshaller : IUIThreadMarshaller
		{
			public readonly System.Collections.Concurrent.BlockingCollection<int> tipOffs = new System.Collections.Concurrent.BlockingCollection<int>();
			public volatile int drained;

			public LoopMarshaller()
			{
				new System.Threading.Thread(() => { foreach (int t in tipOffs.GetConsumingEnumerable()) { UIThreadBroker.processUIThreadMarshallingRequest(); drained++; } }) { IsBackground = true }.Start();
			}

			public int getThreadID() { return -2; }
			public void issueUIThreadMarshallingTipOff() { tipOffs.Add(0); }
			public void issueUIThreadMarshallingTipOff(int wParam, int lParam) { }
			public void registerCustomHandler(int customMessageID, IUIThreadMarshaller.ICustomHandler handler) { }
		}

		private sealed class Mark : com.fenvovio.jgl.BinaryFunction
		{
			public volatile bool ran;
			public object execute(object a, object b) { ran = true; return null; }
		}

		/// <summary>A call marshalled while the splash page disables the windows (the start's "no internet" message) runs
		/// once they are enabled, an asynchronous one too: the start's default part window, handed on asynchronously
		/// (ClientShell.update), waited for the next call and came with the first FILE_NEW_PART's window.</summary>
		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void ACallMarshalledWhileTheSplashPageDisablesTheWindowsRunsOnceTheyAreEnabled(bool asynchronous)
		{
			tests.p017.ClientStart.Ensure();
			FieldInfo marshallerField = typeof(UIThreadBroker).GetField("threadMarshaller", BindingFlags.NonPublic | BindingFlags.Static);
			FieldInfo disabledField = typeof(com.renvonix.executive.SplashForm).GetField("disabled", BindingFlags.NonPublic | BindingFlags.Instance);
			com.renvonix.executive.SplashForm splash = com.renvonix.executive.SplashForm.getSingleton();
			object marshallerBefore = marshallerField.GetValue(null);
			object disabledBefore = disabledField.GetValue(splash);
			LoopMarshaller loop = new LoopMarshaller();
			marshallerField.SetValue(null, loop);
			disabledField.SetValue(splash, true);
			try
			{
				Mark mark = new Mark();
				UIThreadBroker broker = new UIThreadBroker();
				System.Threading.Thread caller = new System.Threading.Thread(() => { if (asynchronous) broker.executeAsync(null, mark, null, null); else broker.execute(null, mark, null, null); }) { IsBackground = true };
				caller.Start();
				while (loop.drained == 0) System.Threading.Thread.Sleep(10);
				Assert.False(mark.ran);
				disabledField.SetValue(splash, false);

				Assert.True(caller.Join(5000));
				for (int i = 0; i < 500 && !mark.ran; i++) System.Threading.Thread.Sleep(10);
				Assert.True(mark.ran);
			}
			finally
			{
				disabledField.SetValue(splash, disabledBefore);
				marshallerField.SetValue(null, marshallerBefore);
				loop.tipOffs.CompleteAdding();
			}
		}

		/// <summary>The welcome page draws its hint into a white strip made transparent first, so that only the glyphs
		/// land on its background. The strip's pixels were freed when it was made transparent, so the hint never showed
		/// and its drawing corrupted the native heap (the client's crashes at its start).</summary>
		[Fact]
		public void TheWelcomePagesHintIsDrawnOverItsBackground()
		{
			tests.p017.ClientStart.Ensure();
			com.renvonix.home.app.WelcomePage page = (com.renvonix.home.app.WelcomePage)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(com.renvonix.home.app.WelcomePage));
			System.GC.SuppressFinalize(page);
			System.Drawing.Bitmap background = new System.Drawing.Bitmap(600, 300);
			using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(background))
			{
				g.Clear(System.Drawing.Color.Red);
			}
			BindingFlags ins = BindingFlags.NonPublic | BindingFlags.Instance;
			typeof(com.renvonix.home.app.WelcomePage).GetField("watermarkBmp", ins).SetValue(page, new com.ms.wfc.ui.Bitmap(background));
			typeof(com.renvonix.home.app.WelcomePage).GetField("messageLabelSize", ins).SetValue(page, new com.ms.wfc.ui.Point(500, 22));
			typeof(com.renvonix.home.app.WelcomePage).GetField("messageLocation", ins).SetValue(page, new com.ms.wfc.ui.Point(50, 215));
			typeof(com.renvonix.home.app.WelcomePage).GetField("messageString", ins).SetValue(page, "DLG_WelcomePage_1");
			System.Drawing.Bitmap screen = new System.Drawing.Bitmap(600, 300);

			page.onPaint(new com.ms.wfc.ui.PaintEvent(new com.ms.wfc.ui.Graphics(screen), new com.ms.wfc.ui.Rectangle(0, 0, 600, 300)));

			int glyphs = 0, shown = 0;
			for (int x = 50; x < 550; x++)
			{
				for (int y = 215; y < 237; y++)
				{
					System.Drawing.Color c = screen.GetPixel(x, y);
					glyphs += c.R < 128 ? 1 : 0;
					shown += c.R > 200 && c.G < 50 ? 1 : 0;
				}
			}
			Assert.True(glyphs > 50, glyphs + " glyph pixels");
			Assert.True(shown > 500 * 22 * 9 / 10, shown + " pixels of the background");
		}
	}
}
