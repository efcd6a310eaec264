/*
 * Combines the public design session, its replicated internal methods and the engineering
 * server-only session into one interface. The JavaInterfaces count of 3 matches those three C#
 * bases. It adds operations for master and slave links: makeMaster and makeSlave pair a master
 * with the slave that follows it, and updateSlaves or updateSlave refresh slaves from their
 * masters. It also covers intermediate updates, regeneration and child design states.
 */
using System;
using com.renvonix.repository;

namespace com.renvonix.design.server
{
	[com.ms.vjsharp.cor.JavaInterfaces("3;com/renvonix/design/IDesignSession;com/renvonix/design/server/IDesignSessionReplicatedInternal;com/renvonix/engineering/server/IEngineeringSessionServerOnly;")]
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IDesignSessionServerOnly
		: IDesignSession
		, IDesignSessionReplicatedInternal
		, com.renvonix.engineering.server.IEngineeringSessionServerOnly
	{
		void applyConstraintsForAssembliesWithFlexibleMembers(bool isSubAssembly);
		/// <summary>
		/// beginIntermediateUpdate and endIntermediateUpdate form a bracketing pair, so each begin
		/// call needs a matching end call.
		/// </summary>
		void beginIntermediateUpdate();
		void endIntermediateUpdate();

		/// <summary>
		/// Returns a Restorer, which the caller keeps to undo the invalidation.
		/// </summary>
		com.renvonix.utils.Restorer invalidateSlaveOfProxy(com.renvonix.design.ops.OperationTargetProxy targetProxy);
		bool loadFullWorkspaceInternal();

		IDesignMaster makeMaster(IDesignInclusion inclusion, IMember member, com.renvonix.net.IRemote target);
		IDesignSlave makeSlave(IDesignMaster master);

		void newMasterMating(com.renvonix.design.ops.OperationTargetProxy currentProxy, com.renvonix.net.IRemote targetObject, com.renvonix.design.ops.OperationTargetProxy sourceProxy, DesignMaster matingMaster);
		void regenerateForInterDesignMating(bool bWantSilentUpdate);
		void regenerateDesignWithoutNotification();

		/// <summary>
		/// The sequence version takes a batch of masters. The single version takes a concrete
		/// DesignMaster plus a boxed configuration ID; each returns a bool.
		/// </summary>
		bool updateSlaves(com.fenvovio.jgl.Sequence masters);
		bool updateSlave(DesignMaster master, java.lang.Integer slaveConfigID);

		DesignState addNewChildState(com.renvonix.parametrics.IParameterTransaction transaction, IDesignOperation operation, System.String name, IDesignState leader);
	}
}
