/*
 * Holds the settings for a plane placed at an end of a 3D sketch member: the member, its sketch
 * and an isAtEnd flag. It can always commit, and of the plane controls it shows only the reverse
 * option, hiding angle, direction and distance.
 */
namespace com.renvonix.design {
    public class SketchXYZEndPlaneInfoHolder : PlaneInfoHolder {
        private IMember sketchMember;
        private com.renvonix.design.sketchXYZ.IDesignSketchXYZ designSketch;
        /// <summary>
        /// Flag set at construction and changeable through setIsAtEnd; within this class only
        /// getIsAtEnd reads it.
        /// </summary>
        private bool isAtEnd;
        public SketchXYZEndPlaneInfoHolder(IMember sketchMember, com.renvonix.design.sketchXYZ.IDesignSketchXYZ sketch, bool isAtEnd)
            : base() {
            this.sketchMember = sketchMember;
            designSketch = sketch;
            this.isAtEnd = isAtEnd;
        }
        public override bool canCommit() {
            return true;
        }
        public virtual com.renvonix.design.sketchXYZ.IDesignSketchXYZ getSketch() {
            return designSketch;
        }
        public virtual IMember getSketchMember() {
            return sketchMember;
        }
        public virtual bool getIsAtEnd() {
            return isAtEnd;
        }
        public override bool isAngleVisible() {
            return false;
        }
        public override bool isDirectionVisible() {
            return false;
        }
        public override bool isDistanceVisible() {
            return false;
        }
        public override bool isReverseVisible() {
            return true;
        }
        public virtual void setIsAtEnd(bool isAtEnd) {
            this.isAtEnd = isAtEnd;
        }
    }
}
