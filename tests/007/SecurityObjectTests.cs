using com.renvonix.admin;
using com.renvonix.admin.secureObjects;
using com.renvonix.client;
using com.renvonix.executive.locale;
using com.renvonix.net;
using com.renvonix.security;
using com.renvonix.utils;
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

	/// <summary>
	/// Sign-in messages as the other side reads them: the credential of a sign-in request and the user
	/// context of a peer's challenge are read as the program's classes; one of a class that is not the
	/// program's is refused.
	/// </summary>
	public class SignInMessageTests
	{
		private static readonly PeerEndPoint Peer = new PeerEndPoint(new ProcessEndPoint(new sbyte[] { 127, 0, 0, 1 }, 4101));

		public class ForeignCredential : RenvonixSignInCredential
		{
		}

		public class ForeignUserContext : UserContext
		{
			public ForeignUserContext() : base(new BoundUser("alice", ""), null) { }
		}

		[Fact]
		public void ASignInRequestsCredentialOfAClassThatIsNotTheProgramsIsRefused()
		{
			PasswordAuthentication request = (PasswordAuthentication)tests.p009.FramingTests.Resent(new PasswordAuthentication(Peer, Peer, new RenvonixSignInCredential(new User(null, "alice"), "pw"), null, new AuthenticationOptions()));
			Assert.Equal("alice", request.credential.getUser().getUserName());
			Assert.Throws<NetException>(() => tests.p009.FramingTests.Resent(new PasswordAuthentication(Peer, Peer, new ForeignCredential(), null, new AuthenticationOptions())));
		}

		[Fact]
		public void APeersChallengeWithAUserContextOfAClassThatIsNotTheProgramsIsRefused()
		{
			PeerAuthenticationRequest challenge = (PeerAuthenticationRequest)tests.p009.FramingTests.Resent(new PeerAuthenticationRequest(Peer, Peer, new sbyte[] { 7 }, new UserContext(new BoundUser("alice", ""), null)));
			Assert.Equal("alice", challenge.userContext.getUser().getUserName());
			Assert.Throws<NetException>(() => tests.p009.FramingTests.Resent(new PeerAuthenticationRequest(Peer, Peer, new sbyte[] { 7 }, new ForeignUserContext())));
		}

		private class GermanDefaultUser : IResourceEditor
		{
			public com.ms.wfc.ui.Control getResourceEditorControl() { return null; }
			public object getResourceObject(string resourceID) { return resourceID == "DOM_DEFAULT_USER" ? "Standardbenutzer" : null; }
		}

		/// <summary>
		/// A user's XML form (a team's owner and members, an impersonation context, a contact list)
		/// rebuilds the default user as the default user where the language names it otherwise.
		/// </summary>
		[Fact]
		public void TheDefaultUsersXmlFormRebuildsTheDefaultUserUnderALanguageThatNamesItOtherwise()
		{
			IResourceEditor saved = Localizer.getResourceEditor();
			Localizer.setResourceEditor(new GermanDefaultUser());
			try
			{
				Assert.True(new BoundUser().toXmlWrapper().toWrappedObject().isDefaultUser());
			}
			finally
			{
				Localizer.setResourceEditor(saved);
			}
		}
	}
}
