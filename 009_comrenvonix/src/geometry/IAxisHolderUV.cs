using com.ms.vjsharp.lang;

namespace com.renvonix.geometry
{
	/// <summary>
	/// Axis source in UV space whose axis can also be set.
	/// </summary>
	public interface IAxisHolderUV : IAxisProducerUV
	{
		void setAxis( AxisUV axis );
	}
}
