using System.IO;
using System.Reflection;
using com.renvonix.BOM.app;
using com.renvonix.BOM.client;
using com.renvonix.client;
using com.renvonix.design;
using com.renvonix.drawing;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.utils;
using Xunit;

namespace tests.p006
{
	/// <summary>
	/// The export and import job behind the licence check, through the mediators that the commands
	/// hand the chosen format to: a part written as STEP AP203 and ACIS R19 SAT (the part's
	/// ExportFileCommand formats 2 and 36), a drawing as AutoCAD 2007 DWG (the drawing's format 32),
	/// and the STEP file read back as ImportFileHelper reads a file.
	/// </summary>
	public class ExportImportJobTests
	{
		[Fact]
		public void APartExportedToStepAndSatAndADrawingToDwgAndTheStepFileImported()
		{
			ClientContext client = tests.p002.ClientRun.Ensure();
			string stem = Path.Combine(Path.GetTempPath(), "p006-export-" + System.Guid.NewGuid().ToString("N"));
			try
			{
				IDesignSession part = tests.p017.DesignJobTests.NewExtrudedPart(tests.p017.SaveOpenTests.ClientUserProfile());
				new ExportFileMediator(part).export(2, stem + ".stp");
				new ExportFileMediator(part).export(36, stem + ".sat");
				IDrawingSession drawing = client.allocateDrawingSessionFactory().newEmptyDrawingSession(client.getUserContext(), tests.p017.SaveOpenTests.ClientUserProfile(), "Drawing1", null, 1, 1, com.renvonix.geometry.ExtentUV.EMPTY_UV);
				new ExportFileMediator(drawing).export(32, stem + ".dwg");

				ImportFileMediator mediator = new ImportFileMediator(client.getUserContext(), client.getUserProfile(), client.getClientDesignSessionFactory(), client.getClientDrawingSessionFactory(), null);
				IEngineeringSession imported = mediator.importFile(new com.renvonix.net.RemoteFile(new java.io.File(stem + ".stp"), true, true), new ImportFileOperationOptions(), new com.renvonix.net.Out(), new string[1]);

				Assert.True(new FileInfo(stem + ".sat").Length > 0);
				Assert.True(new FileInfo(stem + ".dwg").Length > 0);
				Assert.Equal(6, ((IDesignPart)((IDesignSession)imported).getWorkspace().getOwnedDesign()).getSolidBody().getFaces().size());
			}
			finally
			{
				foreach (string file in Directory.GetFiles(Path.GetDirectoryName(stem), Path.GetFileName(stem) + "*"))
					File.Delete(file);
			}
		}

		/// <summary>
		/// A .dwg file that holds other text, as the import mediator hands it to the drawing factory: the DWG converter
		/// (DwgDrawingConverter.importDWGFile) is refused by the DWG library's open and reports SERVER_FILE_WAS_NOT_2; no
		/// drawing comes back.
		/// </summary>
		[Fact]
		public void ADwgFileThatHoldsOtherTextIsRefusedWithTheConvertersMessage()
		{
			ClientContext client = tests.p002.ClientRun.Ensure();
			string path = Path.Combine(Path.GetTempPath(), "p006-import-" + System.Guid.NewGuid().ToString("N") + ".dwg");
			File.WriteAllText(path, "not a drawing");
			try
			{
				ImportFileMediator mediator = new ImportFileMediator(client.getUserContext(), client.getUserProfile(), client.getClientDesignSessionFactory(), client.getClientDrawingSessionFactory(), null);
				com.renvonix.net.Out messages = new com.renvonix.net.Out();
				Assert.Null(mediator.importFile(new com.renvonix.net.RemoteFile(new java.io.File(path), true, true), new ImportFileOperationOptions(), messages, new string[1]));
				Assert.Equal("SERVER_FILE_WAS_NOT_2", ((com.fenvovio.jgl.Sequence)messages.getArgument()).at(0));
			}
			finally
			{
				File.Delete(path);
			}
		}

