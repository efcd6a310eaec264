using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using com.renvonix.admin;
using com.renvonix.net;
using com.renvonix.repository;
using com.renvonix.utils;
using Microsoft.Win32;
using ApplicationContext = com.renvonix.utils.ApplicationContext;
using Xunit;
using Guid = com.renvonix.utils.Guid;

namespace tests.p001
{
	/// <summary>
	/// A folder of parts on the "C" drive and a vault of the M-Files stand-in, as the wizard finds
	/// them: a drive path "C:\x" is the folder "C:/x" under the working directory, and the vault
	/// drive "M" is the folder "M:" there, which is where $MFILES_VAULTS points.
	/// </summary>
	internal sealed class MigrationWorld : IDisposable
	{
		public readonly string Name = "p001-" + System.Guid.NewGuid().ToString("N").Substring(0, 8);
		public readonly string VaultFolder;
		private readonly string oldVaults = Environment.GetEnvironmentVariable("MFILES_VAULTS");
		private readonly UserContext user;
		private readonly IRepository files;

		public MigrationWorld()
		{
			tests.p017.ClientStart.Ensure();
			Directory.CreateDirectory("C:/" + Name);
			VaultFolder = Path.GetFullPath("M:/" + Name);
			Directory.CreateDirectory(VaultFolder);
			Environment.SetEnvironmentVariable("MFILES_VAULTS", Path.GetFullPath("M:"));
			VaultManager.getSingleton().selfDestruct();
			user = new UserContext(new BoundUser("Default user", "www.renvonix.com"), Orb.getSingleton().getLocalPeerEndPoint(), true);
			RepositoryProviderManager.getSingleton().registerFileRepositoryProvider(new com.renvonix.repository.server.FileRepository.FileRepositoryProvider(Environment.UserName));
			files = RepositoryProviderManager.getSingleton().getRepository(user, new RepositoryIdentifier(RepositoryProviderManager.getSingleton().getGuidForFileSytem(), "C", "", 1));
		}

		/// <summary>A part written by the file repository, its STEP data holding the given lines.</summary>
		public ItemThumbnail Part(string name, params string[] stepLines)
		{
			string storage = Path.GetFullPath(Name + "-" + name + ".stg");
			string text = storage + ".stp";
			File.WriteAllText(text, "ISO-10303-21;\r\nDATA;\r\n" + string.Join("\r\n", stepLines) + "\r\nENDSEC;\r\nEND-ISO-10303-21;\r\n");
			IStorage stg = null;
			Assert.Equal(0, Ole32API.StgCreateDocfile(storage, STGM.CREATE | STGM.READWRITE | STGM.SHARE_EXCLUSIVE, 0, ref stg));
			System.Runtime.InteropServices.ComTypes.IStream stream = null;
			Assert.Equal(0, stg.CreateStream("STEP_DATA", (uint)(STGM.CREATE | STGM.READWRITE | STGM.SHARE_EXCLUSIVE), 0, 0, ref stream));
			FileHelper.copyFileToIStream(text, stream);
			stg.Commit(0);
			com.ms.com.ComLib.release(stream);
			com.ms.com.ComLib.release(stg);
			Profile profile = new Profile();
			profile.setValue("secureObjectType", new java.lang.Integer(2));
			profile.setValue("subType", new java.lang.Integer(1));
			RepositoryReference reference = RepositoryReference.createReferenceFromFilePath("C:\\" + Name + "\\" + name + ".AD_PRT");
			ItemThumbnail item = files.createItem(user, reference.getItemReference(), new Guid(), new SerializedWorkspace(new java.io.File(storage), profile), "");
			File.Delete(storage);
			File.Delete(text);
			return item;
		}

		/// <summary>The choices of the source and vault pages: this folder with its subfolders, this vault, duplicates checked.</summary>
		public Context Context()
		{
			Context context = new Context(new Button(), new Button(), new Button());
			context.setSourceRootDir(new java.io.File("C:\\" + Name));
			context.setIncludeSubFolders(true);
			context.setDestVaultName(Name);
			context.setChkForDuplicates(true);
			return context;
		}

