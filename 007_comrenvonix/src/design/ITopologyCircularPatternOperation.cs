/*
 * Describes a circular pattern: an axis with its design member, an integer pattern count, an
 * angular spacing given both as an angle parameter and as a UV angle, and a reverse flag.
 */
namespace com.renvonix.design
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/ITopologyPatternOperation;"), com.ms.vjsharp.cor.JavaInterface]
	public interface ITopologyCircularPatternOperation : ITopologyPatternOperation
	{
		com.renvonix.geometry.IRemoteAxisProducerXYZ getAxis();
		
		IDesignMember getAxisMember();
		
		com.renvonix.parametrics.IIntegerParameter getPatternNo();
		
		com.renvonix.parametrics.IAngleParameter getSpacing();
		
		com.renvonix.geometry.AngleUV getSpacingAngle();
		
		bool isReverse();
	}
}
