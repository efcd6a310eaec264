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
	/// such as 'C:\x' is the folder 'C:/x' under the working directory.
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

				// As CreateRepositoryCommand does after OK; the start makes the user's registry
				// only under a licence that lets the user create repositories: here it is made empty.
				java.io.File registry = repositories.getRepositoryRegistryFileForCurrentUser();
				if (!registry.exists())
				{
					new RepositoryRegistry().saveToFile(registry);
				}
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
	}
}
