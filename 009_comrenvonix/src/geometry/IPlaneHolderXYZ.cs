namespace com.renvonix.geometry
{
	/// <summary>
	/// Settable plane; reading still goes through IPlaneProducerXYZ.getPlane.
	/// </summary>
	[ComExtensions.JavaInterface]
	public interface IPlaneHolderXYZ : IPlaneProducerXYZ
	{
		void setPlane(PlaneXYZ plane);
	}
}
