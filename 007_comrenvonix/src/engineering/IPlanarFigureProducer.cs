/*
 * Produces a two-dimensional FigureUV for a given PlaneXYZ.
 */
using com.ms.lang;
namespace com.renvonix.engineering
{
	using FigureUV = com.renvonix.geometry.FigureUV;
	using PlaneXYZ = com.renvonix.geometry.PlaneXYZ;
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IPlanarFigureProducer
	{
		FigureUV getPlanarFigure(PlaneXYZ plane);
	}
}
