/*
 * Describes a two-direction linear pattern. Each direction has its own axis, the design member
 * that axis comes from, an integer count, a double spacing and a reverse flag.
 */
namespace com.renvonix.design
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/ITopologyPatternOperation;"), com.ms.vjsharp.cor.JavaInterface]
	public interface ITopologyLinearPatternOperation : ITopologyPatternOperation
	{
		/// <summary>
		/// Axis 1, member 1, count 1, spacing 1 and reverse 1 form one set, and the getters ending
		/// in 2 form the second set; mixing suffixes pairs values from different directions.
		/// </summary>
		com.renvonix.geometry.IRemoteAxisProducerXYZ getAxis1();
		
		IDesignMember getAxis1Member();
		
		com.renvonix.geometry.IRemoteAxisProducerXYZ getAxis2();
		
		IDesignMember getAxis2Member();
		
		com.renvonix.parametrics.IIntegerParameter getPatternNo1();
		
		com.renvonix.parametrics.IIntegerParameter getPatternNo2();
		
		com.renvonix.parametrics.IDoubleParameter getSpacing1();
		
		com.renvonix.parametrics.IDoubleParameter getSpacing2();
		
		bool isReverse1();
		
		bool isReverse2();
	}
}
