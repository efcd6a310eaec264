/*
 * An AdminException subtype that passes its message or resource ID, and the flag saying which it
 * is, straight to the base.
 */
using System;

namespace com.renvonix.admin
{
	public class AdminRestrictionException : AdminException
	{
		public AdminRestrictionException(String messageOrResourceID, bool isResourceID) : base(messageOrResourceID, isResourceID)
		{
		}
	} //class AdminRestrictionException
} //namespace com.renvonix.admin
