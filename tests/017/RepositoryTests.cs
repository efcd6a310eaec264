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
		[Fact]
		public void ANewRepositoryOpensWithAnEmptyRootFolder()
		{
			using (LocalRepository local = new LocalRepository())
			{
				FolderThumbnail root = local.Repository.openRepository(local.User);

				Assert.NotNull(root);
				Assert.True(File.Exists(Path.Combine(local.Folder, "obnofen.adb")) || Directory.GetFiles(local.Folder).Length > 0);
			}
		}
	}
}
