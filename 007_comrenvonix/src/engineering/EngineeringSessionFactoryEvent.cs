/*
 * Serializable record that a session was added (type 0) or removed (type 1), carrying its
 * thumbnail; the constructor accepts any int without checking it.
 */
using System;
using com.renvonix.net;
using com.renvonix.admin;

namespace com.renvonix.engineering
{
	[Serializable()]
	public sealed class EngineeringSessionFactoryEvent
	{
		public const int TYPE_ADD_SESSION = 0;
		public const int TYPE_REMOVE_SESSION = 1;
		
		public readonly int type;
		public readonly EngineeringSessionThumbnail thumbnail;
		
		public EngineeringSessionFactoryEvent(int type, EngineeringSessionThumbnail thumbnail)
		{
			this.type = type;
			this.thumbnail = thumbnail;
		}
	}
}
