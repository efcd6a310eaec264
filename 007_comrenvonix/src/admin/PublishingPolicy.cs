/*
 * Describes who something is published to: a fixed owner and two publish-to-all flags set at
 * construction, plus team names, roles and users added later. Every add and get locks on the
 * policy instance. Each add skips a value its list already contains, and each getter returns a
 * MemberwiseClone of the list instead of the list itself.
 */
namespace com.renvonix.admin
{
	using Array						= com.fenvovio.jgl.Array;
	using Sequence					= com.fenvovio.jgl.Sequence;

	using Serializable				= java.io.Serializable;

	[System.Serializable()]
	public sealed class PublishingPolicy
	{
		/*=====================================================================*/
		private const long serialVersionUID = 1329583680987442573L;

		/*=====================================================================*/
		public readonly BoundUser				owner;
		public readonly bool					canPublishToAll;

		public readonly bool					isPublishedToAll;

		private readonly Array					teamNames			= new Array();
		private readonly Array					roles				= new Array();
		private readonly Array					users				= new Array();

		/*=====================================================================*/
		public PublishingPolicy(BoundUser owner, bool canPublishToAll, bool isPublishedToAll)
		{
			this.owner				= owner;
			this.canPublishToAll	= canPublishToAll;
			this.isPublishedToAll	= isPublishedToAll;
		}

		public PublishingPolicy(BoundUser owner) : this(owner, false, false)
		{
		}

		/*=====================================================================*/
		public /*synchronized*/ void addRole(Role role)
		{
			lock(this)
			{
				// contains and add run inside one lock, so two threads adding the same role cannot
				// both pass the check and insert it twice.
				if (!roles.contains(role))	roles.add(role);
			}
		}

		public /*synchronized*/ void addTeamName(string teamName)
		{
			lock(this)
			{
				if (!teamNames.contains(teamName))	teamNames.add(teamName);
			}
		}

		public /*synchronized*/ void addUser(BoundUser user)
		{
			lock(this)
			{
				if (!users.contains(user))	users.add(user);
			}
		}

		public /*synchronized*/ Sequence getRoles()
		{
			lock(this)
			{
				// MemberwiseClone makes a shallow copy of the list object: its fields are copied,
				// but the objects they refer to are not.
				return (Sequence) roles.MemberwiseClone();
			}
		}

		public /*synchronized*/ Sequence getTeamNames()
		{
			lock(this)
			{
				return (Sequence) teamNames.MemberwiseClone();
			}
		}

		public /*synchronized*/ Sequence getUsers()
		{
			lock(this)
			{
				return (Sequence) users.MemberwiseClone();
			}
		}
	}

}
