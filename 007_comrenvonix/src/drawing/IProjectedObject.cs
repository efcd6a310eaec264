/*
 * Common base for projected items: the view, member Guid and section-cut flag shared by every
 * projected edge, segment, vertex and trail segment.
 */
using System;
namespace com.renvonix.drawing
{
	
	public interface IProjectedObject: com.renvonix.net.IRemote
	{
		IDrawingView getDrawingView();
		com.renvonix.utils.Guid getMemberGuid();
		bool canSectionCut();
	}
}
