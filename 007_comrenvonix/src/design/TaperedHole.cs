/*
 * Tapered hole with no data of its own; it only supplies copyTransform.
 */
namespace  com.renvonix.design
{
	#region //Using List directives...
	using lang = com.ms.vjsharp.lang;
	using com.renvonix.geometry;
	#endregion
	
	public class TaperedHole:CommonTaperedHole
	{
		// compile-time: extends CommonTaperedHole
		
		public TaperedHole(double majorDiameter, double minorDiameter, IBoundaryCondition boundaryCondition)
		:base(majorDiameter, minorDiameter, boundaryCondition)
		{
		}
		
		public override Hole copyTransform(TransformXYZ transform, bool isGeometryPatternInstance)
		{
			// The copy gets the boundary condition transformed by the given transform, the same
			// major and minor diameters, a copied tapped thread when one exists, and the same
			// thread diameter source.
			IBoundaryCondition boundaryCondition = getBoundaryCondition().copyTransform(transform, false, isGeometryPatternInstance);
			double majorDiameter = getMajorDiameter();
			double minorDiameter = getDiameter();
			TaperedHole t = new TaperedHole(majorDiameter, minorDiameter, boundaryCondition);
			t.setTappedThread((getTappedThread() != null)? getTappedThread().copy():null);
			t.setThreadDiameterSource(getThreadDiameterSource());
			return t;
		}
	}
}
