/*
 * Remote trail segment that yields its XYZ figure, or a UV figure projected onto a given plane. It
 * can be scaled, given a new start point and traced back to the definition it belongs to.
 */
namespace com.renvonix.design
{
	using com.renvonix.geometry;
	using com.renvonix.net;
	
	
	
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/net/IRemote;"), com.ms.vjsharp.cor.JavaInterface]
	public interface ITrailSegment : com.renvonix.net.IRemote
	{
		bool isVisible();
		
		com.renvonix.geometry.FigureXYZ getFigure();
		
		com.renvonix.geometry.FigureUV getProjectedFigure(com.renvonix.geometry.PlaneXYZ projectionPlane);
		
		com.renvonix.geometry.PointXYZ setStartPoint(com.renvonix.geometry.PointXYZ startPoint);
		
		void scale(double inputScale);
		
		ITrailDefinition getRemoteParent();
		
		com.renvonix.geometry.TransformXYZ getTransform();
	}
}
