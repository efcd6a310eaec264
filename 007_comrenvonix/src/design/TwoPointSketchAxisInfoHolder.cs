/*
 * Holds two sketch reference points as input for a sketch axis, and allows commit only when their
 * UV points differ.
 */
namespace com.renvonix.design
{
	public class TwoPointSketchAxisInfoHolder:SketchAxisInfoHolder
	{
		private com.renvonix.constraint.IReferencePointUV point1;
		private com.renvonix.constraint.IReferencePointUV point2;
		
		public TwoPointSketchAxisInfoHolder(IDesignSketch sketch, com.renvonix.geometry.PlaneXYZ sketchPlane, com.renvonix.constraint.IReferencePointUV point1, com.renvonix.constraint.IReferencePointUV point2):base(sketch, sketchPlane)
		{
			this.point1 = point1;
			this.point2 = point2;
		}
		public override bool canCommit()
		{
			// Both reference points must be non-null. Equality is decided by Equals on the
			// returned UV points, so coincident positions fail.
			return !(point1.getPoint().Equals(point2.getPoint()));
		}
		/// <returns> com.renvonix.constraint.IReferencePointUV
		/// </returns>
		public  virtual com.renvonix.constraint.IReferencePointUV getReferencePoint1()
		{
			return point1;
		}
		/// <returns> com.renvonix.constraint.IReferencePointUV
		/// </returns>
		public  virtual com.renvonix.constraint.IReferencePointUV getReferencePoint2()
		{
			return point2;
		}
	}
}
