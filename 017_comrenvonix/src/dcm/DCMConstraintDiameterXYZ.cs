/*
 * Builds a 3D circular constraint from a diameter by passing half of it to the base (8.0 becomes
 * 4.0); everything else is inherited.
 */
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.fenvovio.jgl;
using com.renvonix.utils;


namespace com.renvonix.dcm
{
	public class DCMConstraintDiameterXYZ : DCMConstraintCircularXYZ,
		IConstraintDiameterXYZ, IDCM3Constants
	{
		public DCMConstraintDiameterXYZ(DimensionSystemAdapterXYZ context,
			double diameter) : base(context, diameter / 2.0)
		{
		}
	}
}
