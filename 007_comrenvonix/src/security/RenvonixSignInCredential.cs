/*
 * Username and password credential. A null password is replaced by a fixed non-null string, so
 * getPassword returns null only for instances made by the parameterless constructor.
 */
using com.renvonix.utils;
using com.ms.vjsharp.lang;
namespace com.renvonix.security
{
	public class RenvonixSignInCredential : Credential
	{
		private User user;
		private string password;
		public RenvonixSignInCredential(User user, string password)
		{
			this.user = user;
			if (password == null)
			{
				this.password = "\t\t\t";
			}
			else
			{
				this.password = password;
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public RenvonixSignInCredential()
		{
		}
		public override User getUser()
		{
			return user;
		}
		public virtual string getPassword()
		{
			return password;
		}
	}

}
