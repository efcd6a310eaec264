/*
 * An aligned view that gives hatches per member, found either by member or by Guid path. It also
 * exposes auto-offset and angle-offset settings matching updateHatch's parameters and per-member
 * projected solid bodies.
 */
using System;
namespace com.renvonix.drawing
{
	
	public interface ISectionView:IAlignedView
	{
		com.renvonix.engineering.Hatch getHatch(com.renvonix.design.IMember targetMember);
		com.renvonix.engineering.Hatch getHatch(com.fenvovio.jgl.Sequence guidPath);
		bool getAutoOffsetHatchAngles();
		com.renvonix.geometry.AngleUV getHatchingAngleOffset();
		com.renvonix.topology.ISolidBody getProjectedSolidBody(com.renvonix.utils.Guid memberGuid);
	}
}
