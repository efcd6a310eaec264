/*
 * Declares the remote contract for a slave object. A slave has a settable master that it can be
 * re-pointed to, and updateSlave switches it to a new master, optionally refreshes its cache and
 * takes per-configuration slave info. The interface also exposes the owning workspace, a Guid,
 * constraint enforcement and cleanup, mirroring IDesignMaster.
 */
using com.renvonix.net.collaboration;
using com.ms.vjsharp.cor;
using com.renvonix.utils;
using System;
namespace com.renvonix.design.server
{
	[JavaInterfaces("1;com/renvonix/net/IRemote;")]
	[JavaInterface]
	public interface IDesignSlave
		: com.renvonix.net.IRemote
	{
		void cleanUp();

		void enforceConstraint(System.Object currentProxy, com.renvonix.net.IRemote remoteObject, bool createFlag);

		IDesignMaster getMaster();
		void setMaster(IDesignMaster inputMaster);
		void updateSlave(IDesignMaster newMaster, bool updateCache, DesignConfiguration.DesignSlaveInfoBag slaveInfoBag);
		
		IDesignWorkspace getOwner();
		com.renvonix.utils.Guid getGuid();
	}
}
