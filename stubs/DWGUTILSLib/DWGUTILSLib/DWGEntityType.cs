// Stand-in for the DWG library's COM interop library (DWGUTILSLib), written for this project: the entity type codes that the converters pass on as ints. The values are this stand-in's own, chosen apart from the codes the converters write as numbers.
namespace DWGUTILSLib
{
	public static class DWGEntityType
	{
		public const int kDWGText = 101;
		public const int kDWGTolerance = 102;
		public const int kDWGViewPort = 103;
	}
}
