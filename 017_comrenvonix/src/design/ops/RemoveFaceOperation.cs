/*
 * Removes selected faces from the part's local solid body. Target proxies are copied into the
 * operation at construction. getFaces resolves them to faces, and executePart passes those faces
 * to the body's removeFaces inside the supplied transaction. If the part has no local body,
 * executePart throws SolidBodyNotFoundException. The operation is not patternable, and
 * copyTransform and mirror return null.
 */
namespace com.renvonix.design.ops
{
	using System;
	using DesignPart = com.renvonix.design.server.DesignPart;
	using DesignPartState = com.renvonix.design.server.DesignPartState;
	using DesignWorkspace = com.renvonix.design.server.DesignWorkspace;
	using TransformXYZ = com.renvonix.geometry.TransformXYZ;
	using PlaneXYZ = com.renvonix.geometry.PlaneXYZ;
	using JavaThrownExceptions = com.ms.vjsharp.cor.JavaThrownExceptionsAttribute;
	using JavaInterfaces = com.ms.vjsharp.cor.JavaInterfacesAttribute;
	using JavaFlags = com.ms.vjsharp.cor.JavaFlagsAttribute;
	using SolidBody = com.renvonix.topology.server.SolidBody;
	using TopologyTransaction = com.renvonix.topology.server.TopologyTransaction;



	using Sequence = com.fenvovio.jgl.Sequence;
	using Array = com.fenvovio.jgl.Array;
	using Copying = com.fenvovio.jgl.algorithms.Copying;



	/// <summary> This is a convenience class for for doing RemoveFace operations.</summary>
	[JavaInterfaces("1;com/renvonix/design/IRemoveFaceOperation;")]
	public class RemoveFaceOperation : TopologyOperation, IRemoveFaceOperation
	{
		/// <summary>
		/// Private copy made in the constructor, so later changes to the caller's sequence do not
		/// alter it.
		/// </summary>
		private Sequence targetProxies = new Array();
		public RemoveFaceOperation(DesignWorkspace workspace, Sequence targetProxies) : base(workspace)
		{
			Copying.copy(targetProxies, this.targetProxies);
			this.setIsPatternable(false);
		}
		public override TopologyOperation copyTransform(TransformXYZ transform)
		{
			TopologyOperation @operator = null;
			return @operator;
		}
		public override TopologyOperation mirror(PlaneXYZ plane)
		{
			TopologyOperation @operator = null;
			return @operator;
		}
		/// <summary>
		/// Appends this operation's proxies to the base list, so callers see both sets.
		/// </summary>
		public override Sequence getTargetProxies()
		{
			Sequence tProxies = base.getTargetProxies();
			Copying.copy(this.targetProxies, tProxies);
			return tProxies;
		}

		public virtual Sequence getFaces()
		{
			// Resolves only this operation's own proxies, unlike getTargetProxies, which also
			// includes whatever the base returns.
			return this.getTargetsFromProxies(this.targetProxies);
		}

		[JavaFlags(4), JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public override void executePart(DesignPartState state, TopologyTransaction transaction)
		{
			// The cast requires the owned design to be a DesignPart.
			DesignPart design = (DesignPart) getWorkspace().getOwnedDesignLocal();
			SolidBody body = design.getSolidBodyLocal();
			if (body != null)
			{
				body.removeFaces(transaction, this.getFaces());
			}
			else
			{
				throw new TopologyOperation.SolidBodyNotFoundException(this);
			}
		}
	}
}
