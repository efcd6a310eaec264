using System.IO;
using com.renvonix.admin;
using com.renvonix.repository;
using com.renvonix.utils;
using Xunit;

namespace tests.p017
{
	/// <summary>
	/// A file-system repository in a folder of its own, opened through the repository service as
	/// the client opens its local repositories (the index in the embedded database,
	/// provider=alibredb, the binaries beside it).
	/// </summary>
	internal sealed class LocalRepository : System.IDisposable
	{
		public readonly string Folder;
		public readonly IRepositoryService Service;
		public readonly DesignRepositoryThumbnail Thumbnail;
		public readonly IRepository Repository;
		public readonly UserContext User;

		public LocalRepository()
		{
			Folder = Path.Combine(Path.GetTempPath(), "p017-repo-" + System.Guid.NewGuid().ToString("N"));
			Service = (IRepositoryService)ClientStart.Lookup("RepositoryService");
			User = ClientServices.User();
			RepositoryIdentifier identifier = new RepositoryIdentifier(new Guid(System.Guid.NewGuid().ToString("B").ToUpperInvariant()), "Test Repository", "Test Repository");
			Thumbnail = Service.openRepository(User.getUser(), identifier, Folder, null, false, false);
			Repository = Service.getRepository(Thumbnail.getIdentifier());
		}

		/// <summary>A workspace file the repository stores as an item's version.</summary>
		public ISerializedWorkspace Workspace(string text, int secureObjectType)
		{
			string path = Path.Combine(Folder, "ws-" + System.Guid.NewGuid().ToString("N") + ".tmp");
			File.WriteAllText(path, text);
			Profile profile = new Profile();
			profile.setValue("secureObjectType", new java.lang.Integer(secureObjectType));
			return new SerializedWorkspace(new java.io.File(path), profile);
		}

		/// <summary>The reference of a folder under the root, as the client's browser makes it.</summary>
		public string FolderReference(string folder)
		{
			ReferenceParser parser = ReferenceParser.createParser(Thumbnail.getIdentifier().ToString());
			parser.addFolderToPath(folder);
			return parser.getFolderReference();
		}

		public string ItemReference(string folder, string item)
		{
			ReferenceParser parser = ReferenceParser.createParser(Thumbnail.getIdentifier().ToString());
			parser.addFolderToPath(folder);
			parser.setItemName(item);
			return parser.getItemReference();
		}

		public static string Read(ISerializedWorkspace workspace)
		{
			return File.ReadAllText(workspace.getStorageFile().getAbsolutePath());
		}

		public void Dispose()
		{
			try
			{
				Service.closeRepository(Thumbnail);
			}
			catch (System.Exception)
			{
			}
			try
			{
				Directory.Delete(Folder, true);
			}
			catch (System.Exception)
			{
			}
		}
	}

	public class RepositoryTests
	{
		/// <summary>
		/// A failed repository call as a test failure: the whole chain of localized exceptions,
		/// and the .NET exception under a wrapped one (its stack shows where it was thrown).
		/// </summary>
		internal static System.Exception Explain(System.Exception exception)
		{
			java.lang.Throwable outer = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
			string origin = "";
			for (java.lang.Throwable c = com.renvonix.executive.locale.LException.getInnermostException(outer); c != null && c.getCause() != c; c = c.getCause())
			{
				if (c is com.ms.vjsharp.lang.ThrowableWrapper)
				{
					origin = ((com.ms.vjsharp.lang.ThrowableWrapper)c).getWrappedException().ToString();
				}
			}
			java.io.StringWriter all = new java.io.StringWriter();
			com.renvonix.executive.locale.LException.printCompleteStackTrace(new java.io.PrintWriter(all), outer);
			return new Xunit.Sdk.XunitException(all.ToString() + "\n" + origin);
		}

		[Fact]
		public void ANewRepositoryOpensWithAnEmptyRootFolder()
		{
			using (LocalRepository local = new LocalRepository())
			{
				FolderThumbnail root;
				try
				{
					root = local.Repository.openRepository(local.User);
				}
				catch (System.Exception e)
				{
					throw Explain(e);
				}

				Assert.NotNull(root);
				Assert.True(File.Exists(Path.Combine(local.Folder, "obnofen.adb")));
			}
		}

		/// <summary>
		/// Deposit, check out, check in and withdraw: a new item is created checked out to its
		/// author with version 1; unlocked, locked again, updated with a new workspace, it has
		/// version 2, and withdrawing it gives that workspace back.
		/// </summary>
		[Fact]
		public void AnItemIsDepositedCheckedOutCheckedInAndWithdrawn()
		{
			using (LocalRepository local = new LocalRepository())
			{
				try
				{
					IRepository repository = local.Repository;
					repository.openRepository(local.User);
					repository.createFolder(local.User, new Guid(System.Guid.NewGuid().ToString("B").ToUpperInvariant()), local.FolderReference("Parts"));

					ItemThumbnail created = repository.createItem(local.User, local.ItemReference("Parts", "Bracket"), local.Workspace("version one", 2), "first");
					RepositoryReference reference = created.getRepositoryReference();
					Assert.Equal(1, created.getCurrentVersionID());
					Assert.NotNull(created.getLockUser());

					repository.unlockItem(local.User, new RepositoryReference[] { reference }, true);
					Assert.Null(repository.getItem(local.User, reference).getLockUser());

					repository.lockItem(local.User, new RepositoryReference[] { reference }, true);
					ItemThumbnail updated = repository.updateItem(local.User, reference, local.Workspace("version two", 2), "second", false, false);
					Assert.Equal(2, updated.getCurrentVersionID());

					com.fenvovio.jgl.Pair current = repository.getItemCurrentWorkspace(local.User, reference, false, false);
					Assert.Equal("version two", LocalRepository.Read((ISerializedWorkspace)current.second));
					Assert.Equal("version one", LocalRepository.Read(repository.getItemVersionWorkspace(local.User, reference, 1, false)));
				}
				catch (System.Exception e) when (!(e is Xunit.Sdk.XunitException))
				{
					throw Explain(e);
				}
			}
		}
	
