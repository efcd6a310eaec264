using com.ms.vjsharp.lang;

namespace com.renvonix.geometry
{
	/// <summary>
	/// Axis source in XYZ space whose axis can also be set.
	/// </summary>
	public interface IAxisHolderXYZ : IAxisProducerXYZ
	{
		void setAxis( AxisXYZ axis );
	}
}
