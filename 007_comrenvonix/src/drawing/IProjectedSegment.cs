/*
 * A projected segment with its figures, end points and change flag, plus int codes for visibility
 * and in/out state.
 */
using System;
namespace com.renvonix.drawing
{
	
	public interface IProjectedSegment:IProjectedObject
	{
		/// <summary>
		/// Visibility codes run from 1 to 5 and state codes from 1 to 2, so an unset int of 0
		/// matches none of them. STATE_IN is numerically equal to VISIBILITY_VISIBLE.
		/// </summary>
		public const int VISIBILITY_VISIBLE = 1;
		public const int VISIBILITY_HIDDEN = 2;
		public const int VISIBILITY_OCCLUDED = 3;
		public const int VISIBILITY_UNDEFINED = 4;
		public const int VISIBILITY_TANGENT = 5;
		public const int STATE_IN = 1;
		public const int STATE_OUT = 2;
		void  debugDump(String prefix);
		com.renvonix.geometry.FigureUV getFigure();
		com.renvonix.geometry.FigureUV getProjectedFigure();
		int getIdentifierIndex();
		IProjectedEdge getProjectedEdge();
		com.renvonix.geometry.PointXYZ getStartPoint();
		com.renvonix.geometry.PointXYZ getEndPoint();
		int getState();
		int getVisibility();
		bool hasChanged();
		bool isSilhouette();
		bool isTangent();
	}
}
