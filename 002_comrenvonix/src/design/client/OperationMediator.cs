/*
 * Base for tool mediators that hold at most one current design operation, filtered by an accepted
 * class given at construction, and an optional name whose changes are reported through onSetName.
 */
using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.renvonix.parametrics;
using com.renvonix.design.client;
using com.renvonix.executive.locale;
using java.lang;

namespace com.renvonix.design.client
{
	public abstract class OperationMediator : ParameterMediator
	{
		public static readonly InterestArea SET_NAME = new InterestArea("SET_NAME");
		
		private java.lang.Class validClass;
		
		private com.renvonix.design.IDesignOperation currentOperation = null;
		
		private string name = null;
		
		
		public OperationMediator(DesignContext context, java.lang.Class validClass) : base(context)
		{
			this.validClass = validClass;
		}
		
		
		public com.renvonix.design.IDesignOperation getCurrentOperation()
		{
			return currentOperation;
		}
		
		
		public string getName()
		{
			return name;
		}
		
		
		public void setName(string name)
		{
			this.name = name;
			onSetName();
		}
		
		
		public com.renvonix.design.IDesignOperationFactory getFactory()
		{
			return getContext().getOperationFactory();
		}
		
		
		public bool isOperationValid(com.renvonix.design.IDesignOperation operation)
		{
			return validClass.isInstance(operation);
		}
		
		
		/// <summary>
		/// An operation of the wrong class is treated as null. Returns true only when the stored
		/// operation changes to a non-null one, so setting the same operation again, or clearing
		/// it, returns false.
		/// </summary>
		public bool internalSetCurrentOperation(com.renvonix.design.IDesignOperation currentOperation)
		{
			if (!isOperationValid(currentOperation))
				currentOperation = null;
			if (this.currentOperation == currentOperation)
				return false;
			this.currentOperation = currentOperation;
			return currentOperation != null;
		}
		
		
		public virtual void onSetName()
		{
		}
		
		
		public abstract void setCurrentOperation(com.renvonix.design.IDesignOperation currentOperation);
	}
}
