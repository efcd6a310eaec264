/*
 * An exception type with no state of its own, set apart only by implementing IUserCancelled
 * alongside java.lang.Exception.
 */
using System;

namespace com.renvonix.executive.setup
{
	public class SetupCancelledException : java.lang.Exception, com.renvonix.executive.IUserCancelled
	{
		public override object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public SetupCancelledException()
		{
		}
	}
}
