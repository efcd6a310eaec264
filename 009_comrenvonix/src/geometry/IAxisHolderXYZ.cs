/*
 * An XYZ axis producer that also accepts a new axis, with a fixed COM Guid.
 */
using com.ms.vjsharp.lang;

namespace com.renvonix.geometry
{
	[System.Runtime.InteropServices.Guid("fdaf6e52-a61b-11d5-9af5-000021f334de")]
	public interface IAxisHolderXYZ : IAxisProducerXYZ
	{
		void setAxis( AxisXYZ axis );
	}
}
