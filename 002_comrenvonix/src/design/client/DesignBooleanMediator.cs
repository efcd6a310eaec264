/*
 * Edits a design boolean operation built from an assembly workspace and an operator, and can
 * always commit. newOperation builds a fresh operation from the stored workspace and
 * getOperator(). updateCurrentOperation copies both values back from the current operation, which
 * must be an IDesignBooleanOperation.
 */
using com.renvonix.server;
using com.renvonix.utils;

namespace com.renvonix.design.client
{
	public sealed class DesignBooleanMediator: DesignStateMediator
	{
		IDesignWorkspace assemblyWorkspace;
		public DesignBooleanMediator(DesignContext context): base(context, java.lang.Class.FromType(typeof(IDesignBooleanOperation)))
		{
		}
		public override bool canCommit()
		{
			return true;
		}
		public void setAssemblyWorkspace(IDesignWorkspace assemblyWorkspace)
		{
			this.assemblyWorkspace = assemblyWorkspace;
			noteChanges();
		}
		public IDesignWorkspace getAssemblyWorkspace()
		{
			return assemblyWorkspace;
		}
		public override ITopologyOperation newOperation()
		{
			return getFactory().newDesignBooleanOperation(assemblyWorkspace, getOperator());
		}
		public override void updateCurrentOperation()
		{
			IDesignBooleanOperation booleanOperation = (IDesignBooleanOperation)getCurrentOperation();
			setOperator(booleanOperation.getOperator());
			assemblyWorkspace = booleanOperation.getAssemblyWorkspace();
		}
	}
}
