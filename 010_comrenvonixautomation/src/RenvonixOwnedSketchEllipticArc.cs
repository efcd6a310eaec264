/*
 * Wraps an elliptical-arc sub-figure of a composite sketch figure as an IADSketchEllipticArc for
 * COM callers. Each getter casts the stored sub-figure to EllipticalArcUV. Most of them first
 * require the owner to be valid and the cast result to be non-null before reading the center, end
 * points, radii or axis angle. Point results are fresh RenvonixOwnedSketchPoint wrappers that
 * share this figure's owner. Exceptions are wrapped as Throwable and given to the ExceptionMap
 * singleton, and the getter then returns null, -1 or 0 if that handler returns.
 */
using System;

using System.Runtime.InteropServices;
using com.ms.com;
using com.ms.win32;
using com.ms.dll;

using com.ms.vjsharp.com;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using Throwable = java.lang.Throwable;

namespace com.renvonix.automation
{

    [ClassInterface(ClassInterfaceType.None)]
    [ComVisibleAttribute(true)]
    public class RenvonixOwnedSketchEllipticArc
            : RenvonixOwnedSketchFigure, ValreVo.IADSketchEllipticArc
    {
        /// <summary>
        /// Passes both arguments to the base, which stores them; the arc's type is checked only at
        /// the first cast.
        /// </summary>
        public RenvonixOwnedSketchEllipticArc(RenvonixSketchFigure owner
            ,com.renvonix.geometry.FigureUV figureEllipticArc)
                : base(owner,figureEllipticArc)
        {
        }


        //
        // RenvonixSketchEllipticArc specific methods
        //
        public virtual ValreVo.IADSketchPoint get_Center() {             
            try {              
                // Two guards run in turn, and an invalid owner or a missing arc each ends at the
                // null below without a handler call.
                if (isObjectValid())
                {
                    com.renvonix.geometry.EllipticalArcUV ellipticalArc = getEllipticalArc();
                    if (ellipticalArc != null)
                    {
                        com.renvonix.geometry.PointUV point = ellipticalArc.getCenter();
                        return new RenvonixOwnedSketchPoint(getOwner(),point);
                    }
                }
            }
            catch (Exception e) {
                Throwable t = ThrowableWrapper.wrapThrowable(e);
                ExceptionMap.getSingleton().handleException(t);
            }  
            
            return null;
        }

        public virtual double get_MajorAxis()
        {            
            try {
                if (isObjectValid())
                {
                    com.renvonix.geometry.EllipticalArcUV ellipticalArc = getEllipticalArc();
                    if (ellipticalArc != null)
                    {
                        // Returns the major radius as reported by EllipticalArcUV. A value of -1
                        // signals an invalid owner, a null arc or a handled error.
                        return ellipticalArc.getMajorRadius();
                    }
                }
            }
            catch (Exception e) {
                Throwable t = ThrowableWrapper.wrapThrowable(e);
                ExceptionMap.getSingleton().handleException(t);
            }  
            return -1;
        }

        public virtual double get_MinorMajorRatio() {
            try {
                if (isObjectValid())
                {
                    com.renvonix.geometry.EllipticalArcUV ellipticalArc = getEllipticalArc();
                    if (ellipticalArc != null)
                    {
                        // For minor 1.5 and major 3 this gives 0.5. A major radius of 0 makes the
                        // double division give Infinity or NaN, not an exception.
                        return (ellipticalArc.getMinorRadius() / ellipticalArc.getMajorRadius());
                    }
                }
            }
            catch (Exception e) {
                Throwable t = ThrowableWrapper.wrapThrowable(e);
                ExceptionMap.getSingleton().handleException(t);
            }  
            return -1;
        }

        public virtual ValreVo.IADSketchPoint get_Start() {
            try {
                if (isObjectValid()) {
                    com.renvonix.geometry.EllipticalArcUV ellipticalArc = getEllipticalArc();
                    if (ellipticalArc != null){
                        com.renvonix.geometry.PointUV point = ellipticalArc.getStart();
                        // Start and End each return a new point wrapper on every call, tied to
                        // getOwner() so its validity follows the owning figure.
                        return new RenvonixOwnedSketchPoint(getOwner(), point);
                    }
                }
            }
            catch (Exception e) {
                Throwable t = ThrowableWrapper.wrapThrowable(e);
                ExceptionMap.getSingleton().handleException(t);
            }
            
            return null;
        }

        public virtual ValreVo.IADSketchPoint get_End() {
            try {
                if (isObjectValid()) {
                    com.renvonix.geometry.EllipticalArcUV ellipticalArc = getEllipticalArc();
                    if (ellipticalArc != null) {
                        com.renvonix.geometry.PointUV point = ellipticalArc.getEnd();
                        return new RenvonixOwnedSketchPoint(getOwner(),point);
                    }
                }
            }
            catch (Exception e) {
                Throwable t = ThrowableWrapper.wrapThrowable(e);
                ExceptionMap.getSingleton().handleException(t);
            }
            
            return null;
        }


        public override ValreVo.ADGeometryType get_FigureType()
        {
            // This is constant for this class and answered with no validity check.
            return ValreVo.ADGeometryType.igeometryEllipticalArc2d;
        }

        public virtual double get_MajorAxisAngle() {
            // This getter skips isObjectValid and reads the arc directly.
            com.renvonix.geometry.EllipticalArcUV ellipticalArc = null;
            try
            {
                ellipticalArc = getEllipticalArc();
                if (ellipticalArc != null) {
                    return ellipticalArc.getMajorAxisAngle().getRadians();
                }
                // A null arc becomes a NullPointerException, so it is reported through the handler
                // below instead of returning silently.
                throw new java.lang.NullPointerException();
            }
            catch (Exception e) {
                Throwable t = ThrowableWrapper.wrapThrowable(e);
                ExceptionMap.getSingleton().handleException(t);
            }
            // This is reached only when the handler returns; 0 is the fallback angle here.
            return 0;
        }

        private com.renvonix.geometry.EllipticalArcUV getEllipticalArc()
        {            
            // A sub-figure of another type throws InvalidCastException, which each getter catches.
            // A null sub-figure passes through as null for the callers' null checks.
            return (com.renvonix.geometry.EllipticalArcUV) getCompositeSubFigure();
        }
        /// <summary>
        /// Explicit interface members route COM property reads to the virtual get_ methods, so
        /// overriding those changes both paths.
        /// </summary>
        ValreVo.IADSketchPoint ValreVo.IADSketchEllipticArc.Center { get { return get_Center(); } }
        ValreVo.IADSketchPoint ValreVo.IADSketchEllipticArc.End { get { return get_End(); } }
        double ValreVo.IADSketchEllipticArc.MajorAxis { get { return get_MajorAxis(); } }
        double ValreVo.IADSketchEllipticArc.MajorAxisAngle { get { return get_MajorAxisAngle(); } }
        double ValreVo.IADSketchEllipticArc.MinorMajorRatio { get { return get_MinorMajorRatio(); } }
        ValreVo.IADSketchPoint ValreVo.IADSketchEllipticArc.Start { get { return get_Start(); } }
        ValreVo.ADGeometryType ValreVo.IADSketchFigure.FigureType { get { return get_FigureType(); } }
    }
}
