using System;
namespace com.renvonix.design
{
	/// <summary> This is a filler/no-op point producer. It provides a null point.
	/// This is used in the case of Volume Nodes  used in creating the
	/// RelativeReferencePoints  - to denote that the point is actually a volume node
	/// and not a point
	/// 
	/// </summary>
	[Serializable]
	public class VolumePointProducer:com.renvonix.geometry.IPointProducerXYZ
	{
		/// <returns> Always null.
		/// 
		/// </returns>
		public virtual com.renvonix.geometry.PointXYZ getPoint()
		{
			return null;
		}
		public override bool Equals(System.Object that)
		{
			// Every instance equals any other instance and also null, since all of them stand for
			// the same point-less volume node.
			return that is VolumePointProducer || that == null;
		}
	}
}
