/*
 * Anything that can supply its current UV axis.
 */
using com.ms.vjsharp.lang;

namespace com.renvonix.geometry
{
	public interface IAxisProducerUV
	{
		AxisUV getAxis();
	}
}
