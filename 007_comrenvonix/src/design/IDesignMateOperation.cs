/*
 * Mate operation that exposes its angle, distance, alignment and orientation flags and an int
 * type.
 */
namespace com.renvonix.design
{
	public interface IDesignMateOperation : IMateOperation
	{
		com.renvonix.parametrics.IAngleParameter getAngle();
		
		com.renvonix.parametrics.IDoubleParameter getDistance();
		
		bool getAligned();
		
		bool getOriented();
		
		bool getNonSpecified();
		
		int getType();
	}
}
