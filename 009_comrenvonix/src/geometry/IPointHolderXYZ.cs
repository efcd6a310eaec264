namespace com.renvonix.geometry
{
	/// <summary>
	/// Settable XYZ point that can also be moved in place by a transform.
	/// </summary>
	[ComExtensions.JavaInterface]
	public interface IPointHolderXYZ : IPointProducerXYZ
	{
		void setPoint(PointXYZ point);
		void applyTransformToHolder(TransformXYZ transform);
	}
}
