namespace com.renvonix.geometry
{
	/// <summary>
	/// Settable UV point; reading goes through IPointProducerUV.getPoint.
	/// </summary>
	[ComExtensions.JavaInterface]
	public interface IPointHolderUV : IPointProducerUV
	{
		void setPoint(PointUV point);
	}
}
