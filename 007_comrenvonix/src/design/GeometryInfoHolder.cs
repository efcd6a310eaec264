/*
 * Abstract base for objects that collect geometry choices. It stores an angle parameter and a
 * distance-offset parameter, and leaves commit readiness and angle and distance visibility to
 * subclasses. Every other option flag defaults to hidden. Helper methods turn a remote object into
 * an axis, plane or point when it implements the matching producer interface.
 */
namespace com.renvonix.design {
    /// <summary>
    /// Summary description for GeometryInfoHolder.
    ///
    /// </summary>
    public abstract class GeometryInfoHolder {
        private com.renvonix.parametrics.IDoubleParameter distanceOffset;
        
        private com.renvonix.parametrics.IAngleParameter angle;

        [com.ms.vjsharp.cor.JavaFlags(28)]
        public const int CALCULATION_OPTIONS = 0;

        /// <summary>
        /// Subclasses decide whether the current selection is complete enough to commit.
        /// </summary>
        public abstract bool canCommit();

        public abstract bool isAngleVisible();

        public abstract bool isDistanceVisible();
        
        public virtual com.renvonix.parametrics.IAngleParameter getAngle() {
            return angle;
        }
        
        public virtual com.renvonix.parametrics.IDoubleParameter getDistanceOffset() {
            return distanceOffset;
        }
        
        /// <summary>
        /// The default supplies no helper figures and ignores extent.
        /// </summary>
        public virtual com.renvonix.geometry.CompositeFigureXYZ getPreviewHelperFigures(double extent) {
            return null;
        }
        
        /// <summary>
        /// These option flags all default to hidden; subclasses override the ones their form shows.
        /// </summary>
        public virtual bool isDirectionVisible() {
            return false;
        }
        
        public virtual bool isCoordinateOptionVisible() {
            return false;
        }
        
        public virtual bool isReverseVisible() {
            return false;
        }
        
        /// <summary>
        /// Reports a real holder by default; a subclass may override this to mark an empty choice.
        /// </summary>
        public virtual bool isNull() {
            return false;
        }
        
        public virtual bool isProjectionOptionVisible() {
            return false;
        }

        public virtual bool isRatioOptionVisible() {
            return false;
        }

        public virtual void  setAngle(com.renvonix.parametrics.IAngleParameter angle) {
            this.angle = angle;
        }
        
        public virtual void  setDistanceOffset(com.renvonix.parametrics.IDoubleParameter distanceOffset) {
            this.distanceOffset = distanceOffset;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual com.renvonix.geometry.AxisXYZ makeAxis(com.renvonix.net.IRemote @object) {
            com.renvonix.geometry.AxisXYZ returnValue = null;
            if (@object is com.renvonix.geometry.IRemoteAxisProducerXYZ)
                returnValue = ((com.renvonix.geometry.IRemoteAxisProducerXYZ)(@object)).getAxis();
            return returnValue;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual com.renvonix.geometry.PlaneXYZ makePlane(com.renvonix.net.IRemote @object) {
            com.renvonix.geometry.PlaneXYZ returnValue = null;
            if (@object is com.renvonix.geometry.IRemotePlaneProducerXYZ)
                returnValue = ((com.renvonix.geometry.IRemotePlaneProducerXYZ)(@object)).getPlane();
            return returnValue;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual com.renvonix.geometry.PointXYZ makePoint(com.renvonix.net.IRemote @object) {
            com.renvonix.geometry.PointXYZ returnValue = null;
            if (@object is com.renvonix.geometry.IRemotePointProducerXYZ)
                returnValue = ((com.renvonix.geometry.IRemotePointProducerXYZ)(@object)).getPoint();
            return returnValue;
        }

		/// <summary>
		/// Returns a shallow copy, so the angle and distance-offset parameters are shared between
		/// the copy and the original.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
        public virtual object MemberwiseClone() {
			object returnValue;
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			returnValue = base.MemberwiseClone();
			return returnValue;
		}

		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString() {
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
    }
}
