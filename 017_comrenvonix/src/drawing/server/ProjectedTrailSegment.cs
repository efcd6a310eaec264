/*
 * Stores a member guid and a UV figure for one projected trail segment. getFigure returns the
 * figure's copy() instead of the stored reference.
 */
using System;
using com.ms.vjsharp.lang;
using com.renvonix.drawing;
using com.renvonix.drawing.server;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.renvonix.design;
using com.renvonix.topology;

namespace com.renvonix.drawing.server
{
	
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/drawing/IProjectedTrailSegment;")]
	sealed public class ProjectedTrailSegment : com.renvonix.drawing.server.ProjectedObject, com.renvonix.drawing.IProjectedTrailSegment
	{
		public ProjectedTrailSegment(com.renvonix.utils.Guid memberGuid, com.renvonix.geometry.FigureUV figure)
		{
            base.setMemberGuid(memberGuid);
			this.figure = figure;
		}
		
		public com.renvonix.geometry.FigureUV getFigure()
		{
			// Null when the segment was built with a null figure, since copy cannot be called on
			// null.
			return ((figure == null) ? null : figure.copy());
		}
		
		private com.renvonix.geometry.FigureUV figure;
	}
}
