using System.IO;
using System.Reflection;
using com.renvonix.repository;
using com.renvonix.repository.client;
using com.renvonix.repository.ui;
using com.renvonix.ui;
using Xunit;

namespace tests.p006
{
	/// <summary>
	/// The repository browser's FILE_NEW_REPOSITORY job behind the licence check: its page
	/// (CreateRepositoryPage) lists the drives, takes a drive path typed into its path box as the
	/// folder, and the command makes the local repository there (RepositoryContext). A drive path
	/// such as 'C:\x' is the folder 'C:/x' under the working directory. Then the browser's commands
	/// on a file deposited there, through the context calls they make.
	/// </summary>
	public class RepositoryJobTests
	{
		private static object Field(object o, string name)
		{
			return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		[Fact]
		public void ANewRepositoryIsMadeInTheDriveFolderChosenOnItsPage()
		{
			tests.p002.ClientRun.Ensure();
			RepositoryContext.initializeClass();
			RepositoryContext repositories = RepositoryContext.getSingleton();
			string folder = "p006-repo-" + System.Guid.NewGuid().ToString("N");
			string name = "p006-" + System.Guid.NewGuid().ToString("N");
			Directory.CreateDirectory("C:/" + folder);
			CreateRepositoryPage page = new CreateRepositoryPage(name, CreateRepositoryPage.NAME_READ_ONLY);
			RepositoryIdentifier identifier = null;
			try
			{
				// As typed into the page's path box and confirmed with Enter, then OK.
				DirectoryPage directory = (DirectoryPage)Field(page, "directoryPage");
				directory.getPathEdit().setText("C:/" + folder);
				typeof(DirectoryPage).GetMethod("onPathChanged", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(directory, new object[] { null, null });
				Assert.True(((PageHelper)Field(page, "helper")).processOk((StandardDialog)null));
				Assert.Equal("C:", directory.getSelectedDrive());
				Assert.Equal(@"C:\" + folder, page.getPath());

				// As CreateRepositoryCommand does after OK.
				repositories.createLocalRepository(page.getRepositoryName(), page.getPath());
				repositories.onClientInitialized();
				com.fenvovio.jgl.Sequence active = repositories.getActiveRepositories(true);
				for (int i = 0; i < active.size(); i++)
				{
					if (((DesignRepositoryThumbnail)active.at(i)).getIdentifier().name == name)
					{
						identifier = ((DesignRepositoryThumbnail)active.at(i)).getIdentifier();
					}
				}
				Assert.NotNull(identifier);

				Assert.Equal(Path.GetFullPath("C:/" + folder + "/" + identifier.guid), Path.GetFullPath(repositories.getLocalRepositoryPath(identifier)));
				Assert.True(Directory.Exists("C:/" + folder + "/" + identifier.guid));
			}
			finally
			{
				page.dispose();
				if (identifier != null)
				{
					repositories.deleteRepository(identifier);
				}
				Directory.Delete("C:/" + folder, true);
			}
		}
			/// <summary>
		/// A local repository with notes.txt deposited in its root folder as the browser's DEPOSIT
		/// does after its file dialog (createItem with an unknown-type workspace, then addItem).
		/// </summary>
		private sealed class Deposited : System.IDisposable
		{
			public readonly RepositoryContext Repositories;
			public readonly string Folder = "p006-repo-" + System.Guid.NewGuid().ToString("N");
			public readonly RepositoryIdentifier Identifier;
			public readonly string Root;
			public readonly ItemThumbnail Item;

			public Deposited()
			{
				tests.p002.ClientRun.Ensure();
				RepositoryContext.initializeClass();
				Repositories = RepositoryContext.getSingleton();
				string name = "p006-" + System.Guid.NewGuid().ToString("N");
				Directory.CreateDirectory("C:/" + Folder);
				Repositories.createLocalRepository(name, Path.GetFullPath("C:/" + Folder));
				Repositories.onClientInitialized();
				com.fenvovio.jgl.Sequence active = Repositories.getActiveRepositories(true);
				for (int i = 0; i < active.size(); i++)
				{
					if (((DesignRepositoryThumbnail)active.at(i)).getIdentifier().name == name)
					{
						Identifier = ((DesignRepositoryThumbnail)active.at(i)).getIdentifier();
					}
				}
				IRepository repository = Repositories.getRepository(Identifier);
				Root = Repositories.getReferenceTemplate(repository);
				ReferenceParser parser = new ReferenceParser(Root);
				parser.setItemName("notes.txt");
				string file = Path.GetFullPath("C:/" + Folder + "/notes.txt");
				File.WriteAllText(file, "notes of the test");
				com.renvonix.utils.Profile profile = new com.renvonix.utils.Profile();
				profile.setValue("secureObjectType", 32);
				Item = repository.createItem(com.renvonix.client.ClientContext.getSingleton().getUserContext(), parser.getReference(), new com.renvonix.utils.SerializedWorkspace(new java.io.File(file), profile), "");
				Repositories.addItem(Root, Item);
			}

			/// <summary>The item as the browser's list shows it (the context's cached thumbnail).</summary>
			public ItemThumbnail Listed()
			{
				return Repositories.getItem(Item.getRepositoryReference());
			}

			public string Withdrawn()
			{
				com.renvonix.utils.ISerializedWorkspace workspace = Repositories.getCurrentWorkspace(Item.getRepositoryReference(), false);
				com.renvonix.net.Orb.getSingleton().moveObjectLocal(workspace);
				return File.ReadAllText(((com.renvonix.utils.SerializedWorkspace)com.renvonix.net.Orb.getSingleton().narrow(workspace)).getStorageFile().getAbsolutePath());
			}

			public void Dispose()
			{
				Repositories.deleteRepository(Identifier);
				Directory.Delete("C:/" + Folder, true);
			}
		}

		/// <summary>A deposit is version 1 in its folder, checked out to the depositor.</summary>
		[Fact]
		public void ADepositedFileIsVersionOneCheckedOutToTheDepositor()
		{
			using (Deposited deposited = new Deposited())
			{
				Assert.Equal(1, deposited.Listed().getCurrentVersionID());
				Assert.Equal(com.renvonix.client.ClientContext.getSingleton().getUserContext().getUser(), deposited.Listed().getLockUser());
				Assert.Equal(1, deposited.Repositories.getFoldersItems(deposited.Root).getItems().size());
			}
		}

		/// <summary>
		/// CHECK_IN and CHECK_OUT: the listed item (what the commands test to enable themselves)
		/// loses its lock on check-in and gets the user's lock back on check-out.
		/// </summary>
		[Fact]
		public void CheckInAndCheckOutChangeTheLockOfTheListedItem()
		{
			using (Deposited deposited = new Deposited())
			{
				deposited.Repositories.checkInItem(new ItemThumbnail[] { deposited.Listed() }, false);
				Assert.Null(deposited.Listed().getLockUser());

				deposited.Repositories.checkOutItem(new ItemThumbnail[] { deposited.Listed() }, false);
				Assert.Equal(com.renvonix.client.ClientContext.getSingleton().getUserContext().getUser(), deposited.Listed().getLockUser());
			}
		}

		/// <summary>
		/// A repository behind the shared cache (RepositoryCache, as RepositoryCacheManager wraps a remote one) opens
		/// an item's current workspace for update as the user who asks: the lock is that user's, not the client's.
		/// </summary>
		[Fact]
		public void AnItemOpenedForUpdateThroughTheCacheIsLockedToTheUserWhoAsks()
		{
			using (Deposited deposited = new Deposited())
			{
				deposited.Repositories.checkInItem(new ItemThumbnail[] { deposited.Listed() }, false);
				com.renvonix.admin.UserContext other = new com.renvonix.admin.UserContext(new com.renvonix.admin.BoundUser("other", "www.example"), com.renvonix.net.PeerEndPoint.NULL_PEER_END_POINT, false);
				IRepository cached = new RepositoryCache(deposited.Repositories.getRepository(deposited.Identifier));

				cached.getItemCurrentWorkspace(other, deposited.Item.getRepositoryReference(), true, false);

				Assert.Equal(other.getUser(), cached.getItem(other, deposited.Item.getRepositoryReference()).getLockUser());
			}
		}

		/// <summary>
		/// OPEN_ITEM_WITH a program: the copy it changes comes back as version 2 when it exits,
		/// and WITHDRAW then gives the changed file.
		/// </summary>
		[Fact]
		public void AFileChangedInItsProgramComesBackAsTheNextVersion()
		{
			using (Deposited deposited = new Deposited())
			{
				string program = Path.GetFullPath("C:/" + deposited.Folder + "/edit.sh");
				File.WriteAllText(program, "#!/bin/sh\nsleep 1; echo changed >> \"$1\"\n");
				System.Diagnostics.Process.Start("chmod", "+x " + program).WaitForExit();

				RepositoryAppLauncher.launchApp(deposited.Listed(), program, null, true);
				for (int i = 0; i < 60 && deposited.Listed().getCurrentVersionID() < 2; i++)
				{
					System.Threading.Thread.Sleep(500);
				}

				Assert.Equal(2, deposited.Listed().getCurrentVersionID());
				Assert.Equal("notes of the test" + "changed\n", deposited.Withdrawn());
			}
		}

		/// <summary>REPOSITORY_SEARCH by item name, as the search page sends it.</summary>
		[Fact]
		public void ASearchByNameFindsTheDepositedItem()
		{
			using (Deposited deposited = new Deposited())
			{
				com.fenvovio.jgl.Array criteria = new com.fenvovio.jgl.Array();
				criteria.add(new com.renvonix.utils.NameValuePair("__ItemName", "notes.txt"));
				com.fenvovio.jgl.Array searched = new com.fenvovio.jgl.Array();
				searched.add(deposited.Repositories.getRepositoryThumbnail(deposited.Identifier));

				com.fenvovio.jgl.Sequence found = deposited.Repositories.searchRepositories(searched, criteria, null, null, 0, true, true);

				Assert.Equal(1, found.size());
				Assert.Equal("notes.txt", ((ItemThumbnail)found.at(0)).getName());
			}
		}

		/// <summary>
		/// REPO_PROPERTIES reads the creator, the times and the size from the item's profile.
		/// </summary>
		[Fact]
		public void TheItemsPropertiesHoldItsCreatorAndSize()
		{
			using (Deposited deposited = new Deposited())
			{
				com.renvonix.utils.Profile properties = deposited.Listed().getProfile();

				Assert.Equal(com.renvonix.client.ClientContext.getSingleton().getUserContext().getUser().ToString(), properties.getValue("Creation_Author"));
				Assert.Equal(deposited.Listed().getTotalSizeInBytes().ToString(), properties.getValue("TotalSize"));
				Assert.NotNull(properties.getValue("Last_Modification_Time"));
			}
		}

		/// <summary>
		/// REPO_PROPERTIES: a key typed into the item's description (a FlatEdit) reaches the page's
		/// key-press handler, which lets the dialog's OK save the edit.
		/// </summary>
		[Fact]
		public void AKeyTypedIntoTheItemsDescriptionLetsItsPropertiesBeSaved()
		{
			tests.p002.ClientRun.Ensure();
			RepositoryItemPropertiesPage page = new RepositoryItemPropertiesPage(false);
			try
			{
				System.Windows.Forms.Control description = ((com.ms.wfc.ui.Control)Field(page, "descriptionEdit")).getPeer();
				typeof(System.Windows.Forms.Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(description, new object[] { new System.Windows.Forms.KeyPressEventArgs('x') });

				Assert.True(page.canEnableOk(null));
			}
			finally
			{
				page.dispose();
			}
		}

		/// <summary>
		/// WHERE_USED_IMMEDIATE_PARENT_ASSEMBLY on a part saved in the repository with an assembly
		/// that includes it: the command enables itself for the part and, after its dialog chose the
		/// repository, the context's where-used query lists the assembly.
		/// </summary>
		[Fact]
		public void WhereUsedOnASavedPartListsTheAssemblyThatIncludesIt()
		{
			using (Deposited deposited = new Deposited())
			{
				com.renvonix.client.ClientContext client = com.renvonix.client.ClientContext.getSingleton();
				com.renvonix.design.client.DesignContext part = new com.renvonix.design.client.DesignContext();
				part.setRootSession(tests.p017.DesignJobTests.NewExtrudedPart(tests.p017.SaveOpenTests.ClientUserProfile()), false);
				RepositoryVersionReference saved = Saved(part, "Box", deposited.Root);
				com.renvonix.design.IDesignSession session = client.allocateDesignSessionFactory().newEmptyAssemblySession(client.getUserContext(), tests.p017.SaveOpenTests.ClientUserProfile(), "Assembly1", null);
				com.renvonix.design.client.DesignContext assembly = new com.renvonix.design.client.DesignContext();
				assembly.setRootSession(session, false);
				Assert.True(session.canInsertVersion(saved));
				((com.renvonix.design.IDesignSessionReplicated)session).newVersionInclusion(saved, null, com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM);
				Saved(assembly, "Assembly1", deposited.Root);

				// As the browser lists the folder, then selects the part.
				deposited.Repositories.getFoldersItems(deposited.Root);
				ItemThumbnail listed = deposited.Repositories.getItem(saved.getRepositoryItemReference());
				Assert.True(com.renvonix.repository.app.RepositoryCommandFactory.canEnableWhereUsed(listed));
				com.fenvovio.jgl.Array searched = new com.fenvovio.jgl.Array();
				searched.add(deposited.Repositories.getRepositoryThumbnail(deposited.Identifier));
				// WhereUsedMode2Command's query (2: immediate parent assemblies) over the repository its dialog chose.
				com.fenvovio.jgl.Sequence used = deposited.Repositories.whereUsed(searched, new RepositoryVersionReference(listed.getRepositoryReference(), listed.getCurrentVersionID()), -1, false, true, 2);

				Assert.Equal(1, used.size());
				Assert.Equal("Assembly1", ((ItemThumbnail)used.at(0)).getName());
			}
		}

		/// <summary>SaveWorkspaceCommand's page for saving into a repository lists a part's formats, and choosing one
		/// gives the name its extension (before, the formats' names were null and the page threw).</summary>
		[Fact]
		public void TheRepositorySaveAsPageListsThePartsFormats()
		{
			tests.p002.ClientRun.Ensure();
			com.renvonix.design.client.DesignContext part = new com.renvonix.design.client.DesignContext();
			part.setRootSession(tests.p017.DesignJobTests.NewExtrudedPart(tests.p017.SaveOpenTests.ClientUserProfile()), false);
			com.renvonix.engineering.client.SaveWorkspaceMediator mediator = new com.renvonix.engineering.client.SaveWorkspaceMediator(part.getEngineeringSession(), part.getCurrentVersion(), false, false, new DXUTILSLib.DXContextClass().getRenvonixMeshProvider());
			mediator.getCurrentSaveData().setName("Box");
			com.renvonix.repository.app.SaveAsPropertiesPage page = new com.renvonix.repository.app.SaveAsPropertiesPage();
			page.setSaveWorkspaceDataMediator(mediator);
			page.fileOptionsComboBox.setSelectedIndex(1);

			Assert.Equal("STEP AP203 file (*.stp)", page.fileOptionsComboBox.getItems()[1]);
			Assert.Equal("Box.stp", mediator.getCurrentSaveData().getName());
		}

		/// <summary>A resizable form of the save pages (StdWindowsForm, wired as SaveFilePage wires it) opens again at
		/// the size it was left at (before, the size was divided by a scale of 0).</summary>
		[Fact]
		public void ASaveFormOpensAgainAtTheSizeItWasLeftAt()
		{
			tests.p002.ClientRun.Ensure();
			string title = "p006-" + System.Guid.NewGuid().ToString("N");
			int width;
			using (SizedForm first = new SizedForm(title))
			{
				first.Show();
				first.Size = new System.Drawing.Size(420, 310);
				width = first.Width;
				first.dispose();
			}
			using (SizedForm second = new SizedForm(title))
			{
				second.Show();
				Assert.Equal(width, second.Width);
			}
		}

		private sealed class SizedForm : StdWindowsForm
		{
			public SizedForm(string title)
			{
				Text = title;
				FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
				Resize += onResize;
				HandleCreated += onCreateHandle;
			}
		}

		/// <summary>
		/// OPEN_REPOSITORY_BROWSER: the browser, made as ClientShell.activateRepositoryBrowser makes it, shows its folder
		/// tree with a width to click in (it was made with no split, which the split viewer reads as 0 per cent), and
		/// in it the repositories that the start loaded.
		/// </summary>
		[Fact]
		public void TheRepositoryBrowsersFolderTreeHasAWidthAndTheLoadedRepositories()
		{
			tests.p002.ClientRun.Ensure();
			RepositoryContext.getSingleton().onClientInitialized();
			RepositoryContext.getSingleton().getActiveRepositories(true);
			com.renvonix.repository.app.RepositoryBrowser browser = new com.renvonix.repository.app.RepositoryBrowser(null);
			try
			{
				browser.show();
				System.Windows.Forms.Application.DoEvents();
				com.ms.wfc.ui.TreeView tree = ((RepositoryFolderViewer)Field(browser, "folderViewer")).getTree();
				Assert.True(tree.getWidth() > 100, "folder tree " + tree.getBounds());
				Assert.NotEqual(0, tree.getNodeCount());
			}
			finally
			{
				browser.dispose();
			}
		}

		/// <summary>
		/// FILE_NEW_REPOSITORY's page, shown over the repository browser, gives the focus back to the browser's folder
		/// tree when it closes, as Windows gives a closed dialog's owner its activation back: DEPOSIT needs the focus on
		/// a folder (isFocusOnFolder), and with no window focused a click in the tree did not give it the focus either.
		/// </summary>
		[Fact]
		public void TheFolderTreeHasTheFocusAgainWhenAPageOverTheBrowserCloses()
		{
			tests.p002.ClientRun.Ensure();
			com.renvonix.repository.app.RepositoryBrowser browser = new com.renvonix.repository.app.RepositoryBrowser(null);
			System.Windows.Forms.Timer cancel = new System.Windows.Forms.Timer();
			cancel.Tick += (s, e) =>
			{
				foreach (System.Windows.Forms.Form form in System.Windows.Forms.Application.OpenForms)
				{
					if (form.Modal)
					{
						form.Close();
						return;
					}
				}
			};
			try
			{
				browser.show();
				((RepositoryFolderViewer)Field(browser, "folderViewer")).getTree().focus();
				Assert.True(browser.isFocusOnFolder());
				cancel.Start();
				Assert.Equal(2, new CreateRepositoryPage(null).displayPage(browser));
				Assert.True(browser.isFocusOnFolder());
			}
			finally
			{
				cancel.Dispose();
				browser.dispose();
			}
		}

		/// <summary>
		/// A folder's item list (RepositoryItemViewer) whose window is made with a row already selected still listens to
		/// the cache, whose status changes refresh the item icons (before, the kept selection returned before it listened).
		/// </summary>
		[Fact]
		public void AnItemListMadeWithARowSelectedListensToTheCache()
		{
			using (Deposited deposited = new Deposited())
			{
				RepositoryItemViewer viewer = new RepositoryItemViewer();
				try
				{
					viewer.setFolderViewer(new RepositoryFolderViewer());
					viewer.updateFolderItemList(deposited.Repositories.getFoldersItems(deposited.Root));
					((com.ms.wfc.ui.ListView)Field(viewer, "folderItemList")).getItems()[0].setSelected(true);
					viewer.createControl();

					Assert.False(RepositoryCacheManager.getSingleton().addObserver(viewer, null, false));
				}
				finally
				{
					viewer.dispose();
				}
			}
		}

		/// <summary>The design saved into the folder as SaveWorkspaceCommand saves it; answers its version.</summary>
		private static RepositoryVersionReference Saved(com.renvonix.design.client.DesignContext design, string name, string folder)
		{
			com.renvonix.engineering.client.SaveWorkspaceMediator mediator = new com.renvonix.engineering.client.SaveWorkspaceMediator(design.getEngineeringSession(), design.getCurrentVersion(), false, false, new DXUTILSLib.DXContextClass().getRenvonixMeshProvider());
			mediator.getCurrentSaveData().setName(name);
			mediator.getCurrentSaveData().setFolderReference(folder);
			mediator.commit();
			return mediator.getSaveData(design.getEngineeringSession()).getVersionReference();
		}
	}
}
