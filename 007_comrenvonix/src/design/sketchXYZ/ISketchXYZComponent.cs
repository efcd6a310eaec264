/*
 * Common base for 3D sketch parts: remote objects that return a figure and give a line style for a
 * given layer manager.
 */
namespace com.renvonix.design.sketchXYZ
{
	using com.renvonix.engineering;
	using com.renvonix.geometry;
	using com.renvonix.net;
	
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/net/IRemote;"), com.ms.vjsharp.cor.JavaInterface]
	public interface ISketchXYZComponent : com.renvonix.net.IRemote
	{
		com.renvonix.geometry.FigureXYZ getFigure();
		
		com.renvonix.geometry.LineStyle getLineStyle(com.renvonix.engineering.EntityLayerManager layerManager);
	}
}
