/*
 * Dimension that is also a remote object and carries a Guid.
 */
using System;
namespace com.renvonix.design
{
	
	
	public interface IDesignDimension : com.renvonix.engineering.IDimensionXYZ, com.renvonix.net.IRemote
	{
		com.renvonix.utils.Guid getGuid();
	}
}