		/// <summary>The STEP text of a vault document.</summary>
		public static string StepData(string file)
		{
			IStorage stg = null;
			Assert.Equal(0, Ole32API.StgOpenStorage(file, null, STGM.READ | STGM.SHARE_EXCLUSIVE, IntPtr.Zero, 0, ref stg));
			System.Runtime.InteropServices.ComTypes.IStream stream = null;
			Assert.Equal(0, stg.OpenStream("STEP_DATA", IntPtr.Zero, (uint)(STGM.READ | STGM.SHARE_EXCLUSIVE), 0, ref stream));
			com.ms.wfc.io.MemoryStream memory = new com.ms.wfc.io.MemoryStream();
			FileHelper.copyIStreamToMemoryStream(stream, memory);
			com.ms.com.ComLib.release(stream);
			com.ms.com.ComLib.release(stg);
			return System.Text.Encoding.Default.GetString((byte[])(object)memory.toByteArray());
		}

		public string VaultFile(string name)
		{
			string[] found = Directory.GetFiles(VaultFolder, name + " (ID *).AD_PRT");
			Assert.True(found.Length == 1, name + " in " + string.Join(", ", Directory.GetFiles(VaultFolder)));
			return found[0];
		}

		/// <summary>
		/// Runs a step of the wizard on a window thread, as its buttons do. A message box it opens
		/// is closed and its text fails the test, since the step would wait on it for ever.
		/// </summary>
		public static T OnWindowThread<T>(Func<T> step)
		{
			T result = default(T);
			Exception error = null;
			Thread thread = new Thread(() => { try { result = step(); } catch (Exception e) { error = e; } });
			thread.SetApartmentState(ApartmentState.STA);
			thread.IsBackground = true;
			thread.Start();
			string shown = null;
			for (int i = 0; i < 1200 && thread.IsAlive; i++)
			{
				if (!thread.Join(100) && (shown = MessageBoxText()) != null)
					break;
			}
			Assert.True(shown == null, "message box: " + shown);
			Assert.False(thread.IsAlive, "the step did not end");
			if (error != null)
				throw new Exception("step failed", error);
			return result;
		}

		/// <summary>The text of an open message box, which is then closed; null when none is open.</summary>
		public static string MessageBoxText()
		{
			Form[] forms = new Form[Application.OpenForms.Count];
			try { ((System.Collections.ICollection)Application.OpenForms).CopyTo(forms, 0); } catch (Exception) { return null; }
			foreach (Form form in forms)
			{
				if (form == null || form.GetType().Name != "MessageBoxForm")
					continue;
				FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
				string shown = text == null ? form.Text : (string)text.GetValue(form);
				form.BeginInvoke((MethodInvoker)(() => form.Close()));
				return shown;
			}
			return null;
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("MFILES_VAULTS", oldVaults);
			VaultManager.getSingleton().selfDestruct();
			try { Directory.Delete("C:/" + Name, true); } catch (Exception) { }
			try { Directory.Delete(VaultFolder, true); } catch (Exception) { }
		}
	}

	public class MigrationTests
	{
		[Fact]
		public void TheWizardsCopyMovesTheThreePartsIntoTheVault()
		{
			using (MigrationWorld world = new MigrationWorld())
			{
				world.Part("Bracket", "#1=STRINGVALUEPAIR('standardDesignProperties\\\\\\\\Material','Steel');");
				world.Part("Plate", "#1=STRINGVALUEPAIR('standardDesignProperties\\\\\\\\Material','Aluminium');");
				world.Part("Shaft", "#1=STRINGVALUEPAIR('standardDesignProperties\\\\\\\\Material','Brass');");
				Context context = world.Context();

				Assert.True(MigrationWorld.OnWindowThread(() => new ExecuteFileToMFilesPage(context).execute()));

				Assert.Equal(3, context.getSuccessCount());
				Assert.Equal(0, context.getFailureCount());
				Assert.Equal(3, Directory.GetFiles(world.VaultFolder).Length);
				string[] parts = { "Bracket", "Plate", "Shaft" };
				string[] materials = { "'Steel'", "'Aluminium'", "'Brass'" };
				for (int i = 0; i < parts.Length; i++)
				{
					string step = MigrationWorld.StepData(world.VaultFile(parts[i]));
					Assert.True(step.Contains(materials[i]), step);
				}
			}
		}

