/*
 * Restores an assembly to the state of one recorded operation, either by rolling the topology to a
 * saved state or by replaying earlier states and re-executing the operation.
 */
namespace com.renvonix.design.server
{
	using com.renvonix.design;
	using com.renvonix.design.ops;
	using com.renvonix.topology.server;
	using com.renvonix.utils;
	using com.ms.vjsharp.lang;


	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/IDesignAssemblyState;")]
	public class DesignAssemblyState : DesignState, com.renvonix.design.IDesignAssemblyState
	{
		private DesignAssembly assembly;

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public DesignAssemblyState(DesignAssembly assembly, com.renvonix.design.ops.DesignOperation operation, int designStateID) : base(assembly.getWorkspace(), designStateID)
		{
			this.assembly = assembly;
			setOperation(operation);
		}

		public override Design getDesign()
		{
			Design retDesign = assembly;

			return retDesign;
		}

		/// <summary>
		/// When no usable topology state exists, previous states are applied first, recursively
		/// back along the chain. This state is then invalidated, and its operation is re-run only
		/// if it is not suppressed and is available. In every case the state is marked applied at
		/// the end.
		/// </summary>
		public override void apply(IBusyBodyContextObject busyBodyContextObj)
		{
			bool available = isAvailable();
			TopologyState topologyState = getTopologyState();

			if (available && topologyState != null)
				// can be restored from its TopologyState
				getWorkspace().getTopologyContext().rollToState(topologyState);
			else
			{	
				DesignState previousState = (DesignState) getPrevious();
				
				if (previousState != null)
					previousState.apply(busyBodyContextObj);

				invalidate();

				if (!isSuppressed())
				{
					if (available)
					{
						getOperationLocal().execute();

						getDesign().updateDependencies(false);
					}
				}
			}

			makeApplied();
		}
	}
}
