using System.ComponentModel;

namespace ValreVo
{
	[Description("Kind of an assembly constraint")]
	public enum ADAssemblyConstraintType
	{
		adUnknownConstraint = -1,
		adCoincident = 0,
		adConcentric = 1,
		adParallel = 2,
		adAngle = 3,
		adTangentExterior = 4,
		adTangentInterior = 5
	}
}
