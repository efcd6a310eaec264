/*
 * Declares the remote contract for a master object, built on IRemote. It exposes the master's
 * Guid, its member, its target, its own transform and its inclusion's transform, an operation
 * proxy, constraint enforcement and cleanup. One getMember overload takes a returnAny flag and
 * returns the broader IMember type.
 */
using System;
using System.Runtime.InteropServices;
using com.renvonix.net;
using com.ms.vjsharp.cor;

namespace com.renvonix.design.server
{
	[JavaInterfaces("1;com/renvonix/net/IRemote;")]
	[JavaInterface]
	public interface IDesignMaster
		: com.renvonix.net.IRemote
	{
		void cleanUp();
		com.renvonix.utils.Guid getGuid();
		IDesignMember getMember();
		IMember getMember(bool returnAny);
		com.renvonix.net.IRemote getTarget();
		com.renvonix.geometry.TransformXYZ getTransform();

		DesignInclusion getInclusion();
		com.renvonix.geometry.TransformXYZ getInclusionTransform();

		com.renvonix.design.ops.OperationTargetProxy getProxy();

		void enforceConstraint(Object currentProxy, com.renvonix.net.IRemote inputObject, bool createFlag);
	}
}
