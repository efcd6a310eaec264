/*
 * Plane defined by an offset distance parameter from a base plane target and its member.
 */
namespace com.renvonix.design
{
	public interface IDesignOffsetPlane : IDesignPlane
	{
		IDesignMember getBasePlaneMember();
		
		com.renvonix.geometry.IRemotePlaneProducerXYZ getBasePlaneTarget();
		
		com.renvonix.parametrics.IDoubleParameter getOffset();
	}
}
