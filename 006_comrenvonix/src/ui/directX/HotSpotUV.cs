/*
 * Two hot spots whose screen point comes from a world point: HotSpotUV holds a point in a plane's
 * UV coordinates and HotSpotXYZ holds a point in 3D. Each maps its point to the screen through the
 * canvas on every call, so the markers track view changes. Each also adds per-axis hit tests in
 * world units, and these work on the stored point directly without the screen mapping.
 */
using System;
using com.ms.wfc.ui;
using com.renvonix.geometry;
using com.ms.wfc.data;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.fenvovio.jgl.predicates;

namespace com.renvonix.ui.directX
{
    public class HotSpotUV : HotSpot
    {
        /// <summary>
        /// plane and correctiveTransform are used only in getScreenPoint, to carry the UV point
        /// into 3D.
        /// </summary>
        private PlaneXYZ plane;
        private TransformUV correctiveTransform;
        private PointUV hotPoint;

        public HotSpotUV(GeometryCanvas canvas, System.Object source, PointUV hotPoint, int hotID, PlaneXYZ plane, TransformUV correctiveTransform)
            : base(canvas, source, hotID)
        {
            this.correctiveTransform = TransformUV.IDENTITY_TRANSFORM;
            this.plane = plane;
            this.correctiveTransform = correctiveTransform;
            this.hotPoint = hotPoint;
        }

        public virtual PointUV getHotPoint()
        {
            PointUV var_loc2;
            {
                var_loc2 = hotPoint;
                return var_loc2;
            }
        }

        /// <summary>
        /// The corrective transform is applied to the UV point, the plane maps the result into 3D,
        /// and the canvas maps that to the screen. A null hot point gives null, which HotSpot
        /// treats as no marker and no hit.
        /// </summary>
        public override Point getScreenPoint()
        {
            Point var_loc2;
            {
                PointUV uv = getHotPoint();
                if (null != uv)
                {
                    PointXYZ xyz = plane.mapUVtoXYZ(correctiveTransform.transform(this.getHotPoint()));
                    var_loc2 = getCanvas().worldToScreen(xyz);
                }
                else
                {
                    var_loc2 = null;
                }

                return var_loc2;
            }
        }

        /// <summary>
        /// Compares only the v coordinates of the stored hot point and pickPoint, without the
        /// corrective transform. The test is strict: with worldThreshold 0.5, a difference of 0.49
        /// hits and 0.5 misses. An inactive spot never hits.
        /// </summary>
        public virtual bool isHitHorizontal(PointUV pickPoint, double worldThreshold)
        {
            bool var_loc4;
            {
                bool var_loc3;
                {
                    bool var_loc5;
                    var_loc3 = var_loc5 = isActive();
                    bool var_loc6;
                    var_loc4 = var_loc6 = ((false == var_loc5) || ((System.Math.Abs(getHotPoint().v - pickPoint.v)) >= worldThreshold)) ? false : true;
                }

                return var_loc4;
            }
        }

        /// <summary>
        /// This is the same test as isHitHorizontal, done on the u coordinate.
        /// </summary>
        public virtual bool isHitVertical(PointUV pickPoint, double worldThreshold)
        {
            bool var_loc4;
            {
                bool var_loc3;
                {
                    bool var_loc5;
                    var_loc3 = var_loc5 = isActive();
                    bool var_loc6;
                    var_loc4 = var_loc6 = ((false == var_loc5) || ((System.Math.Abs(getHotPoint().u - pickPoint.u)) >= worldThreshold)) ? false : true;
                }

                return var_loc4;
            }
        }
    };

    public class HotSpotXYZ : HotSpot
    {
        /// <summary>
        /// This is the world point the marker is drawn at; when it is null, getScreenPoint gives
        /// null.
        /// </summary>
        private PointXYZ hotPoint;

        public HotSpotXYZ(GeometryCanvas canvas, System.Object source, PointXYZ hotPoint, int hotID)
            : base(canvas, source, hotID)
        {
            this.hotPoint = hotPoint;
        }

        public virtual PointXYZ getHotPoint()
        {
            PointXYZ var_loc2;
            {
                var_loc2 = hotPoint;
                return var_loc2;
            }
        }

        /// <summary>
        /// The 3D point goes straight to the canvas's worldToScreen, and a null point gives null.
        /// </summary>
        public override Point getScreenPoint()
        {
            Point var_loc2;
            {
                PointXYZ xyz = getHotPoint();
                if (null != xyz)
                {
                    var_loc2 = getCanvas().worldToScreen(getHotPoint());
                }
                else
                {
                    var_loc2 = null;
                }

                return var_loc2;
            }
        }

        /// <summary>
        /// This is a strict test on x only: an inactive spot, or a difference of at least
        /// worldThreshold, gives false. isHitY and isHitZ do the same on y and z.
        /// </summary>
        public virtual bool isHitX(PointXYZ pickPoint, double worldThreshold)
        {
            bool var_loc4;
            {
                bool var_loc3;
                {
                    bool var_loc5;
                    var_loc3 = var_loc5 = isActive();
                    bool var_loc6;
                    var_loc4 = var_loc6 = ((false == var_loc5) || ((System.Math.Abs(getHotPoint().x - pickPoint.x)) >= worldThreshold)) ? false : true;
                }

                return var_loc4;
            }
        }

        public virtual bool isHitY(PointXYZ pickPoint, double worldThreshold)
        {
            bool var_loc4;
            {
                bool var_loc3;
                {
                    bool var_loc5;
                    var_loc3 = var_loc5 = isActive();
                    bool var_loc6;
                    var_loc4 = var_loc6 = ((false == var_loc5) || ((System.Math.Abs(getHotPoint().y - pickPoint.y)) >= worldThreshold)) ? false : true;
                }

                return var_loc4;
            }
        }

        public virtual bool isHitZ(PointXYZ pickPoint, double worldThreshold)
        {
            bool var_loc4;
            {
                bool var_loc3;
                {
                    bool var_loc5;
                    var_loc3 = var_loc5 = isActive();
                    bool var_loc6;
                    var_loc4 = var_loc6 = ((false == var_loc5) || ((System.Math.Abs(getHotPoint().z - pickPoint.z)) >= worldThreshold)) ? false : true;
                }

                return var_loc4;
            }
        }
    };
}
