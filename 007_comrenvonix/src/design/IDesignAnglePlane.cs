/*
 * Plane defined by an angle parameter, an axis and a base plane, each target given together with
 * the design member it comes from.
 */
namespace com.renvonix.design
{
	public interface IDesignAnglePlane : IDesignPlane
	{
		com.renvonix.parametrics.IAngleParameter getAngle();
		
		IDesignMember getAxisMember();
		
		com.renvonix.geometry.IRemoteAxisProducerXYZ getAxisTarget();
		
		IDesignMember getBasePlaneMember();
		
		com.renvonix.geometry.IRemotePlaneProducerXYZ getBasePlaneTarget();
	}
}
