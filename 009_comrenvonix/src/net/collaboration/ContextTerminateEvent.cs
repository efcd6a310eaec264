/*
 * Event carrying a termination reason code; the four constants name the codes 0 to 3, and the
 * constructor stores the given int without checking its range.
 */
#define TRACE
#define DEBUG

using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.utils;
using com.ms.win32;
using com.ms.com;
using System.Drawing.Imaging;

namespace com.renvonix.net.collaboration
{
	public class ContextTerminateEvent : ContextEvent
	{
		public const int VOLUNTARILY = 0;
		public const int DISCONNECTED = 1;
		public const int REMOVED = 2;
		public const int ENDED = 3;

		public readonly int reason;

		public ContextTerminateEvent(int reason)
		{
			this.reason = reason;
		}
	}
}
