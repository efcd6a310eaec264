/*
 * Represents a numeric variable for a constraint system and registers it with the adapter's system
 * only while something references it. It holds an initial value, a dimensionality value and an
 * integer flag. addReference and removeReference keep a count: the first reference adds a node to
 * the system, and dropping back to zero erases it. getCurrentValue asks the system for the value
 * while a nonzero reference is set.
 */
namespace com.renvonix.dcm
{
	using System;
	using com.ms.vjsharp.cor;
	
	[Serializable]
	[JavaInterfaces("2;DCMUTILSLib/IApplicationVariableUV;com/renvonix/dcm/IDCM2Constants;")]
	public class ApplicationVariableUV : com.renvonix.constraint.server.Variable, DCMUTILSLib.IApplicationVariableUV, IDCM2Constants
	{
		private bool isInteger;
		private DimensionSystemAdapterUV context;
		private double initialValue;
		private double dimensionalityValue;
		private double currentValue;
		private int referenceCount;
		private int reference;
		private int status;
		public ApplicationVariableUV(DimensionSystemAdapterUV context, double initialValue):this(context, initialValue, false)
		{
		}
		public ApplicationVariableUV(DimensionSystemAdapterUV context, double initialValue, bool isInteger)
		{
			this.context = context;
			this.isInteger = isInteger;
			// Runs after context is assigned, so constructing with a non-null context already
			// marks the adapter dirty.
			setInitialValue(initialValue);
		}
		[JavaFlags(17)]
		public int getReference()
		{
			return reference;
		}
		[JavaFlags(17)]
		public int getVariableStartSign()
		{
			return 0;
		}
		[JavaFlags(17)]
		public double getStartValue()
		{
			return initialValue;
		}
		[JavaFlags(17)]
		public void  setReference(int reference)
		{
			this.reference = reference;
		}
		[JavaFlags(17)]
		public void  setNewValue(double currentValue)
		{
			this.currentValue = currentValue;
		}
		[JavaFlags(17)]
		public void  setStatus(int oldStatus, int newStatus)
		{
			status = newStatus;
		}
		public override double getDimensionalityValue()
		{
			return dimensionalityValue;
		}
		public override bool getIsInteger()
		{
			return isInteger;
		}
		public override double getInitialValue()
		{
			return initialValue;
		}
		public  override double getCurrentValue()
		{
            double r = 0;
            // A zero reference means no handle is set, either before setReference or after the
            // last removeReference, so the initial value is returned instead of querying the
            // system.
            if (reference == 0)
                r = initialValue;
            else
            {
			    r = context.getSystem().getVariableValue(this);
            }
			return r;
		}
		public virtual int getType()
		{
			return - 1;
		}
		public override void  setInitialValue(double initialValue)
		{
			this.initialValue = initialValue;
			this.currentValue = initialValue;
			if (context != null)
			{
				context.makeDirty();
			}
		}
		public override void  setDimensionalityValue(double dimensionalityValue)
		{
			this.dimensionalityValue = dimensionalityValue;
		}
		[JavaFlags(16)]
		public void  addReference()
		{
			int previousCount;
			// Going from 0 to 1 registers the variable with the system and the adapter; going from
			// 1 to 2 only raises the count.
			referenceCount = (previousCount = referenceCount) + 1;
			if (previousCount == 0)
			{
				context.getSystem().addSimpleVariableNode(this);
				context.rememberVariable(this);
			}
		}
		[JavaFlags(16)]
		public void  removeReference()
		{
			if ((referenceCount += - 1) == 0)
			{
				context.forgetVariable(this);
				context.getSystem().eraseVariableNode(this);
				// Clearing the handle makes getCurrentValue fall back to initialValue.
				reference = 0;
			}
		}
	}
}
