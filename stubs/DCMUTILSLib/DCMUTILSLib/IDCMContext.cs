// Stand-in for the DCM solver's COM interop library (DCMUTILSLib), written for this project: the solver context that makes 2D and 3D dimension systems.
namespace DCMUTILSLib
{
	public interface IDCMContext
	{
		IDimensionSystemUV newDimensionSystemUV();
		IDimensionSystemXYZ newDimensionSystemXYZ();
	}
}
