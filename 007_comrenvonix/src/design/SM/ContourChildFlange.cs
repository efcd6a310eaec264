/*
 * Flange record for one segment of a contour flange; it adds to FlangeInfoHolder the ID of the
 * sketch primitive it was built from.
 */
namespace com.renvonix.design.SM {
    public class ContourChildFlange : FlangeInfoHolder {
        private int primitiveID;
        public ContourChildFlange(com.renvonix.geometry.PointXYZ startPoint, double radius, double angle, double legLength, int alignment, int lengthType, bool bendOnly, bool reverseBend)
            : base(startPoint, radius, angle, legLength, alignment, lengthType, bendOnly, reverseBend) {
            // The ID stays -1 until setPrimitiveID assigns the source primitive.
            primitiveID = -1;
        }
        public virtual int getPrimitiveID() {
            return primitiveID;
        }
        public virtual void setPrimitiveID(int value) {
            primitiveID = value;
        }
    }
}
