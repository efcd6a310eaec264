using System.IO;
using com.renvonix.BOM;
using com.renvonix.BOM.client;
using com.renvonix.client;
using com.renvonix.design;
using com.renvonix.design.client;
using com.renvonix.drawing;
using com.renvonix.drawing.client;
using com.renvonix.engineering.client;
using com.renvonix.repository;
using com.renvonix.repository.client;
using com.renvonix.utils;
using Xunit;

namespace tests.p002
{
	/// <summary>
	/// Saving through the editors' contexts, behind the licence check: a part saved as
	/// SaveWorkspaceCommand saves it (SaveWorkspaceMediator on the context's session, into a folder
	/// of the file system) and opened again as ClientShell opens a version; the drawing and BOM
	/// contexts on that part; and the autosave of a part's context into the restore folder.
	/// </summary>
	public class SaveContextTests : System.IDisposable
	{
		// A drive path, as the save dialog gives: 'C:\x' is the folder 'C:/x' under the working directory.
		private readonly string folder = "p002-save-" + System.Guid.NewGuid().ToString("N");

		public SaveContextTests()
		{
			ClientRun.Ensure();
			Directory.CreateDirectory("C:/" + folder);
		}

		public void Dispose()
		{
			Directory.Delete("C:/" + folder, true);
		}

