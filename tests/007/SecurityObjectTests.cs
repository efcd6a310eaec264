using com.renvonix.admin;
using com.renvonix.admin.secureObjects;
using com.renvonix.executive.locale;
using Xunit;

namespace tests.p007
{
	/// <summary>
	/// The resources as the setup loads them (Setup2.loadResources calls Localizer.loadResources),
	/// from the files that the build writes where Localizer looks.
	/// </summary>
	public sealed class LocalizerStart
	{
		public LocalizerStart()
		{
			Localizer.loadResources();
		}
	}

	/// <summary>
	/// Secure object policies: every type has its rights, a higher right implies the lower ones,
	/// and a folder's policy carries a default policy for each kind of item in it.
	/// </summary>
	public class SecurityObjectTests : IClassFixture<LocalizerStart>
	{
		[Fact]
		public void OwnerHoldsEveryRightAndGrantsImplyLowerRights()
		{
			BoundUser owner = new BoundUser("alice", "");
			BoundUser reader = new BoundUser("bob", "");
			SecureObjectPolicy policy = new SecureObjectPolicy(owner, SecureObjectTypes.DESIGN, 0);

			policy.setUserPolicy(reader, RepositoryItemRights.DELETE, 0);

			Assert.Equal(-1L, policy.getUserAccess(owner));
			Assert.Equal(RepositoryItemRights.DELETE | RepositoryItemRights.WRITE | RepositoryItemRights.READ, policy.getUserAccess(reader));
			policy.setUserPolicy(reader, 0, 0);
			Assert.Equal(0L, policy.getUserAccess(reader));
		}

		[Fact]
		public void FolderPolicyHasADefaultForEachItemType()
		{
			SecureObjectPolicy folder = new SecureObjectPolicy(new BoundUser("alice", ""), SecureObjectTypes.FOLDER, 0);

			Assert.Equal(6, folder.getDefaultChildPolicies().size());
			Assert.NotNull(folder.getDefaultChildPolicy(SecureObjectTypes.DRAWING));
			Assert.Null(new SecureObjectPolicy(null, SecureObjectTypes.DESIGN, 0).getDefaultChildPolicies());
		}

		[Fact]
		public void ATypeCodeFindsItsRights()
		{
			SecureObjectRights rights = SecureObjectTypes.getRightsForType(SecureObjectTypes.DRAWING);

			Assert.Equal(SecureObjectTypes.DRAWING, rights.getSecureObjectType());
			Assert.Equal(15L, rights.getImpliedAccessRights(RepositoryItemRights.ADMIN));
			Assert.Null(SecureObjectTypes.getRightsForType(128));
		}
	}
}