		/// <summary>
		/// Search in a folder by item name, with a wildcard, as the client's search page asks it:
		/// only the item whose name matches comes back. The name is matched with its type's extension
		/// (".AD_PRT" for a part), so "*t" finds both parts, though each has a "t" earlier as well.
		/// </summary>
		[Fact]
		public void SearchFindsItemsByNamePattern()
		{
			using (LocalRepository local = new LocalRepository())
			{
				try
				{
					IRepository repository = local.Repository;
					repository.openRepository(local.User);
					repository.createFolder(local.User, new Guid(System.Guid.NewGuid().ToString("B").ToUpperInvariant()), local.FolderReference("Parts"));
					repository.createItem(local.User, local.ItemReference("Parts", "Bracket"), local.Workspace("a", 2), "");
					repository.createItem(local.User, local.ItemReference("Parts", "Shaft"), local.Workspace("b", 2), "");

					com.fenvovio.jgl.Array criteria = new com.fenvovio.jgl.Array();
					criteria.add(new NameValuePair("__ItemName", "Brack*"));
					com.fenvovio.jgl.Sequence found = repository.search(local.User, local.FolderReference("Parts"), criteria, new com.fenvovio.jgl.Array(), 0, true, true, true, true);

					Assert.Equal(1, found.size());
					Assert.Equal("Bracket", ((ItemThumbnail)found.at(0)).getRepositoryReference().getItemName());

					criteria = new com.fenvovio.jgl.Array();
					criteria.add(new NameValuePair("__ItemName", "*t"));
					found = repository.search(local.User, local.FolderReference("Parts"), criteria, new com.fenvovio.jgl.Array(), 0, true, true, true, true);
					Assert.Equal(2, found.size());
				}
				catch (System.Exception e) when (!(e is Xunit.Sdk.XunitException))
				{
					throw Explain(e);
				}
			}
		}

		/// <summary>
		/// A label placed on an item shows in its history with its text and with the user who
		/// placed it as author.
		/// </summary>
		[Fact]
		public void ALabelShowsInTheHistoryWithTheUserWhoPlacedIt()
		{
			using (LocalRepository local = new LocalRepository())
			{
				try
				{
					IRepository repository = local.Repository;
					repository.openRepository(local.User);
					repository.createFolder(local.User, new Guid(System.Guid.NewGuid().ToString("B").ToUpperInvariant()), local.FolderReference("Parts"));
					RepositoryReference reference = repository.createItem(local.User, local.ItemReference("Parts", "Bracket"), local.Workspace("a", 2), "").getRepositoryReference();

					repository.labelItem(local.User, new RepositoryReference[] { reference }, "Released");

					LabelThumbnail label = null;
					for (java.util.Enumeration history = repository.getHistory(local.User, reference).getHistory().elements(); history.hasMoreElements(); )
					{
						object entry = history.nextElement();
						if (entry is LabelThumbnail)
						{
							label = (LabelThumbnail)entry;
						}
					}
					Assert.NotNull(label);
					Assert.Equal("Released", label.getLabel());
					Assert.Equal(local.User.getUser(), label.getUser());
				}
				catch (System.Exception e) when (!(e is Xunit.Sdk.XunitException))
				{
					throw Explain(e);
				}
			}
		}

		/// <summary>
		/// Where-used: an assembly whose version records the part among its constituents is found
		/// as the user of that part; the part itself uses nothing.
		/// </summary>
		[Fact]
		public void WhereUsedFindsTheAssemblyThatRecordsThePart()
		{
			using (LocalRepository local = new LocalRepository())
			{
				try
				{
					IRepository repository = local.Repository;
					repository.openRepository(local.User);
					repository.createFolder(local.User, new Guid(System.Guid.NewGuid().ToString("B").ToUpperInvariant()), local.FolderReference("Parts"));
					ItemThumbnail part = repository.createItem(local.User, local.ItemReference("Parts", "Bracket"), local.Workspace("part", 2), "");
					RepositoryVersionReference partVersion = new RepositoryVersionReference(part.getRepositoryReference(), 1);
					ISerializedWorkspace assembly = local.Workspace("assembly", 2);
					Profile constituents = new Profile();
					constituents.setValue(partVersion.toArchivableString(), "");
					((SerializedWorkspace)assembly).setProperty("constituents", constituents);
					repository.createItem(local.User, local.ItemReference("Parts", "Frame"), assembly, "");

					com.fenvovio.jgl.Sequence users = repository.whereUsed(local.User, partVersion, 0, true, true);

					Assert.Equal(1, users.size());
					Assert.Equal("Frame", ((ItemThumbnail)users.at(0)).getRepositoryReference().getItemName());
					Assert.Equal(0, repository.whereUsed(local.User, new RepositoryVersionReference(((ItemThumbnail)users.at(0)).getRepositoryReference(), 1), 0, true, true).size());
				}
				catch (System.Exception e) when (!(e is Xunit.Sdk.XunitException))
				{
					throw Explain(e);
				}
			}
		}
	}
}
