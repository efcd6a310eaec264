// Stand-in for the DCM solver's COM interop library (DCMUTILSLib), written for this project: the solver context; each dimension system it makes is a plain stand-in.
namespace DCMUTILSLib
{
	public class DCMContextClass : IDCMContext
	{
		public IDimensionSystemUV newDimensionSystemUV()
		{
			return new DimensionSystemUVClass();
		}

		public IDimensionSystemXYZ newDimensionSystemXYZ()
		{
			return new DimensionSystemXYZClass();
		}
	}
}
