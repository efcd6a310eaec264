/*
 * Credential holding only a PUID string. It names no User, so getUser always returns null.
 */
using com.renvonix.utils;
namespace com.renvonix.security
{
	public class PassportCredential : Credential
	{
		private readonly string PUID;
		public PassportCredential(string PUID)
		{
			this.PUID = PUID;
		}
		public override User getUser()
		{
			return null;
		}
		public virtual string getPUID()
		{
			return PUID;
		}
	}

}
