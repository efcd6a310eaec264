/*
 * Contract for an object whose double value can be read and also replaced.
 */
namespace com.renvonix.geometry
{
	[ComExtensions.JavaInterface]
	[System.Runtime.InteropServices.Guid("ff77589c-a5d0-11d5-9af5-000021f334de")]
	public interface IDoubleValueHolder : IDoubleValueProducer
	{
		void setValue(double value);
	}
}
