/*
 * A projected edge linking to its topology edge and face, its segments and its end points.
 * IProjectedSegment and IProjectedVertex reach it through getProjectedEdge.
 */
using System;
namespace com.renvonix.drawing
{
	
	public interface IProjectedEdge : IProjectedObject
	{
		void debugDump(String prefix);
		com.renvonix.topology.IEdge getEdge();
		com.renvonix.topology.IFace getFace();
		int getIdentifierIndex();
		com.fenvovio.jgl.Sequence getSegments();
		com.renvonix.geometry.PointXYZ getStartPoint();
		com.renvonix.geometry.PointXYZ getEndPoint();
		bool isSilhouette();
		bool isTangent();
	}
}
