/*
 * A UV axis producer that also accepts a new axis and stores a perpendicular flag, which
 * isPerpendicular reads back.
 */
using com.ms.vjsharp.lang;

namespace com.renvonix.geometry
{
	[System.Runtime.InteropServices.Guid("727C60AE-48B9-4d34-9617-B622621682E9")]
	public interface IAxisHolderUV : IAxisProducerUV
	{
		void setAxis( AxisUV axis );

		void setPerpendicular(bool isPerpendicular);

		bool isPerpendicular();
	}
}