		/// <summary>A character past ASCII in a part's STEP data reaches the vault as it was.</summary>
		[Fact]
		public void AValuePastAsciiReachesTheVaultUnchanged()
		{
			using (MigrationWorld world = new MigrationWorld())
			{
				world.Part("Bracket", "#1=STRINGVALUEPAIR('standardDesignProperties\\\\\\\\Material','Messing \u00e4');");
				Context context = world.Context();

				Assert.True(MigrationWorld.OnWindowThread(() => new ExecuteFileToMFilesPage(context).execute()));

				string step = MigrationWorld.StepData(world.VaultFile("Bracket"));
				Assert.True(step.Contains("'Messing \u00e4'"), step);
			}
		}

		/// <summary>
		/// A part's STEP data names the parts it uses by repository version references: one to a
		/// part that moves with it is pointed at that part's vault document, one to a part that is
		/// not there stays and is logged as missing.
		/// </summary>
		[Fact]
		public void ReferencesInTheStepDataFollowThePartsIntoTheVault()
		{
			using (MigrationWorld world = new MigrationWorld())
			{
				ItemThumbnail plate = world.Part("Plate");
				string missing = new Guid().ToString();
				world.Part("Bracket",
					"#1=REPOSITORYVERSIONREFERENCE('" + plate.getGuid() + "',1,'C','/" + world.Name + "/Plate','','',1,1);",
					"#2=REPOSITORYVERSIONREFERENCE('" + missing + "',1,'C','/" + world.Name + "/Gone','','',1,1);");
				Context context = world.Context();

				Assert.True(MigrationWorld.OnWindowThread(() => new ExecuteFileToMFilesPage(context).execute()));

				string step = MigrationWorld.StepData(world.VaultFile("Bracket"));
				string plateInVault = Path.GetFileNameWithoutExtension(world.VaultFile("Plate"));
				Assert.True(step.Contains("#1=REPOSITORYVERSIONREFERENCE('" + plate.getGuid() + "',1,'M','/" + world.Name + "/" + plateInVault + "',''"), step);
				Assert.True(step.Contains("#2=REPOSITORYVERSIONREFERENCE('" + missing + "',1,'C','/" + world.Name + "/Gone'"), step);
				string log = File.ReadAllText(Context.logFilename);
				Assert.True(log.Contains("- Gone.AD_PRT"), log);
			}
		}

		/// <summary>"Copy another" starts a new copy page in the same run; it finds its parts too.</summary>
		[Fact]
		public void ASecondCopyInTheSameRunMovesItsPartsToo()
		{
			for (int copy = 0; copy < 2; copy++)
			{
				using (MigrationWorld world = new MigrationWorld())
				{
					world.Part("Bracket");
					Context context = world.Context();

					Assert.True(MigrationWorld.OnWindowThread(() => new ExecuteFileToMFilesPage(context).execute()));

					Assert.Equal(1, context.getSuccessCount());
					world.VaultFile("Bracket");
				}
			}
		}

		[Fact]
		public void WithoutTheRegistryKeyTheWizardSaysSoAndStops()
		{
			const string path = @"Software\Renvonix, Inc.\Renvonix Design";
			RegistrySnapshot saved = new RegistrySnapshot(Registry.CurrentUser, path);
			Registry.CurrentUser.DeleteSubKeyTree(path, false);
			try
			{
				string shown = null;
				Thread thread = new Thread(() => Main.main(new string[0]));
				thread.SetApartmentState(ApartmentState.STA);
				thread.IsBackground = true;
				thread.Start();
				for (int i = 0; i < 600 && shown == null && thread.IsAlive; i++)
				{
					Thread.Sleep(100);
					shown = MigrationWorld.MessageBoxText();
				}
				Assert.True(thread.Join(60000), "main did not return");
				Assert.Equal("MIGRATION_TOOL_REGISTRY_NOTFOUND", shown);
			}
			finally
			{
				saved.Restore();
			}
		}

