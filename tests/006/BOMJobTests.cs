using System.Reflection;
using com.renvonix.BOM.app;
using com.renvonix.BOM.client;
using com.renvonix.client;
using com.renvonix.utils;
using Xunit;

namespace tests.p006
{
	/// <summary>
	/// FILE_NEW_BOM behind the licence check (the licence state for BOMs and drawings is set by
	/// reflection in the test only): the new empty table in a BOMContext as ClientShell.OpenNewBOM
	/// builds it, its BOMEditor with the BOM module's plugin, listed by name in WORKSPACE's window list,
	/// whose edit command map runs APPEND_ROW;
	/// then the name that FILE > New asks for when "Prompt For Filenames" is on (NewItemPage).
	/// </summary>
	public class BOMJobTests
	{
		private sealed class BOMFeatures : com.renvonix.admin.LicenseFeatureAdapter
		{
			public override bool getMayUseBoms() { return true; }
			public override bool getMayUseDrawings() { return true; }
		}

		private static readonly MethodInfo getNewName = typeof(com.renvonix.app.ClientShell).GetMethod("getNewName", BindingFlags.NonPublic | BindingFlags.Static);

		private static readonly FieldInfo features = typeof(ClientContext).GetField("featureEnabler", BindingFlags.NonPublic | BindingFlags.Instance);

		private static readonly FieldInfo prototype = typeof(Profile).GetField("prototype", BindingFlags.NonPublic | BindingFlags.Instance);

		private static System.Drawing.Rectangle InForm(System.Windows.Forms.Control c)
		{
			System.Drawing.Rectangle r = c.Bounds;
			for (System.Windows.Forms.Control p = c.Parent; !(p is System.Windows.Forms.Form); p = p.Parent)
			{
				r.Offset(p.Left, p.Top);
			}
			return r;
		}