		/// <summary>
		/// The IGES tab of the design options (IGESOptionsPage, as FileOptionsPage makes it) with only its units
		/// chosen anew reports a change, as each of its other settings does (the user's profile has the design defaults,
		/// as a design editor's has).
		/// </summary>
		[Fact]
		public void TheIgesOptionsReportAChangeOfOnlyTheirUnits()
		{
			tests.p002.ClientRun.UserProfileWithDefaults(tests.p002.ClientRun.Ensure(), false);
			com.renvonix.topology.client.IgesOptionsMediator mediator = new com.renvonix.topology.client.IgesOptionsMediator();
			com.renvonix.design.app.IGESOptionsPage page = new com.renvonix.design.app.IGESOptionsPage(mediator, true, null);
			try
			{
				com.ms.wfc.ui.ComboBox units = (com.ms.wfc.ui.ComboBox)typeof(com.renvonix.design.app.IGESOptionsPage).GetField("unitsComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
				units.setSelectedIndex(mediator.getOverideUnitsCode() == 5 ? 0 : 4);

				Assert.True(page.hasChanged());
			}
			finally
			{
				page.dispose();
			}
		}

		/// <summary>A client shell as the Command Center is one, without its window's menus.</summary>
		internal sealed class Shell : com.renvonix.app.ClientShell
		{
			public override ProfilePrototype getProfilePrototype() { return com.renvonix.app.CommandCenterProfilePrototype.getSingleton(); }
		}

		/// <summary>
		/// EXPORT_FILE's save dialog for a drawing joins the shipped strings of its kinds with nothing between them (the
		/// native entry, each AutoCAD kind, the images), and drops one closing bar: each string is an entry "ID|pattern|",
		/// so the dialog takes the filter (bare IDs made it throw), and the 2007 DWG entry, format 32's, is "*.dwg".
		/// </summary>
		[Fact]
		public void TheExportDialogTakesTheFilterJoinedFromTheShippedStrings()
		{
			tests.p017.ClientStart.Ensure();
			string filter = "";
			foreach (string id in new string[] { "DLG_ExportFileCommand_473", "DLG_ExportFileCommand_DWG_2007", "DLG_ExportFileCommand_DXF_2007", "DLG_ExportFileCommand_DWG_2004", "DLG_ExportFileCommand_DXF_2004", "DLG_ExportFileCommand_DWG_2000", "DLG_ExportFileCommand_DXF_2000", "DLG_ExportFileCommand_DWG_14", "DLG_ExportFileCommand_DXF_14", "RENVONIX_JPEG_IMAGE_FILE", "RENVONIX_BITMAP_FILE_BMP", "RENVONIX_ENHANCED_METAFILE_FILE", "RENVONIX_PNG_FILE_PNG", "RENVONIX_TIFF_FILE_TIFF", "RENVONIX_GIF_FILE_GIF" })
				filter += com.renvonix.executive.locale.LString.getLocalizedString(id);
			filter = filter.Substring(0, filter.Length - 1);

			using (System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog())
				dialog.Filter = filter;
			Assert.Equal("*.dwg", filter.Split('|')[3]);
		}

		/// <summary>
		/// EXPORT_FILE's check of the file chosen in its dialog (isFileWritable, at the dialog's OK): a file that cannot be
		/// opened for writing, here one in a folder that is not there, is refused with the RENVONIX_UNABLE_TO_WRITE message
		/// and the export goes no further, where the failed open ended the client.
		/// </summary>
		[Fact]
		public void AnExportFileThatCannotBeOpenedForWritingIsRefusedWithAMessage()
		{
			tests.p017.ClientStart.Ensure();
			string caption = null;
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 200;
			timer.Tick += (o, e) =>
			{
				foreach (System.Windows.Forms.Form form in System.Windows.Forms.Application.OpenForms)
					if (form.Modal)
					{
						caption = form.Text;
						form.Close();
						return;
					}
			};
			timer.Start();
			object writable;
			try
			{
				writable = typeof(com.renvonix.drawing.app.ExportFileCommand).GetMethod("isFileWritable", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new com.renvonix.drawing.app.ExportFileCommand(null), new object[] { Path.Combine(Path.GetTempPath(), System.Guid.NewGuid().ToString("N"), "Drawing1.dwg") });
			}
			finally
			{
				timer.Dispose();
			}
			Assert.False((bool)writable);
			Assert.Equal("RENVONIX_RENVONIX_DESIGN", caption);
		}

		/// <summary>
		/// A file of a kind that no translator takes (here .txt, which ImportFileHelper hands on with the
		/// default file type), as IMPORT_FILE meets it (ImportFileHelper with the shell, after the file dialog):
		/// the design factory refuses it, SERVER_THIS_FILE_CANNOT, the mediator throws that as an ImportException,
		/// and the warning line that the message page lists is the refusal's message, not the exception's class name.
		/// </summary>
		[Fact]
		public void ARefusedImportWarnsWithTheRefusalsMessage()
		{
			ClientContext client = tests.p002.ClientRun.Ensure();
			string path = Path.Combine(Path.GetTempPath(), "p006-import-" + System.Guid.NewGuid().ToString("N") + ".txt");
			File.WriteAllText(path, "not a model");
			Shell shell = new Shell();
			// The shell's profile set-up (initializeDesignProfile...) finds every prototype present in a profile of
			// the test's own, so the user's profile and the shared prototypes' chains stay as they are.
			FieldInfo userProfile = typeof(ClientContext).GetField("userProfile", BindingFlags.NonPublic | BindingFlags.Instance);
			object user = userProfile.GetValue(client);
			Profile present = new Profile();
			foreach (string key in new string[] { com.renvonix.design.app.IDesignProfileKeys.DESIGN_PROTOTYPE_PRESENT, com.renvonix.design.app.IPartProfileKeys.PART_PROTOTYPE_PRESENT, com.renvonix.design.app.ISheetMetalProfileKeys.SHEET_METAL_PROTOTYPE_PRESENT, com.renvonix.design.app.IAssemblyProfileKeys.ASSEMBLY_PROTOTYPE_PRESENT, com.renvonix.design.app.IAssemblyExplodedViewProfileKeys.ASSEMBLYEXPLODEDVIEW_PROTOTYPE_PRESENT, com.renvonix.design.app.IDesignBooleanProfileKeys.DESIGNBOOLEAN_PROTOTYPE_PRESENT, com.renvonix.drawing.app.IDrawingProfileKeys.DRAWING_PROTOTYPE_PRESENT, IBOMProfileKeys.BOM_PROTOTYPE_PRESENT })
			{
				present.setValue(key, java.lang.Boolean.TRUE);
			}
			userProfile.SetValue(client, present);
			try
			{
				com.renvonix.net.Out warnings = new com.renvonix.net.Out();
				Assert.False(com.renvonix.engineering.app.ImportFileHelper.importFile(shell, new java.io.File(path), new ImportFileOperationOptions(), warnings, new string[1], null));
				Assert.Equal("SERVER_THIS_FILE_CANNOT", ((com.fenvovio.jgl.Sequence)warnings.getArgument()).at(0));
			}
			finally
			{
				userProfile.SetValue(client, user);
				shell.dispose();
				File.Delete(path);
			}
		}

		/// <summary>
		/// CMD_PUBLISH_TO_PDF_FILE's publish (the wizard's mediator → the workspace → RenvonixToPDFConverter) of an item
		/// for which no 3D model (U3D file) was recorded: refused before the PDF stand-in is called, no file, and the
		/// error code's message looked up in the package's message map, which has no entry for it.
		/// </summary>
		[Fact]
		public void APublishWithNoThreeDModelWritesNoPdf()
		{
			ClientContext client = tests.p002.ClientRun.Ensure();
			string pdf = Path.Combine(Path.GetTempPath(), "p006-publish-" + System.Guid.NewGuid().ToString("N") + ".pdf");
			IDrawingSession drawing = client.allocateDrawingSessionFactory().newEmptyDrawingSession(client.getUserContext(), tests.p017.SaveOpenTests.ClientUserProfile(), "Drawing1", null, 1, 1, com.renvonix.geometry.ExtentUV.EMPTY_UV);
			string[] error = new string[] { "" };
			((IEngineeringWorkspace)drawing.getWorkspace()).publishToPDF(null, "1", false, pdf, true, null, null, null, null, null, 0, 0, 0, 0, 0, 0, true, new PDFPublishItem(), false, 0xFFFFFF, 0xFFFFFF, new com.renvonix.geometry.PointXYZ(0, 0, 0), new com.renvonix.geometry.PointXYZ(0, 0, 0), 0, 0, 0, 1, 1, null, null, false, new int[1], error, new com.fenvovio.jgl.Array(), false, false);
			Assert.False(File.Exists(pdf));
			Assert.Null(error[0]);
		}

		/// <summary>
		/// The wizard's publish (PDFPublishingWizard.publishItem) sends an item by its template: a drawing page goes to
		/// the PDF printer's device context (the PDF stand-in has no printer: no PDF, and the code's message map has no
		/// text for its code), not down the mediator's 3D path, which a model page takes (the mediator then keeps the
		/// workspace). The wizard's owner is a BOM editor: a drawing window needs the Command Center.
		/// </summary>
		[Fact]
		public void ADrawingPageGoesToThePdfPrinterAndOnlyAModelPageTakesThe3DPath()
		{
			ClientContext client = tests.p002.ClientRun.Ensure();
			BindingFlags all = BindingFlags.NonPublic | BindingFlags.Instance;
			Profile user = client.getUserProfile();
			bool bomDefaults = user.getValue(IBOMProfileKeys.BOM_PROTOTYPE_PRESENT) == null;
			string pdf = Path.Combine(Path.GetTempPath(), "p006-publish-" + System.Guid.NewGuid().ToString("N") + ".pdf");
			BOMContext context = new BOMContext();
			context.setSession(client.allocateBOMTableSessionFactory().newEmptyBOMTableSession(client.getUserContext(), "BOM1"));
			BOMEditor editor = new BOMEditor(context, false, new com.renvonix.engineering.ui.EditorPluginFactory(new com.renvonix.engineering.ui.EditorPlugin[] { new BOMModule().getEditorPlugin(user) }), true, null);
			com.renvonix.ui.PDFPublishingWizard wizard = new com.renvonix.ui.PDFPublishingWizard(editor, 0);
			MethodInfo publishItem = typeof(com.renvonix.ui.PDFPublishingWizard).GetMethod("publishItem", all);
			FieldInfo workspace = typeof(PDFPublishingMediator).GetField("currentWorkspace", all);
			bool automation = !com.renvonix.automation.AutomationContext.isClassInitialized();
			try
			{
				com.renvonix.automation.AutomationContext.initializeClass(null, false, false); // as ApplicationHost starts it (the 3D path hands on its hook)
				PDFPublishItem item = new PDFPublishItem();
				item.selectedTemplate = PDFPublishItem.DRAWING_ONLY_FULL_PAGE_TEMPLATE;
				publishItem.Invoke(wizard, new object[] { item, pdf, false });
				Assert.False(File.Exists(pdf));
				Assert.Null(workspace.GetValue(context.getPDFPublishingMediator()));

				item.selectedTemplate = PDFPublishItem.MODEL_ONLY_FULL_PAGE_TEMPLATE;
				publishItem.Invoke(wizard, new object[] { item, pdf, false });
				Assert.NotNull(workspace.GetValue(context.getPDFPublishingMediator()));
			}
			finally
			{
				wizard.dispose();
				editor.dispose();
				if (automation)
				{
					com.renvonix.automation.AutomationContext.getSingleton().selfDestruct();
				}
				FieldInfo prototype = typeof(Profile).GetField("prototype", all);
				for (Profile p = user; bomDefaults && p != null; p = (Profile)prototype.GetValue(p))
				{
					if (prototype.GetValue(p) == BOMProfilePrototype.getSingleton())
					{
						p.removePrototype();
					}
				}
			}
		}

		/// <summary>
		/// The wizard's HTML page (PublishToHTMLPage, as the wizard makes it) saves the PDF in the folder typed into its
		/// folder box: a folder typed without a closing backslash and a name give the file in that folder (it was the
		/// folder's and the file's names run together, in the folder above).
		/// </summary>
		[Fact]
		public void APdfNamedOnTheHtmlPageIsSavedInTheTypedFolder()
		{
			tests.p002.ClientRun.Ensure();
			BindingFlags all = BindingFlags.NonPublic | BindingFlags.Instance;
			com.renvonix.ui.PDFPublishingWizard wizard = (com.renvonix.ui.PDFPublishingWizard)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(com.renvonix.ui.PDFPublishingWizard));
			System.Type type = typeof(com.renvonix.ui.PDFPublishingWizard).GetNestedType("PublishToHTMLPage", BindingFlags.NonPublic);
			com.ms.wfc.ui.Control page = (com.ms.wfc.ui.Control)System.Activator.CreateInstance(type, new object[] { wizard, wizard });
			try
			{
				((com.ms.wfc.ui.Control)type.GetField("PDFFileNameEdit", all).GetValue(page)).setText("plan");
				((com.ms.wfc.ui.Control)type.GetField("directoryEdit", all).GetValue(page)).setText(@"C:\Out");

				Assert.Equal(@"C:\Out\plan.pdf", typeof(com.renvonix.ui.PDFPublishingWizard).GetField("pdfSaveLocation", all).GetValue(wizard));
			}
			finally
			{
				page.dispose();
			}
		}