		/// <summary>
		/// The source page's restore: a repository backup (.arb, as the program's backup writes it)
		/// is unpacked into a folder of its own, registered for the default user, and then listed
		/// by the wizard as a repository to copy from.
		/// </summary>
		[Fact]
		public void ARestoredBackupIsListedAsASourceRepository()
		{
			tests.p017.ClientStart.Ensure();
			string work = Path.Combine(Path.GetTempPath(), "p001-restore-" + System.Guid.NewGuid().ToString("N"));
			string arb = Path.Combine(work, "old.arb");
			java.io.File registryFile = new java.io.File(ApplicationContext.getRoamingProfileProductDataPath() + Path.DirectorySeparatorChar + "default user", "LocalRepositories.cfg");
			byte[] registryBefore = registryFile.exists() ? File.ReadAllBytes(registryFile.getAbsolutePath()) : null;
			com.renvonix.repository.server.RepositoryService service = new com.renvonix.repository.server.RepositoryService(new string[0]);
			RepositoryIdentifier identifier = new RepositoryIdentifier(new Guid(System.Guid.NewGuid().ToString("B").ToUpperInvariant()), "Old Parts", "Old Parts");
			try
			{
				DesignRepositoryThumbnail thumbnail = service.openRepository(new BoundUser("default user", "www.renvonix.com"), identifier, Path.Combine(work, "repository"), null, false, false);
				ZipFileBackupArchive archive = new ZipFileBackupArchive(new java.io.File(arb), true);
				service.backupRepository(thumbnail.getIdentifier(), archive, false, null);
				archive.close(false);
				service.closeRepository(thumbnail);

				RepoMigration.RepositoryRestorer.restoreRepository(arb, Path.Combine(work, "restored"));

				Context context = new Context(new Button(), new Button(), new Button());
				context.initialize();
				RepositoryInformation found = null;
				java.util.Enumeration repositories = context.getRepositories();
				while (repositories.hasMoreElements())
				{
					RepositoryInformation information = (RepositoryInformation)repositories.nextElement();
					if (information.identifier.guid.Equals(identifier.guid))
						found = information;
				}
				Assert.NotNull(found);
				Assert.Equal(Path.Combine(work, "restored", identifier.guid.ToString()), found.location.getPath());
				Assert.True(File.Exists(Path.Combine(found.location.getPath(), "obnofen.adb")));
			}
			finally
			{
				if (registryBefore != null)
					File.WriteAllBytes(registryFile.getAbsolutePath(), registryBefore);
				else
					registryFile.delete();
				try { Directory.Delete(work, true); } catch (Exception) { }
			}
		}

		/// <summary>
		/// The source page takes a folder only by its full path ("C:\x"), not a drive-relative one
		/// ("C:x"); Next follows.
		/// </summary>
		[Fact]
		public void TheSourcePageTakesOnlyAFullPath()
		{
			Button next = new Button();
			Context context = new Context(new Button(), next, new Button());
			SourceFilePage page = new SourceFilePage(context);

			page.rootDirEdit.Text = "C:\\parts";
			Assert.NotNull(context.getSourceRootDir());
			Assert.True(next.Enabled);

			page.rootDirEdit.Text = "C:parts";
			Assert.Null(context.getSourceRootDir());
			Assert.False(next.Enabled);
		}

		/// <summary>
		/// The summary page's counts: each item counts under its type, a type out of range under 5,
		/// and a new copy starts from nothing.
		/// </summary>
		[Fact]
		public void ItemsCountUnderTheirTypeAndANewCopyStartsAtNothing()
		{
			Context context = new Context(new Button(), new Button(), new Button());
			context.noteItemConverted(RepositoryReference.TYPE_PART);
			context.noteItemConverted(0);
			context.noteItemFailure(RepositoryReference.TYPE_DRAWING, "Sheet", "locked");
			context.noteItemFailure(42, "Odd", "unknown");

			Assert.Equal(1, context.getConvertedCounts()[RepositoryReference.TYPE_PART]);
			Assert.Equal(1, context.getConvertedCounts()[5]);
			Assert.Equal(1, context.getFailureCounts()[RepositoryReference.TYPE_DRAWING]);
			Assert.Equal(1, context.getFailureCounts()[5]);
			Assert.Equal(2, context.getSuccessCount());
			Assert.Equal(2, context.getFailureCount());

			context.reset();
			Assert.Equal(0, context.getSuccessCount());
			Assert.Equal(0, context.getFailureCount());
			Assert.Equal(0, context.getFailureCounts()[5]);
		}
	}
}
