/*
 * A 3D radius constraint that passes its context and radius to the circular base class and adds
 * only the radius interfaces.
 */
namespace com.renvonix.dcm
{
	using com.renvonix.constraint;
	using com.ms.vjsharp.cor;

	[JavaInterfaces("3;com/renvonix/constraint/IConstraintRadiusXYZ;com/renvonix/dcm/IApplicationRadiusDimensionXYZ;com/renvonix/dcm/IDCM3Constants;")]
	public class DCMConstraintRadiusXYZ : DCMConstraintCircularXYZ, com.renvonix.constraint.IConstraintRadiusXYZ, IApplicationRadiusDimensionXYZ, IDCM3Constants
	{
		public DCMConstraintRadiusXYZ(DimensionSystemAdapterXYZ context, double radius) : base(context,radius)
		{
		}
	}
}
