/*
 * Base of the serializable identifiers that relocate a projected drawing object. getTarget
 * resolves it against a workspace, view and member, while getCachedTarget answers from the last
 * resolution without a lookup.
 */
using System;

namespace com.renvonix.topology.server
{
	
	[System.Serializable]
	public abstract class ProjectedObjectIdentifier
	{
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public abstract com.fenvovio.jgl.Sequence getTarget(com.renvonix.design.server.DesignWorkspace workspace, com.renvonix.drawing.server.DrawingView view, com.renvonix.design.server.DesignMember member);
		public abstract com.fenvovio.jgl.Sequence getCachedTarget(com.renvonix.drawing.server.DrawingView view);
		public ProjectedObjectIdentifier()
		{
		}
		/// <summary>
		/// Returns a shallow copy after ObjectImpl.clone, so subclass caches and proxies are
		/// shared.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
