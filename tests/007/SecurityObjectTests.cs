using com.renvonix.admin;
using com.renvonix.admin.secureObjects;
using com.renvonix.executive.locale;
using Xunit;

namespace tests.p007
{
	/// <summary>
	/// The resources as the setup loads them (Setup2.loadResources calls Localizer.loadResources):
	/// the default string and image files are not in the repository, so empty ones are written with
	/// the Localizer's own writer into its own folder. While a test class runs, the Localizer's
	/// resource editor hook answers each string with its resource ID.
	/// </summary>
	public sealed class LocalizerStart : IResourceEditor, System.IDisposable
	{
		public LocalizerStart()
		{
			string folder = Localizer.getResourceDirectoryPath() + java.io.File.separator;
			foreach (string baseName in new[] { Localizer.STRING_RESOURCES_BASE_NAME, Localizer.IMAGE_RESOURCES_BASE_NAME })
			{
				string path = folder + baseName + Localizer.RESOURCES_EXTENSION;
				if (!com.ms.wfc.io.File.exists(path))
				{
					com.ms.wfc.io.File file = new com.ms.wfc.io.File(path, (int)System.IO.FileMode.Create);
					Localizer.persistProperties(file, new com.ms.wfc.core.ResourceSet(), 0, 0);
					file.close();
				}
			}
			Localizer.loadResources();
			Localizer.setResourceEditor(this);
		}

		public com.ms.wfc.ui.Control getResourceEditorControl()
		{
			return null;
		}

		public object getResourceObject(string resourceID)
		{
			return resourceID;
		}

		public void Dispose()
		{
			Localizer.setResourceEditor(null);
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
		public void EachTypeIsRegisteredWithItsRights()
		{
			foreach (int type in new[] { SecureObjectTypes.FOLDER, SecureObjectTypes.DESIGN, SecureObjectTypes.DRAWING, SecureObjectTypes.SYMBOL, SecureObjectTypes.FEATURE, SecureObjectTypes.UNKNOWN, SecureObjectTypes.BOMTABLE })
			{
				SecureObjectRights rights = SecureObjectTypes.getRightsForType(type);
				Assert.Equal(type, rights.getSecureObjectType());
				Assert.Equal(15L, rights.getImpliedAccessRights(RepositoryItemRights.ADMIN));
				Assert.Equal(4, rights.getRights().Length);
			}
			Assert.Null(SecureObjectTypes.getRightsForType(128));
		}
	}
}