		[Fact]
		public void ANewBOMOpensInItsEditorBelowItsToolbarsAndAppendRowAddsARecord()
		{
			ClientContext client = tests.p002.ClientRun.Ensure();
			object enabler = features.GetValue(client);
			Profile user = client.getUserProfile();
			bool bomDefaults = user.getValue(IBOMProfileKeys.BOM_PROTOTYPE_PRESENT) == null;
			features.SetValue(client, new BOMFeatures());
			BOMEditor editor = null;
			ExportImportJobTests.Shell shell = new ExportImportJobTests.Shell();
			try
			{
				BOMContext context = new BOMContext();
				context.setSession(client.allocateBOMTableSessionFactory().newEmptyBOMTableSession(client.getUserContext(), "BOM1"));
				editor = new BOMEditor(context, false, new com.renvonix.engineering.ui.EditorPluginFactory(new com.renvonix.engineering.ui.EditorPlugin[] { new BOMModule().getEditorPlugin(user) }), true, null);
				editor.show();
				Assert.Equal(0, context.getTable().getRecordCount());
				// WORKSPACE's list of open windows names it by its title before the product's title.
				editor.setCommandShell(shell);
				shell.addBrowser(editor);
				Assert.Equal(com.renvonix.executive.locale.LString.getLocalizedString("DLG_BrowserCommandFactory_1403", new java.lang.Integer(1), "BOM1 - " + com.renvonix.executive.locale.LString.getLocalizedString("DOM_BILL_OF_MATERIALS")), new com.renvonix.ui.BrowserCommandFactory.WorkspaceIsOpenCommand(editor, 0).getMenuText());

				editor.getCommandMap().getCommand(editor, "APPEND_ROW").execute();

				Assert.Equal(1, context.getTable().getRecordCount());
				System.Windows.Forms.Application.DoEvents();
				Assert.Equal(3, editor.getGrid().getRowCount());
				Assert.Equal("1", editor.getGrid().getCell(2, 1).getText());
				System.Windows.Forms.Control topRebar = ((com.ms.wfc.ui.Control)typeof(com.renvonix.ui.StandardBrowser).GetField("topRebar", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor)).getPeer();
				System.Drawing.Rectangle grid = InForm(editor.getGrid().getPeer());
				Assert.True(grid.Top >= (topRebar.Visible ? topRebar.Bottom : 0), "grid " + grid + ", top toolbars " + topRebar.Bounds);
				Assert.True(grid.Bottom <= InForm(editor.getStatusBar().getPeer()).Top, "grid " + grid + ", status bar " + editor.getStatusBar().getPeer().Bounds);
			}
			finally
			{
				if (editor != null)
				{
					editor.dispose();
				}
				shell.dispose();
				features.SetValue(client, enabler);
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
		/// INSERT_COLUMN's page (BOMInsertColumnPage) offered the table's columns, as the command
		/// offers them: a custom column added there comes back, on OK, as a text column after them,
		/// and each offered column keeps the data type that the page shows for it.
		/// </summary>
		[Fact]
		public void ACustomColumnFromTheInsertColumnPageComesBackAsATextColumn()
		{
			ClientContext client = tests.p002.ClientRun.Ensure();
			com.renvonix.BOM.IBOMTable table = client.allocateBOMTableSessionFactory().newEmptyBOMTableSession(client.getUserContext(), "BOM1").getBOMTableWorkspace().getOwnedBOMTable();
			com.fenvovio.jgl.SList offered = new com.fenvovio.jgl.SList();
			com.fenvovio.jgl.Sequence headers = table.getColumnHeaders(false);
			for (int i = 0; i < headers.size(); i++)
			{
				offered.add(((com.renvonix.BOM.IBOMColumnHeader)headers.at(i)).getColumnData());
			}
			BOMInsertColumnPage page = new BOMInsertColumnPage(offered);
			try
			{
				typeof(BOMInsertColumnPage).GetMethod("onCustomButton_click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { null, null });
				Assert.True(page.processOk(null));

				com.fenvovio.jgl.Sequence columns = page.getColumnData();
				Assert.Equal(offered.size() + 1, columns.size());
				for (int i = 0; i < offered.size(); i++)
				{
					Assert.Equal(((com.renvonix.BOM.BOMColumnData)offered.at(i)).getDataType(), ((com.renvonix.BOM.BOMColumnData)columns.at(i)).getDataType());
				}
				Assert.Equal(1, ((com.renvonix.BOM.BOMColumnData)columns.back()).getDataType());
			}
			finally
			{
				page.dispose();
			}
		}

		/// <summary>
		/// With "Prompt For Filenames" on, a new item's name is asked for on NewItemPage (its form
		/// and icon from its resources): OK gives the typed name, Cancel none, on which the new-file
		/// workers (ClientShell.OpenNewBOM, OpenEmptyDrawing) make nothing.
		/// </summary>
		[Fact]
		public void TheNamePromptGivesTheTypedNameOnOKAndNoneOnCancel()
		{
			Profile user = tests.p002.ClientRun.Ensure().getUserProfile();
			object prompt = user.getValue("Display Options\\Prompt For Filenames");
			user.setValue("Display Options\\Prompt For Filenames", java.lang.Boolean.TRUE);
			try
			{
				Assert.Equal("Bracket", Answer("btnOK", "Bracket"));
				Assert.Null(Answer("btnCancel", "Bracket"));
			}
			finally
			{
				user.setValue("Display Options\\Prompt For Filenames", prompt);
			}
		}

		/// <summary>ClientShell.getNewName, its prompt answered on the prompt's own loop: the name typed, then the button.</summary>
		private static string Answer(string button, string name)
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 100;
			timer.Tick += (o, e) =>
			{
				foreach (System.Windows.Forms.Form f in System.Windows.Forms.Application.OpenForms)
				{
					if (f is com.renvonix.ui.NewItemPage && f.Visible)
					{
						timer.Stop();
						((com.renvonix.ui.NewItemPage)f).setName(name);
						((System.Windows.Forms.Button)f.Controls.Find(button, false)[0]).PerformClick();
						return;
					}
				}
			};
			timer.Start();
			try
			{
				return (string)getNewName.Invoke(null, new object[] { "DLG_ClientShell_1537" });
			}
			finally
			{
				timer.Dispose();
			}
		}
	}
}
