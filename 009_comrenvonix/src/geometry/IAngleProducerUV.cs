/*
 * Anything that can supply its current UV angle.
 */
using com.ms.vjsharp.lang;

namespace com.renvonix.geometry
{
	public interface IAngleProducerUV
	{
		AngleUV getAngle();
	}
}
