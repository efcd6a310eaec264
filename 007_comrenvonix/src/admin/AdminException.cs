/*
 * Exception type for admin operations; each constructor only hands its arguments to LException,
 * which keeps the message or resource ID.
 */
using System;
using java.lang;

namespace com.renvonix.admin
{
	public class AdminException : com.renvonix.executive.locale.LException
	{
		public AdminException(String messageOrResourceID, bool isResourceID) : base(messageOrResourceID, isResourceID)
		{
		}
		public AdminException(String resourceID, Object positionalArgument) : base(resourceID, positionalArgument)
		{
		}
		public AdminException(Throwable exception) : base(exception)
		{
		}
		/// <summary>
		/// Wraps a .NET exception with Throwable.instance so that it reaches the Throwable
		/// constructor.
		/// </summary>
		public AdminException(global::System.Exception exception) : this(Throwable.instance(exception))
		{
		}
		public override Object MemberwiseClone()
		{
			Object dummy1 = null;
			dummy1 = base.MemberwiseClone();
			return dummy1;
		} //method MemberwiseClone
	} //class AdminException
} //namespace com.renvonix.admin
