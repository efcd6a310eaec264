using System;
using System.IO;
using com.renvonix.repository;
using com.renvonix.repository.client;
using Xunit;

namespace tests.p002
{
	/// <summary>
	/// The local repository registry: RepositoryRegistry.main run as its users run it, then the
	/// save and load of the registry file and the one-entry-per-repository rule it rests on.
	/// </summary>
	public class RepositoryRegistryTests
	{
		private static string RunMain(string[] args)
		{
			java.io.PrintStream standardOut = java.lang.System.@out;
			java.io.ByteArrayOutputStream output = new java.io.ByteArrayOutputStream();
			java.lang.System.setOut(new java.io.PrintStream(output, true));
			try
			{
				RepositoryRegistry.main(args);
			}
			finally
			{
				java.lang.System.setOut(standardOut);
			}
			return output.toString();
		}

		private static LocalRepositoryInfo NewRepository(string name)
		{
			return new LocalRepositoryInfo(new RepositoryIdentifier(new com.renvonix.utils.Guid(), name, name + "v3"), Path.Combine(Path.GetTempPath(), name));
		}

		[Fact]
		public void MainWithoutACountGivesItsUsage()
		{
			string output = RunMain(new string[0]);

			Assert.True(output.Contains("usage: RepositoryRegistry <repository count>"), output);
		}

		[Fact]
		public void MainWithACountRegistersThatManyRepositoriesAndLoadsThemBack()
		{
			// main writes its test file to d:\RepoRegTest.txt, which is d:/RepoRegTest.txt under the working directory here.
			string folder = Path.Combine(Path.GetTempPath(), "p002-main-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(folder, "d:"));
			string working = Environment.CurrentDirectory;
			Environment.CurrentDirectory = folder;
			string output;
			try
			{
				output = RunMain(new string[] { "3" });
			}
			finally
			{
				Environment.CurrentDirectory = working;
			}

			Assert.True(output.Contains("Succeeded"), output);
			RepositoryRegistry written = new RepositoryRegistry();
			written.loadFromFile(new java.io.File(Path.Combine(folder, "d:", "RepoRegTest.txt")));
			Assert.Equal(3, written.getAll().size());
		}

		[Fact]
		public void ASavedRegistryLoadsBackEveryRepository()
		{
			RepositoryRegistry saved = new RepositoryRegistry();
			LocalRepositoryInfo first = NewRepository("first");
			LocalRepositoryInfo second = NewRepository("second");
			saved.add(first);
			saved.add(second);
			java.io.File file = new java.io.File(Path.Combine(Path.GetTempPath(), "p002-registry-" + Guid.NewGuid().ToString("N") + ".xml"));

			saved.saveToFile(file);
			RepositoryRegistry loaded = new RepositoryRegistry();
			loaded.loadFromFile(file);

			Assert.Equal(2, loaded.getAll().size());
			Assert.Equal(second.location, loaded.get(second.identifier).location);
			Assert.Equal(first.identifier, loaded.get(first.identifier).identifier);
		}

		[Fact]
		public void AddingARepositoryAgainKeepsOneEntryAtTheEnd()
		{
			RepositoryRegistry registry = new RepositoryRegistry();
			LocalRepositoryInfo first = NewRepository("first");
			registry.add(first);
			registry.add(NewRepository("second"));

			registry.add(first);

			Assert.Equal(2, registry.getAll().size());
			Assert.Same(first, registry.getAll().back());
			registry.remove(first.identifier);
			Assert.Null(registry.get(first.identifier));
		}
	}
}
