using System;

using com.renvonix;
using com.renvonix.acis;
using com.renvonix.design;
using com.renvonix.design.ops;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.parametrics;
using com.renvonix.topology;
using com.renvonix.utils;
using com.fenvovio.jgl;

using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.design.server
{
    /// <summary>
    /// Serializable class definition for object 'CatalogFeaturePlaneProducer' with
    /// interface 'com.renvonix.design.ICatalogFeaturePlaneProducer'.
    /// </summary>
    [Serializable]
    public class CatalogFeaturePlaneProducer : ReferenceGeometryProducer, ICatalogFeaturePlaneProducer
    {
        private OperationTargetProxy planeProxy;
        private OperationTargetProxy axisProxy;

        private IAngleParameter angle;
        private VectorXYZ originOffset;

        // expand the face topology in the plane by a small amount to ensure it is
        // slightly larger than the original face.
        private readonly double EXPAND_RATIO = 1.05;

        /// <summary>
        /// A plane producer that allows the origin and rotation about the plane normal to be modified.
        /// </summary>
        /// <param name="planeProxy">Details and metadata about the base reference plane</param>
        /// <param name="axisProxy">Details and metadata of an optional projection direction axis</param>
        /// <param name="angle">An optionally created angle about the default normal of the base plane</param>
        /// <param name="originOffset">An optional offset of the origin within the base plane</param>
        public CatalogFeaturePlaneProducer(OperationTargetProxy planeProxy, OperationTargetProxy axisProxy,
                                           IAngleParameter angle, VectorXYZ originOffset)
        {
            this.planeProxy = planeProxy;
            this.axisProxy  = axisProxy;

            this.angle = angle;
            if (originOffset == null)
            {
              // A null offset is stored as a zero vector, so calculateGeometry always shifts the
              // origin, by nothing in that case.
              this.originOffset = new VectorXYZ(0.0, 0.0, 0.0);
            }
            else
            {
              this.originOffset = originOffset;
            }
        }

        /// <summary>
        /// Return a plane of infinite size based on the creation plane,
        /// the projectionAxis, and the angle.
        /// </summary>
        /// <summary>The plane that calculateGeometry produces.</summary>
        public virtual PlaneXYZ getPlane()
        {
            return (PlaneXYZ)calculateGeometry();
        }

        public override IGeometryXYZ calculateGeometry()
        {
            PlaneXYZ plane = planeProxy.getTransform().transform(getPlaneProducer(planeProxy).getPlane());

            PointXYZ tmpOrigin = plane.origin;
            if (originOffset != null)
            {
              // Only x and y of the offset are used, as U and V in the base plane. Any z component
              // is ignored.
              VectorUV tmpVectorUV = new VectorUV(originOffset.x, originOffset.y);
              VectorXYZ tmpVectorXYZ = plane.mapUVtoXYZ(tmpVectorUV);
              tmpOrigin = tmpOrigin.add(tmpVectorXYZ.asPoint());
            }

            VectorXYZ uVector = plane.getUvector();

            // Project the original first U and V vectors of the base plane
            // onto the projected axis if necessary
            if (axisProxy != null)
            {
                AxisXYZ projectionAxis = axisProxy.getTransform().transform(getAxisProducer(axisProxy).getAxis());

                // A projection axis parallel to the normal has no in-plane projection, so the base
                // plane's U vector is kept.
                if (!projectionAxis.direction.isParallel(plane.normal))
                {
                    projectionAxis = projectionAxis.getProjectedAxis(plane);
                    uVector = projectionAxis.direction;                    
                }
            }

            // Rotate the U vector about the base plane's normal
            if (angle != null)
            {
                // The rotation runs after the projection, so the angle is measured from the
                // projected axis when one is given.
                AxisXYZ normalAxis = new AxisXYZ(plane.origin, plane.normal);
                // This local shadows the angle field; the value is read through getAngle so a
                // remote parameter is narrowed first.
                AngleUV angle = getAngle().getAngle();
                TransformXYZ tx = TransformXYZ.newRotationAboutAxis(angle, normalAxis);

                uVector = tx.transform(uVector);
            }

            // create a new plane and return it
            PlaneXYZ modifiedPlane = new PlaneXYZ(tmpOrigin, plane.normal, uVector);
            return modifiedPlane;
        }

        /// <summary>
        /// Return ExtentUV with added small size as plane extents are used largely
        /// as 2D extends for the picking region of the plane.  Planar surfaces are
        /// often zero size and cannot be picked or displayed, though, more importantly,
        /// cannot be used to determine xyz distance relative to the picking ray
        /// when the zero 3d points are attributed to the front or back of the surface.
        /// </summary>
        public override ExtentUV getExtents()
        {
            // Set extents larger, if they exist:
            try
            {
                IRemotePlaneProducerXYZ plane = getPlaneProducer(planeProxy);
                ExtentUV uve = null;
                // Face extents are padded by 5% of the larger side. For a 10 by 4 face, every edge
                // grows by 0.5.
                if (plane is IFace)
                {
                    PlaneXYZ aPlane = (PlaneXYZ)(this.calculateGeometry());
                    uve = aPlane.mapXYZtoUV(((IFace)plane).getExtents());
                    double width = uve.getWidth();
                    double height = uve.getHeight();
                    uve = uve.expand(((width > height ? width : height) * (EXPAND_RATIO - 1.0)));
                }
                // A design plane supplies its own extents. Any other producer returns null.
                if (plane is IDesignPlane)
                {
                    uve = ((IDesignPlane)plane).getExtents();
                }

                return uve;
            }
            catch (TopologyException e)
            {
                return null;
            }
         }

        public override Sequence getAllProxies()
        {
            Array tmp = new Array();
            tmp.add(planeProxy);
            if (axisProxy != null)
            {
              tmp.add(axisProxy);
            }
            return tmp;
        }

        public override string getAttributeName()
        {
            return "_CatalogFeaturePlaneProducer";
        }

        /// <summary>
        /// Return the Sequence of all generator parameters (for the UI).
        /// </summary>
        public override Sequence getParameters()
        {
            Sequence tmp = new Array();
            // The angle is added even when it is null, so callers may see a null entry.
            tmp.add(getAngle());
            return tmp;
        }

        /// <summary>
        /// Get the basePlaneMember. (IPlaneProxy)
        /// </summary>
        /// <returns> The basePlaneMember</returns>
        public virtual IMember getBasePlaneMember()
        {
            return planeProxy.getMemberOriginal();
        }

        /// <summary>
        /// Get the axisMember. (IAxislProxy)
        /// </summary>
        /// <returns> The axisMember</returns>
        public virtual IMember getAxisMember()
        {
          // This throws if the plane was built without an axis, because axisProxy is then null.
          return axisProxy.getMemberOriginal();
        }

        /// <summary>
        /// Get the angle.
        /// </summary>
        /// <returns> The angle. </returns>
        public override IAngleParameter getAngle()
        {
            return (IAngleParameter)Orb.getSingleton().narrow(angle);
        }

        /// <summary>
        /// Get the PlaneProxy.
        /// </summary>
        /// <returns> The planeProxy. </returns>
        public virtual OperationTargetProxy getPlaneProxy()
        {
            return planeProxy;
        }

        /// <summary>
        /// Get the axisProxy.
        /// </summary>
        /// <returns> The axisProxy. </returns>
        public virtual OperationTargetProxy getAxisProxy()
        {
            return axisProxy;
        }

        /// <summary>
        /// Get the <b> original </b> plane on which this plane was created.
        /// </summary>
        /// @return The source plane
        public virtual IRemotePlaneProducerXYZ getSourcePlane()
        {
            try
            {
                return getPlaneProducer(planeProxy);
            }
            catch (TopologyException e)
            {
                return null;
            }
        }

        /// <summary>
        /// Get the (possibly modified) source axis which was used to project
        /// the source plane to create this plane, and may have been modified for its original
        /// creation.
        /// </summary>
        /// @return The source axis
        public virtual IRemoteAxisProducerXYZ getSourceAxis()
        {
            try
            {
                return getAxisProducer(axisProxy);
            }
            catch (TopologyException e)
            {
                return null;
            }
        }

        /// <summary>
        /// Return the angle offset rotation about the normal of the orignial base plane
        /// </summary>
        public virtual IAngleParameter getAngleOffset()
        {
            return getAngle();
        }

        /// <summary>
        /// Return the origin offset vector applied.
        /// </summary>
        public virtual VectorXYZ getLCSOriginOffset()
        {
            return originOffset;
        }

        public virtual VectorXYZ getOriginOffset()
        {
            return getLCSOriginOffset();
        }

        /// <summary>
        /// Takes an absolute offset; as in the constructor, null stands for no offset.
        /// </summary>
        public virtual void setOriginOffset(VectorXYZ originOffset)
        {
            this.originOffset = originOffset == null ? new VectorXYZ(0.0, 0.0, 0.0) : originOffset;
        }

        /// <summary>
        /// Return true if this plane is defined by a layer face of a sheet-metal part.
        /// </summary>
        public virtual bool isOnLayerFace()
        {
            IRemotePlaneProducerXYZ plane = getPlaneProducer(planeProxy);
            return plane is IFace && ((IFace)plane).isLayerFace();
        }

        /// <summary>
        /// Return true if this plane defined by a face on one of the parts of the current assembly.
        /// </summary>
        public virtual bool isOnLocalFace()
        {
            bool isOnLocalFace;
            // A proxy for topology in the current assembly means the plane lies on a local face.
            if (planeProxy.isProxyForLocalTopology())
            {
                isOnLocalFace = true;
            }
            else
            {
                isOnLocalFace = false;
            }
            return isOnLocalFace;
        }

    }
}
