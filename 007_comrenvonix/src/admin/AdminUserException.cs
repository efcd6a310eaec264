/*
 * An AdminException that also implements IUserException; its two constructors only forward a
 * message or resource ID, with either a flag or one positional argument.
 */
using System;

namespace com.renvonix.admin
{
	public class AdminUserException : AdminException, com.renvonix.executive.IUserException
	{
		public AdminUserException(String messageOrResourceID, bool isResourceID) : base(messageOrResourceID, isResourceID)
		{
		}
		public AdminUserException(String resourceID, Object positionalArgument) : base(resourceID, positionalArgument)
		{
		}
	} //class AdminUserException
} //namespace com.renvonix.admin
