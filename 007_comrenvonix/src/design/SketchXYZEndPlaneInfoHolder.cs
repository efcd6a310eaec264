namespace com.renvonix.design {
    /// <summary>
    /// Plane info for the start or end of an XYZ sketch. Only the reverse control is shown; angle,
    /// direction and distance are hidden, and commit is never blocked.
    /// </summary>
    public class SketchXYZEndPlaneInfoHolder : PlaneInfoHolder {
        private IMember sketchMember;
        private com.renvonix.design.sketchXYZ.IDesignSketchXYZ designSketch;
        private bool isAtEnd;
        /// <summary>
        /// isAtEnd picks which end of the sketch the plane sits on; setIsAtEnd can change it later.
        /// </summary>
        public SketchXYZEndPlaneInfoHolder(IMember sketchMember, com.renvonix.design.sketchXYZ.IDesignSketchXYZ sketch, bool isAtEnd)
            : base() {
            this.sketchMember = sketchMember;
            designSketch = sketch;
            this.isAtEnd = isAtEnd;
        }
        public override bool canCommit() {
            bool result = true;
            return result;
        }
        public virtual com.renvonix.design.sketchXYZ.IDesignSketchXYZ getSketch() {
            com.renvonix.design.sketchXYZ.IDesignSketchXYZ result = designSketch;
            return result;
        }
        public virtual IMember getSketchMember() {
            IMember result = sketchMember;
            return result;
        }
        public virtual bool getIsAtEnd() {
            bool result = isAtEnd;
            return result;
        }
        public override bool isAngleVisible() {
            bool result = false;
            return result;
        }
        public override bool isDirectionVisible() {
            bool result = false;
            return result;
        }
        public override bool isDistanceVisible() {
            bool result = false;
            return result;
        }
        public override bool isReverseVisible() {
            bool result = true;
            return result;
        }
        public virtual void setIsAtEnd(bool isAtEnd) {
            this.isAtEnd = isAtEnd;
        }
    }
}
