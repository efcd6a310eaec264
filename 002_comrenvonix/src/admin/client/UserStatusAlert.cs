/*
 * Client alert that carries a UserStatus value, set once by the constructor and exposed as a
 * read-only field.
 */
namespace com.renvonix.admin.client
{
	using com.ms.vjsharp.cor;
	using com.fenvovio.jgl;

	using com.renvonix.utils;
	using com.renvonix.client;
	using com.renvonix.collaboration.client;

	public class UserStatusAlert : ClientAlert
	{
		public readonly UserStatus userStatus;

		[JavaFlags(0)]
		public UserStatusAlert(UserStatus userStatus)
		{
			this.userStatus = userStatus;
		}
	}
}
