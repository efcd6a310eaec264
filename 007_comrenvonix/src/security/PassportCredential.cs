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
			User s = null;
			return s;
		}
		public virtual string getPUID()
		{
			string s = PUID;
			return s;
		}
	}

}
