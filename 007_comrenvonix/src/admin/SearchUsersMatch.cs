/*
 * Serializable search result that pairs a bound user with a full name and an email address, all
 * readonly and set once in the constructor.
 */
namespace com.renvonix.admin
{
	using Serializable						= java.io.Serializable;

	[System.Serializable()]
	public class SearchUsersMatch
	{
		/*=====================================================================*/
		public readonly BoundUser			user;
		public readonly string				fullName;
		public readonly string				emailAddress;

		/*=====================================================================*/
		public SearchUsersMatch(BoundUser user, string fullName, string emailAddress)
		{
			this.user						= user;
			this.fullName					= fullName;
			this.emailAddress				= emailAddress;
		}
	}

}
