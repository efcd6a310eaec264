/*
 * Sign-in credential that also carries the new password. The base class holds the old password,
 * which is what getPassword returns.
 */
using com.renvonix.utils;
namespace com.renvonix.security
{
	public class ChangePasswordCredential : RenvonixSignInCredential
	{
		private string newPassword;
		public ChangePasswordCredential(User user, string oldPassword, string newPassword) : base(user, oldPassword)
		{
			this.newPassword = newPassword;
		}
		public virtual string getNewPassword()
		{
			return newPassword;
		}
	}

}
