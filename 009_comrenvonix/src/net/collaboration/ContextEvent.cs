/*
 * Abstract base for context events; it declares no members, and ContextTerminateEvent derives from
 * it.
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
	public abstract class ContextEvent
	{
	}
}
