using com.renvonix.admin;
using com.renvonix.admin.server;
using Xunit;

namespace tests.p017
{
	/// <summary>The admin's object web: queries on the users it holds.</summary>
	public class SystemWebTests
	{
		/// <summary>At start the admin adds each user with no Puid (Puid.NULL_PUID); a Puid given later
		/// finds the user, and a null Puid given after it leaves it in place.</summary>
		[Fact]
		public void AUserAddedWithoutAPuidIsFoundByThePuidItGetsLater()
		{
			EngineStart.Ensure();
			Assert.True(Puid.NULL_PUID.isNullPuid());
			SystemWeb web = new SystemWeb(null, null, null, null, null, null);
			BoundUser user = new BoundUser("web1@p017");
			web.addUser(user, com.renvonix.os.OSAdapter.getSingleton().createNewGuid(), Puid.NULL_PUID, true, true, 0, false);
			Assert.Null(web.getPuidForUser(user, true));
			Assert.True(web.isUserPublishedToAll(user));
			web.setUserPuid(user, new Puid(" S-1-5-21-7 "));
			Assert.Equal(user, web.getUserForPuid(new Puid("S-1-5-21-7"), true));
			web.setUserPuid(user, Puid.NULL_PUID);
			Assert.Equal(new Puid("S-1-5-21-7"), web.getPuidForUser(user, true));
		}

		/// <summary>The notifier of the clients that watch a user: one who comes online reads as online, an away
		/// one as online and away, one who leaves as offline (before, each status was a null and read as offline).</summary>
		[Fact]
		public void AUserWhoComesOnlineReadsAsOnlineToTheWatchingClients()
		{
			EngineStart.Ensure();
			ClientSessionNotifier notifier = new ClientSessionNotifier();
			BoundUser user = new BoundUser("web2@p017");
			notifier.onUserOnline(user);
			Assert.Equal(UserStatus.STATUS_ONLINE, notifier.getStatus(user));
			notifier.onUserExtendedStatusChange(user, UserStatus.EX_STATUS_AWAY);
			Assert.Equal(UserStatus.STATUS_ONLINE | UserStatus.EX_STATUS_AWAY, notifier.getStatus(user));
			notifier.onUserOffline(user);
			Assert.Equal(ClientSessionNotifier.STATUS_OFFLINE, notifier.getStatus(user));
		}
	}
}
