/*
 * An angle producer that also accepts a new angle; the Guid fixes its COM identity.
 */
using com.ms.vjsharp.lang;

namespace com.renvonix.geometry
{
	[System.Runtime.InteropServices.Guid("88D707C8-BC70-4855-8875-67FF8EF2AB80")]
	public interface IAngleHolderUV : IAngleProducerUV
	{
		void setAngle( AngleUV point ) ;
	}
}
