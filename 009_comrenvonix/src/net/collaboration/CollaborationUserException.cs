/*
 * Exception that passes a localized LString message to its base and also implements
 * IUserException, so it can be told apart from other CollaborationException instances by that
 * interface.
 */
#define TRACE
#define DEBUG

using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.ms.vjsharp;
using com.ms.win32;

namespace com.renvonix.net.collaboration
{
	public class CollaborationUserException : CollaborationException, IUserException 
	{
		public CollaborationUserException(LString message) : base(message) { }
	}
}
