/*
 * Anything that can supply its current XYZ axis.
 */
using com.ms.vjsharp.lang;

namespace com.renvonix.geometry
{
	public interface IAxisProducerXYZ
	{
		AxisXYZ getAxis();

	}
}