		/// <summary>
		/// The wizard's saved views page (SavedViewsSelectionPage) publishes the views checked when the user leaves it: a view
		/// checked on one visit and unchecked on the next is no longer published (the names of the first visit stayed).
		/// </summary>
		[Fact]
		public void AViewUncheckedOnTheSavedViewsPageIsNotPublished()
		{
			tests.p002.ClientRun.Ensure();
			BindingFlags all = BindingFlags.NonPublic | BindingFlags.Instance;
			com.renvonix.ui.PDFPublishingWizard wizard = (com.renvonix.ui.PDFPublishingWizard)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(com.renvonix.ui.PDFPublishingWizard));
			System.Type type = typeof(com.renvonix.ui.PDFPublishingWizard).GetNestedType("SavedViewsSelectionPage", BindingFlags.NonPublic);
			com.ms.wfc.ui.Control page = (com.ms.wfc.ui.Control)System.Activator.CreateInstance(type, new object[] { wizard, wizard });
			MethodInfo store = type.GetMethod("storeControlsData");
			try
			{
				com.ms.wfc.ui.CheckedListBox views = (com.ms.wfc.ui.CheckedListBox)type.GetField("viewList", all).GetValue(page);
				views.addItem("Front", false);
				views.addItem("Detail", false);
				views.setItemChecked(1, true);
				store.Invoke(page, null);
				views.setItemChecked(1, false);
				store.Invoke(page, null);

				Assert.Equal(0, ((com.fenvovio.jgl.Sequence)typeof(com.renvonix.ui.PDFPublishingWizard).GetField("savedViewNamesToBePublished", all).GetValue(wizard)).size());
			}
			finally
			{
				page.dispose();
			}
		}
	}
}
