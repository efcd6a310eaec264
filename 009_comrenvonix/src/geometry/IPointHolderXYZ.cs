/*
 * Holder of a PointXYZ that can be read, replaced, or have a TransformXYZ applied to it.
 */
namespace com.renvonix.geometry
{
	[ComExtensions.JavaInterface]
	[System.Runtime.InteropServices.Guid("fddf095c-a61b-11d5-9af5-000021f334de")]
	public interface IPointHolderXYZ : IPointProducerXYZ
	{
		void setPoint(PointXYZ point);
		void applyTransformToHolder(TransformXYZ transform);
	}
}
