/*
 * A constraint pair that reports a substitute type from getType while the base pair is still built
 * with, and still keeps, the actual type.
 */
namespace com.renvonix.dcm
{
	using com.renvonix.constraint;
	using com.ms.vjsharp.cor;

	[JavaInterfaces("3;com/renvonix/constraint/IConstraintSmartPairXYZ;com/renvonix/dcm/IApplicationPairedDimensionXYZ;com/renvonix/dcm/IDCM3Constants;")]
	public class DCMConstraintSmartPairXYZ : DCMConstraintPairXYZ, com.renvonix.constraint.IConstraintSmartPairXYZ, IApplicationPairedDimensionXYZ, IDCM3Constants
	{
		private int substituteConstraintType;

		public DCMConstraintSmartPairXYZ(DimensionSystemAdapterXYZ context, int actualConstraintType, int substituteConstraintType, int alignment, int orientation, double value) : base(context,actualConstraintType,alignment,orientation,value)
		{
			this.substituteConstraintType = substituteConstraintType;
		}

		public override int getType()
		{
			return substituteConstraintType;
		}

		/// <summary>
		/// Reads the base class type, bypassing the substitute that getType returns.
		/// </summary>
		public virtual int getActualConstraintType()
		{
			return base.getType();
		}
	}
}
