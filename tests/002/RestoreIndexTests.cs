using com.renvonix.repository.client;
using Xunit;

namespace tests.p002
{
	/// <summary>
	/// The restore index that autosave writes (AutosaveContext.addRootToRestoreIndex) and recovery
	/// reads: each restore file of a user is found with the reference of the item it stands for.
	/// </summary>
	public class RestoreIndexTests
	{
		[Fact]
		public void AnIndexedRestoreFileIsFoundWithItsItemUntilItIsDeleted()
		{
			tests.p017.ClientStart.Ensure();
			RestoreIndexHelper index = new RestoreIndexHelper(new com.renvonix.utils.User(null, "p002-" + System.Guid.NewGuid().ToString("N")));

			index.addRestoreIndexItem("Bracket_Restore1.AD_PRT", "repository:/Bracket", 2, true);
			index.addRestoreIndexItem("Bracket_Restore1.AD_PRT", "repository:/Other", 5);

			Assert.Equal(1, index.getRestoreIndexItemsCount());
			Assert.Equal("repository:/Other", index.getTargetReference("Bracket_Restore1.AD_PRT"));
			Assert.Equal(5, index.getNumFilesAffected("Bracket_Restore1.AD_PRT").intValue());
			Assert.False(index.getOnlineAccessRequried("Bracket_Restore1.AD_PRT"));
			index.deleteRestoreIndexItem("Bracket_Restore1.AD_PRT");
			Assert.False(index.isItemIndexed("Bracket_Restore1.AD_PRT"));
		}
	}
}