		/// <summary>Saves the context's session as 'name' in the test's folder as SaveWorkspaceCommand does; answers the saved version.</summary>
		private RepositoryVersionReference Save(EngineeringContext context, string name)
		{
			SaveWorkspaceMediator mediator = new SaveWorkspaceMediator(context.getEngineeringSession(), context.getCurrentVersion(), false, false, new DXUTILSLib.DXContextClass().getRenvonixMeshProvider());
			mediator.getCurrentSaveData().setName(name);
			mediator.getCurrentSaveData().setFolderReference(RepositoryReference.createReferenceFromFilePath(@"C:\" + folder).ToString());
			mediator.commit();
			Assert.False(mediator.wasExceptionSavingRootSession(), mediator.getExceptionMessage());
			RepositoryVersionReference saved = mediator.getSaveData(context.getEngineeringSession()).getVersionReference();
			context.setCurrentVersion(saved);
			return saved;
		}

		private RepositoryVersionReference SavedPart(string name, out DesignContext context)
		{
			context = new DesignContext();
			context.setRootSession(tests.p017.DesignJobTests.NewExtrudedPart(tests.p017.SaveOpenTests.ClientUserProfile()), false);
			return Save(context, name);
		}

		[Fact]
		public void APartSavedThroughItsDesignContextOpensAgainThroughTheContext()
		{
			DesignContext context;
			RepositoryVersionReference saved = SavedPart("Box", out context);
			ClientContext client = ClientContext.getSingleton();

			ISerializedWorkspace workspace = RepositoryContext.getSingleton().getSerializedWorkspace(saved, false);
			IDesignSession opened = client.allocateDesignSessionFactory().newRepositorySession(client.getUserContext(), saved, workspace, null, null);
			DesignContext reopened = new DesignContext();
			reopened.setRootSession(opened, true);

			Assert.True(File.Exists("C:/" + folder + "/Box.AD_PRT"));
			Assert.Equal(saved, reopened.getCurrentVersion());
			Assert.Equal(6, ((IDesignPart)reopened.getCurrentDesign().getDesign()).getSolidBody().getFaces().size());
		}

		/// <summary>
		/// The description and number that the design properties page commits (PropertyGeneralOptionsMediator) are
		/// written back by the next save, into the workspace and its product, and come back when the part is opened.
		/// </summary>
		[Fact]
		public void APartsDescriptionAndNumberAreKeptOverASave()
		{
			DesignContext context;
			SavedPart("Box", out context);
			PropertyGeneralOptionsMediator page = new PropertyGeneralOptionsMediator(context);
			page.initDesignProperties("Bracket for the frame", "Box", "N-17", "", new Profile(), true);
			page.commitPendingChanges();
			RepositoryVersionReference saved = Save(context, "Box");
			ClientContext client = ClientContext.getSingleton();

			IDesignSession opened = client.allocateDesignSessionFactory().newRepositorySession(client.getUserContext(), saved, RepositoryContext.getSingleton().getSerializedWorkspace(saved, false), null, null);

			Assert.Equal("Bracket for the frame", ((IWorkspace)opened.getWorkspace()).getProperty("description"));
			Assert.Equal("N-17", ((IWorkspace)opened.getWorkspace()).getProperty("number"));
		}

		[Fact]
		public void ADrawingContextShowsAPrincipalViewOfTheSavedPart()
		{
			DesignContext part;
			RepositoryVersionReference saved = SavedPart("Box", out part);
			ClientContext client = ClientContext.getSingleton();
			IDrawingSession session = client.allocateDrawingSessionFactory().newEmptyDrawingSession(client.getUserContext(), tests.p017.SaveOpenTests.ClientUserProfile(), "Drawing1", null, 1, 1, com.renvonix.geometry.ExtentUV.EMPTY_UV);
			DrawingContext context = new DrawingContext();
			context.setSession(session, true, true);

			IPrincipalView view = context.getSession().newPrincipalView(context.getActiveDrawingSheet(), saved, null, 0, "Default", new com.renvonix.geometry.PlaneHolderXYZ(com.renvonix.geometry.PlaneXYZ.PLANE_XY), com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM, new com.renvonix.geometry.PointUV(0.1, 0.1), 1, 1, "View1", false, true, false, false, false, false, false, false, "Front", false, false, false, false, false, false, false, false, true, true, true, false);

			Assert.Equal(saved, view.getDesignVersion());
			Assert.Equal(6, ((IDesignPart)view.getDesign()).getSolidBody().getFaces().size());
		}

		[Fact]
		public void ABOMContextOfASavedAssemblyListsTheSavedPart()
		{
			DesignContext part;
			RepositoryVersionReference saved = SavedPart("Box", out part);
			ClientContext client = ClientContext.getSingleton();
			IDesignSession assembly = client.allocateDesignSessionFactory().newEmptyAssemblySession(client.getUserContext(), tests.p017.SaveOpenTests.ClientUserProfile(), "Assembly1", null);
			((IDesignSessionReplicated)assembly).newVersionInclusion(saved, com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM);
			DesignContext assemblyContext = new DesignContext();
			assemblyContext.setRootSession(assembly, false);
			RepositoryVersionReference assemblyVersion = Save(assemblyContext, "Assembly1");

			IBOMTableSession bom = client.allocateBOMTableSessionFactory().newBOMTableSessionForDesign(client.getUserContext(), assemblyVersion, RepositoryContext.getSingleton().getSerializedWorkspace(assemblyVersion, false), null, null);
			BOMContext context = new BOMContext();
			context.setSession(bom);

			Assert.Equal(1, context.getTable().getRecordCount());
			string record = context.getTable().getRecord(0).getValues(true).ToString();
			Assert.True(record.Contains("Box"), record);
		}

		/// <summary>
		/// Runs body on the autosave of a saved part named 'name' (a new name each time, since the
		/// restore folder is the user's), with the user's recovery options for parts set to the
		/// given action; then closes the autosave (its restore files and index entry go) and puts
		/// the user's options back.
		/// </summary>
		private void Autosave(string name, int action, System.Action<DesignContext, RepositoryVersionReference, RestoreIndexHelper> body)
		{
			// The options are read once, on the context's first change note (the save makes one).
			Profile user = ClientContext.getSingleton().getUserProfile();
			object options = user.getValue("Recover Options");
			Profile recover = new Profile();
			com.renvonix.engineering.client.RecoveryOptionsMediator.setDefaults(recover);
			recover.setValue("Part Autosave Action", new java.lang.Integer(action));
			recover.setValue("Part Autosave Time", new java.lang.Integer(20));
			user.setValue("Recover Options", recover);
			RestoreIndexHelper index = new RestoreIndexHelper(ClientContext.getSingleton().getUserContext().getUser());
			DesignContext context = null;
			try
			{
				RepositoryVersionReference saved = SavedPart(name, out context);
				context.getEngineeringSession().makeDirty();
				context.getAutosaveContext().updateContext(null);
				body(context, saved, index);
			}
			finally
			{
				if (context != null)
					context.getAutosaveContext().onClose();
				if (options == null)
					user.resetEntry("Recover Options", false);
				else
					user.setValue("Recover Options", options);
			}
			Assert.False(index.isItemIndexed(name + "_Restore.AD_PRT"));
			Assert.False(File.Exists(Path.Combine(index.getRestoreFolder(), name + "_Restore.AD_PRT")));
		}

		[Fact]
		public void AnAutosaveOfAPartWritesARestoreFileThatRecoveryFinds()
		{
			string name = "Bracket" + System.Guid.NewGuid().ToString("N").Substring(0, 8);
			Autosave(name, AutosaveContext.AUTOSAVE_ACTION_SAVE, (context, saved, index) =>
			{
				// The countdown's end, as its SaveTimerPredicate calls it.
				context.getAutosaveContext().saveWorkspace();

				// Recovery (RestoreDesignPage) lists the indexed restore files of the restore folder with their item.
				string restoreFile = name + "_Restore.AD_PRT";
				Assert.True(index.isItemIndexed(restoreFile));
				Assert.True(File.Exists(Path.Combine(index.getRestoreFolder(), restoreFile)));
				Assert.Equal(saved.getRepositoryItemReference().toArchivableString(), index.getTargetReference(restoreFile));
				Assert.Equal(saved, context.getCurrentVersion());

				// Recovery opens the restore file (RestoreDesignPage.openNextRvrInTheList): the part comes back on its original version, dirty.
				RepositoryVersionReference restore = RepositoryContext.getSingleton().getCurrentVersion(RepositoryReference.createReferenceFromFilePath(Path.Combine(index.getRestoreFolder(), restoreFile)));
				ClientContext client = ClientContext.getSingleton();
				IDesignSession opened = client.allocateDesignSessionFactory().newRepositorySession(client.getUserContext(), restore, RepositoryContext.getSingleton().getSerializedWorkspace(restore, false), null, null);
				DesignContext recovered = new DesignContext();
				recovered.setRootSession(opened, true);
				Assert.Equal(saved, recovered.getCurrentVersion());
				Assert.True(opened.isDirty());
				Assert.Equal(6, ((IDesignPart)recovered.getCurrentDesign().getDesign()).getSolidBody().getFaces().size());
			});
		}

		/// <summary>
		/// After an autosave the part counts as unchanged since it (its restore file holds the changes), so the change
		/// notes that follow start no new countdown until the part is edited again.
		/// </summary>
		[Fact]
		public void AfterAnAutosaveThePartIsUnchangedSinceIt()
		{
			string name = "Plate" + System.Guid.NewGuid().ToString("N").Substring(0, 8);
			Autosave(name, AutosaveContext.AUTOSAVE_ACTION_SAVE, (context, saved, index) =>
			{
				context.getAutosaveContext().saveWorkspace();

				Assert.False(context.getEngineeringSession().getRootSession().isDirtyAfterAutosave());
			});
		}

		/// <summary>
		/// Autosaving the same item again writes over its one restore file (one name per item for
		/// the session); a restore file of that name left by an earlier session is kept, and the
		/// new one gets a name with a time in it.
		/// </summary>
		[Fact]
		public void AnItemKeepsOneRestoreFileAndAnEarlierSessionsFileIsKept()
		{
			string name = "Bracket" + System.Guid.NewGuid().ToString("N").Substring(0, 8);
			Autosave(name, AutosaveContext.AUTOSAVE_ACTION_SAVE, (context, saved, index) =>
			{
				string earlier = Path.Combine(index.getRestoreFolder(), name + "_Restore.AD_PRT");
				File.WriteAllText(earlier, "earlier session");
				try
				{
					context.getAutosaveContext().saveWorkspace();
					context.getEngineeringSession().makeDirty();
					context.getAutosaveContext().saveWorkspace();

					string[] written = Directory.GetFiles(index.getRestoreFolder(), name + "_Restore*");
					Assert.Equal(2, written.Length);
					Assert.Equal("earlier session", File.ReadAllText(earlier));
					string restoreFile = Path.GetFileName(written[0] == earlier ? written[1] : written[0]);
					Assert.EndsWith(".AD_PRT", restoreFile);
					Assert.True(index.isItemIndexed(restoreFile));
					Assert.Equal(name, context.getAutosaveContext().getActualName(restoreFile));
				}
				finally
				{
					File.Delete(earlier);
				}
			});
		}

		/// <summary>
		/// With the notify action, or while an editor refuses (its permit callback), the countdown's
		/// end writes no restore file.
		/// </summary>
		[Fact]
		public void NoRestoreFileIsWrittenWhenTheUserIsOnlyToldOrAnEditorRefuses()
		{
			string name = "Bracket" + System.Guid.NewGuid().ToString("N").Substring(0, 8);
			Autosave(name, AutosaveContext.AUTOSAVE_ACTION_NOTIFY, (context, saved, index) =>
			{
				context.getAutosaveContext().saveWorkspace();
				Assert.False(index.isItemIndexed(name + "_Restore.AD_PRT"));
			});
			name = "Bracket" + System.Guid.NewGuid().ToString("N").Substring(0, 8);
			Autosave(name, AutosaveContext.AUTOSAVE_ACTION_SAVE, (context, saved, index) =>
			{
				context.getAutosaveContext().addAutosavePermitCallBacks(new Refuse());
				context.getAutosaveContext().saveWorkspace();
				Assert.False(index.isItemIndexed(name + "_Restore.AD_PRT"));
				Assert.False(File.Exists(Path.Combine(index.getRestoreFolder(), name + "_Restore.AD_PRT")));
			});
		}

		private sealed class Refuse : com.fenvovio.jgl.UnaryPredicate
		{
			public bool execute(object argument) { return false; }
		}

		/// <summary>
		/// A file's current version is found from its path (ClientShell.launchEditor on a file,
		/// RestoreDesignPage): a reference from a path has no guid; one whose guid is not the file's
		/// finds nothing.
		/// </summary>
		[Fact]
		public void AFilesVersionIsFoundFromItsPathButNotUnderAnotherGuid()
		{
			DesignContext context;
			RepositoryVersionReference saved = SavedPart("Box", out context);
			RepositoryReference path = RepositoryReference.createReferenceFromFilePath(@"C:\" + folder + @"\Box.AD_PRT");
			RepositoryReference other = new RepositoryReference(saved.getItemReference(), new com.renvonix.utils.Guid(System.Guid.NewGuid().ToString("B").ToUpperInvariant()), -2147483648, saved.getItemType());

			Assert.Equal(saved, RepositoryContext.getSingleton().getCurrentVersion(path));
			Assert.Null(RepositoryContext.getSingleton().getCurrentVersion(other));
		}
	}
}
