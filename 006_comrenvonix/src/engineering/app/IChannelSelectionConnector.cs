/*
 * Turns an object into a ChannelSelectedObject with getTransitObject, and selects such an object
 * with selectObject.
 */
using System;
using com.renvonix.collaboration;

namespace com.renvonix.engineering.app
{
	/// <summary>
	/// Summary description for ChannelSelectionConnector.
	/// </summary>
	public interface IChannelSelectionConnector
	{
		ChannelSelectedObject getTransitObject(Object @object);
	
		void selectObject(ChannelSelectedObject selected);
	}
}
