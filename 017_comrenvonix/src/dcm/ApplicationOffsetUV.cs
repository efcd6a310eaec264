/*
 * Describes a UV offset of a parent geometry as an orientation value and a distance, answering the
 * solver's offset queries and taking its updates. Each query or update carries a parent reference
 * and acts only when it equals the stored parent's current getReference(). Otherwise the output
 * slot or the fields are left untouched.
 */
namespace com.renvonix.dcm {
    using com.renvonix.constraint;
    using com.renvonix.constraint.server;
    using com.renvonix.geometry;
    using com.fenvovio.jgl;
    using com.ms.vjsharp.cor;

    [JavaInterfaces("2;com/renvonix/constraint/IReferenceOffsetUV;com/renvonix/dcm/IApplicationOffsetU" +
        "V;")]
    public class ApplicationOffsetUV : ApplicationGeometryUV, IReferenceOffsetUV, 
            IApplicationOffsetUV {
        private ApplicationGeometryUV parent;

        private int orient;

        private double distance;

        public ApplicationOffsetUV(DimensionSystemAdapterUV context, 
                ApplicationGeometryUV parent, int orient, double distance) : 
                base(context, null, 11) {
            this.parent = parent;
            this.orient = orient;
            this.distance = distance;
        }

        [JavaFlags(4)]
        public override void implementGetOffsetOrientation(int parentReference, 
                int[] orientation) {
            // orientation is a one-element out array; when the reference does not match, the
            // caller's existing value stays as it was.
            if ((this.parent.getReference() == parentReference)) {
                orientation[0] = this.orient;
            }
        }

        [JavaFlags(4)]
        public override void implementGetOffsetDistance(int parentReference, 
                double[] offset) {
            if ((this.parent.getReference() == parentReference)) {
                offset[0] = this.distance;
            }
        }

        /// <summary>
        /// The transform is not applied: orientation and distance stay as stored.
        /// </summary>
        [JavaFlags(4)]
        public override void implementTransform(TransformUV transform) {
        }

        [JavaFlags(4)]
        public override void implementUpdateOffsetData(int parentReference, 
                int orient, double distance, int mask) {
            // mask is not consulted, and orientation and distance are replaced together.
            if ((this.parent.getReference() == parentReference)) {
                this.orient = orient;
                this.distance = distance;
            }
        }
    }
}
