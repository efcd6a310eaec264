/*
 * Win32 adapter variant whose logonUser override ignores its arguments.
 */
namespace com.renvonix.os.win95
{
	using System;
	using User = com.renvonix.utils.User;
	public class Adapter:win32.Adapter
	{
		public override void  logonUser(User user, System.String password)
		{
		}
	}
}
