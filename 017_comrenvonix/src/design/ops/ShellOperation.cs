using com.renvonix.acis;
using com.renvonix.design.server;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using com.fenvovio.jgl.adapters;
using com.fenvovio.jgl.algorithms;

namespace com.renvonix.design.ops
{
	/// <summary>
	/// Executes a shell operation
	/// </summary>
	[JavaInterfaces("1;com/renvonix/design/IShellOperation;")]
	public class ShellOperation : TopologyOperation, IShellOperation
	{
		/// <summary>
		/// Proxies of the faces opened by the shell; each is resolved to a live face on every
		/// execute, so the list survives rebuilds.
		/// </summary>
		private Sequence removedProxies;
		private DoubleParameter thickness;
		/// <summary>
		/// Faces that take their own thickness; paired by position with the values in thicknesses.
		/// </summary>
		private Sequence multiThickProxies;
		private DoubleArray thicknesses;
		private bool isShellInside;

		/// <summary>
		/// Constructs a shell operation
		/// </summary>
		/// <param name="workspace">the design's workspace</param>
		/// <param name="removedProxies">faces to remove</param>
		/// <param name="thickness">thickness parameter</param>
		/// <param name="multiThickProxies">multiple thicknesses proxies</param>
		/// <param name="thicknesses">multiple thicknesses parameters</param>
		/// <param name="shellInside">shell inside</param>
		public ShellOperation(DesignWorkspace workspace, Sequence removedProxies, DoubleParameter thickness, Sequence multiThickProxies, DoubleArray thicknesses, bool shellInside)
			: base(workspace)
		{
			// Fresh arrays so the operation never shares the caller's sequences; later edits by
			// the caller do not reach the stored lists.
			this.removedProxies = new Array();
			this.multiThickProxies = new Array();
			this.thicknesses = new DoubleArray();

			Copying.copy(removedProxies, this.removedProxies);
			Copying.copy(multiThickProxies, this.multiThickProxies);
			// Shallow copy of the caller's array object, taken after the empty array above and
			// replacing it.
			this.thicknesses = (DoubleArray)thicknesses.MemberwiseClone();
			this.thickness = thickness;
			this.isShellInside = shellInside;
			// The operation owns the thickness parameter so edits to it are traced back to this
			// feature; the per-face thicknesses are plain values and get no owner.
			thickness.setOwner(this);
			// Shell cannot be patterned, so copyTransform and mirror are not overridden here.
			this.setIsPatternable(false);
		}
		/// <summary>
		/// Provides the model a list of parameters utilized by the solid operation. The parameters provided are different than
		/// the parameters maintained on the model because the parameters maintained on the model reflect the parameters from
		/// the user interface.  The parameters need to be preprocessed (no zero values, etc.) to properly generate a primitive.
		/// </summary>
		/// <returns>Sequence    List of parameters</returns>
		public override Sequence getParameters()
		{
			// Only the uniform thickness is exposed as a parameter; the per-face values are not in
			// this list.
			Sequence seq = base.getParameters();
			seq.add(this.thickness);

			return seq;
		}
		/// <summary>
		/// Get target proxies of the multiple thickness faces
		/// </summary>
		/// <returns>Target proxies</returns>
		public virtual Sequence getMultiThickFaces()
		{
			// Resolves the stored proxies to current topology; the stored proxies are left as they
			// are.
			Sequence targets = this.getTargetsFromProxies(this.multiThickProxies);

			return targets;
		}
		/// <summary>
		/// Get target proxies of the removed faces
		/// </summary>
		/// <returns>Target proxies</returns>
		public virtual Sequence getRemovedFaces()
		{
			Sequence targets = this.getTargetsFromProxies(this.removedProxies);

			return targets;
		}
		/// <summary>
		/// Get thickness parameter
		/// </summary>
		/// <returns>Thickness parameter</returns>
		public virtual IDoubleParameter getThickness()
		{
			IDoubleParameter val = this.thickness;

			return val;
		}
		/// <summary>
		/// Get multiple thicknesses parameters
		/// </summary>
		/// <returns>Multiple thicknesses parameters</returns>
		public virtual DoubleArray getThicknesses()
		{
			DoubleArray val = this.thicknesses;

			return val;
		}
		/// <summary>
		/// Get shell inside
		/// </summary>
		/// <returns>Shell inside</returns>
		public virtual bool shellInside()
		{
			bool val = this.isShellInside;

			return val;
		}
		/// <summary>
		/// Get multiple thickness proxies
		/// </summary>
		/// <returns>Multiple thickness proxies</returns>
		public virtual Sequence getMultiThickProxies()
		{
			// Returns a shallow copy, so a caller adding or removing entries does not change this
			// operation's targets.
			Sequence val = (Sequence)this.multiThickProxies.MemberwiseClone();

			return val;
		}
		/// <summary>
		/// Get removed proxies
		/// </summary>
		/// <returns>Removed proxies</returns>
		public virtual Sequence getRemovedProxies()
		{
			Sequence val = (Sequence)this.removedProxies.MemberwiseClone();

			return val;
		}
		/// <remarks>Get target proxies</remarks>
		public override Sequence getTargetProxies()
		{
			// Multi-thickness proxies are appended before removed-face proxies; callers reading
			// the list by position rely on that order.
			Sequence targets = base.getTargetProxies();

			Copying.copy(this.multiThickProxies, targets);
			Copying.copy(this.removedProxies, targets);

			return targets;
		}
		/// <summary>
		/// The ability to execute an operation within a part given a transaction and a state.
		/// </summary>
		/// <param name="state">The collection is a set of geometrical changes to a part.</param>
		/// <param name="transaction">The transaction allows for transfer of data between at least two parts in the correctly proper order.</param>
		/// <exception cref="TopologyException">Provides information about an error according to parts and topology containers.</exception>
		/// <exception cref="ACISException">Provides information about an error according to parts and topology containers.</exception>
		[JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		[JavaFlags(4)]
		public override void executePart(DesignPartState state, TopologyTransaction transaction)
		{
			// The shell acts on the body of the part that owns this workspace, not on a tool body.
			DesignPart ownedPart = (DesignPart)this.getWorkspace().getOwnedDesignLocal();
			SolidBody solidBody = ownedPart.getSolidBodyLocal();

			// With no solid there is nothing to hollow, so the feature fails with its own
			// exception.
			if (solidBody == null)
				throw new SolidBodyNotFoundException(this);

			// Containers come from the transaction context so the faces belong to the same
			// transaction that shellBody runs in.
			TopologyContainer removedFaces = transaction.getContext().newContainer();
			ForwardIterator removedIt = this.removedProxies.start();
			while (!removedIt.atEnd())
			{
				OperationTargetProxy proxy = (OperationTargetProxy)removedIt.nextElement();
				// Each proxy is looked up again by face so renumbered topology after an upstream
				// change is still found.
				ITopologyObject target = proxy.findTopologyTarget(this.getWorkspace());
				removedFaces.add(target);
			} 

			// Built in the same order as multiThickProxies, so the n-th face here matches the n-th
			// value in thicknesses.
			TopologyContainer multiThickFaces = transaction.getContext().newContainer();
			ForwardIterator multiThickIt = this.multiThickProxies.start();
			while (!multiThickIt.atEnd())
			{
				OperationTargetProxy proxy = (OperationTargetProxy)multiThickIt.nextElement();
				ITopologyObject target = proxy.findTopologyTarget(this.getWorkspace());
				multiThickFaces.add(target);
			}

			// An empty removed-face container is passed through as is; an empty multi-thickness
			// container with an empty array gives a uniform-thickness shell.
			solidBody.shellBody(transaction, removedFaces, this.thickness.getDoubleValue(),
				multiThickFaces, this.thicknesses.get(), this.isShellInside);
		}
	}
}
