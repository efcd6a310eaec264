using com.ms.vjsharp.lang;

namespace com.renvonix.geometry
{
	/// <summary>
	/// Angle source whose angle can also be set.
	/// </summary>
	public interface IAngleHolderUV : IAngleProducerUV
	{
		void setAngle( AngleUV point ) ;
	}
}
