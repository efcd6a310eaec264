using com.renvonix.repository;
using Xunit;

namespace tests.p007
{
	/// <summary>
	/// A file's path gives the reference of the file's item in a file repository (saving to a
	/// folder, opening a file, autosave's restore folder).
	/// </summary>
	public class RepositoryReferenceTests
	{
		[Fact]
		public void APathNamesItsRepositoryByItsDriveOrByTheFirstFolderOfARootedUnixPath()
		{
			tests.p017.ClientStart.Ensure();
			RepositoryReference drive = RepositoryReference.createReferenceFromFilePath(@"C:\parts\Box.AD_PRT");
			RepositoryReference rooted = RepositoryReference.createReferenceFromFilePath("/srv/parts/Box.AD_PRT");

			Assert.Equal("C", drive.getRepositoryIdentifier().name);
			Assert.Equal("//srv", rooted.getRepositoryIdentifier().name);
			Assert.Equal("Box", new ReferenceParser(rooted.getItemReference()).getItemName());
			Assert.Equal(new ReferenceParser(drive.getItemReference()).getFolderPath(), new ReferenceParser(rooted.getItemReference()).getFolderPath());
			Assert.Null(RepositoryReference.createReferenceFromFilePath("parts/Box.AD_PRT"));
		}
	}
}
