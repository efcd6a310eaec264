/*
 * Admin exception with the fixed message "Getting all users is not supported."
 */
namespace com.renvonix.admin
{
	public class GetAllUsersNotSupportedException : AdminException
	{
		public GetAllUsersNotSupportedException() : base("Getting all users is not supported."
			, false)
		{
		}
	}
}
