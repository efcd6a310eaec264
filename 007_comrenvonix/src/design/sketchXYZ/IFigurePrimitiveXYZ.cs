/*
 * Figure primitive in a 3D sketch. It finds the reference point or axis nearest a given point,
 * lists its reference figures, makes a copy under a transform, reports whether it is a helper, and
 * exposes its source as a plain object.
 */
namespace com.renvonix.design.sketchXYZ
{
	using System;
	using com.renvonix.geometry;
	
	
	
	
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/sketchXYZ/IPrimitiveXYZ;"), com.ms.vjsharp.cor.JavaInterface]
	public interface IFigurePrimitiveXYZ : IPrimitiveXYZ
	{
		com.renvonix.constraint.IReferencePointXYZ findNearestReferencePoint(com.renvonix.geometry.PointXYZ point);
		
		com.renvonix.constraint.IReferenceAxisXYZ findNearestReferenceAxis(com.renvonix.geometry.PointXYZ targetPoint);
		
		IFigurePrimitiveXYZ getTransformedCopy(com.renvonix.geometry.TransformXYZ transform);
		
		com.renvonix.constraint.IReferenceFigureXYZ getPrimaryReferenceFigure();
		
		com.renvonix.constraint.IReferencePointXYZ getReferencePoint(com.renvonix.geometry.PointXYZ point);
		
		com.fenvovio.jgl.Sequence getReferenceFigures();
		
		/// <summary>
		/// getSource is typed as System.Object, so callers must cast it to use it.
		/// </summary>
		System.Object getSource();
		
		bool isHelper();
	}
}
