/*
 * An LException marked as a user exception; the single-string constructor always treats its text
 * as a literal message, not a resource ID.
 */
using System;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.ms.vjsharp;
namespace com.renvonix.utils
{
	public class GeneralUserException:LException, IUserException
	{
		public GeneralUserException(System.String messageOrResourceID, bool isResourceID):base(messageOrResourceID, isResourceID)
		{
		}
		
		public GeneralUserException(System.String resourceID, System.Object positionalArgument):base(resourceID, positionalArgument)
		{
		}
		
		public GeneralUserException(System.String message):base(message, false)
		{
		}
	}
}
