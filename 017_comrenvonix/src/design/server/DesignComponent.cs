/*
 * Base for replicatable design objects that belong to a DesignWorkspace. It stores the workspace,
 * reports it as the owner and drops it on terminate. Suppression is off by default: canSuppress
 * and isSuppressed both return false.
 */
using System;
using com.ms.vjsharp.lang;
using java.lang;
using com.renvonix.design;
using com.renvonix.net.collaboration;

using System.Security;
namespace com.renvonix.design.server {
[Serializable]
[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/IDesignComponent;")]
public abstract class DesignComponent : com.renvonix.net.collaboration.ReplicatableObject, IDesignComponent
{
	private com.renvonix.design.server.DesignWorkspace workspace;

	[com.ms.vjsharp.cor.JavaFlags(4)]
	public DesignComponent(com.renvonix.design.server.DesignWorkspace workspace)
	{
		this.workspace = workspace;
	}

	public virtual bool canSuppress()
	{
		return false;
	}

	public virtual IDesignWorkspace getOwner()
	{
		return workspace;
	}

	/// <summary>
	/// Requires that terminate has not run, since it calls Equals on the stored workspace.
	/// </summary>
	public virtual bool isOwnedBy(IDesignWorkspace workspace)
	{
		return this.workspace.Equals(workspace);
	}

	public virtual bool isSuppressed()
	{
		return false;
	}

	[com.ms.vjsharp.cor.JavaFlags(4)]
	public virtual void setWorkspace(com.renvonix.design.server.DesignWorkspace workspace)
	{
		this.workspace = workspace;
	}

	public virtual com.renvonix.design.server.DesignWorkspace getWorkspace()
	{
		return workspace;
	}

	/// <summary>
	/// Clears the workspace link, so getOwner and getWorkspace return null afterward.
	/// </summary>
	public virtual void terminate()
	{
		workspace = null;
	}

	[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
	[com.ms.vjsharp.cor.JavaFlags(4227077)]
	public override object MemberwiseClone()
	{
		com.ms.vjsharp.lang.ObjectImpl.clone(this);
		return base.MemberwiseClone();
	}

	[com.ms.vjsharp.cor.JavaFlags(4227073)]
	public override string ToString()
	{
		return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
	}
}

}
