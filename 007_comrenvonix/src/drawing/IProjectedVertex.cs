/*
 * A projected vertex giving its topology vertex, point, figure and projected edge, and whether it
 * is an end point.
 */
namespace com.renvonix.drawing
{
	public interface IProjectedVertex:IProjectedObject
	{
		com.renvonix.geometry.FigureUV getFigure();
		com.renvonix.geometry.PointUV getPoint();
		IProjectedEdge getProjectedEdge();
		com.renvonix.topology.IVertex getVertex();
		bool isEndPoint();
	}
}
