/*
 * Remote design context whose only member is a constant property key string.
 */
using System;
namespace com.renvonix.design
{
	
	
	public interface IDesignContext : com.renvonix.net.IRemote
	{
		const System.String DESIGN_PROPERTIES_KEY = "Design Workspace";
	}
}
