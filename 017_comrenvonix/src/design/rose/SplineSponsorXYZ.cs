/*
 * Imports 3D splines by passing the points from the base helper getImportedPoints to the SplineXYZ
 * constructor; export is inherited unchanged from the base sponsor.
 */
namespace com.renvonix.design.rose
{

	
	public class SplineSponsorXYZ : PolyPointSponsorXYZ
	{
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public SplineSponsorXYZ(com.renvonix.rose.STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.geometry.SplineXYZ)), "SplineXYZ")
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public sealed override System.Object importObject(com.renvonix.rose.RoseObject entity)
		{
			System.Object tmpObject;
			tmpObject =  new com.renvonix.geometry.SplineXYZ(getImportedPoints(entity));
			
			return tmpObject;
		}
	}
}
