/*
 * Exposes one circular-arc piece of a composite sketch figure to COM clients as an
 * IADSketchCircularArc. Each getter first calls the inherited isObjectValid, which defers to the
 * owning figure. It then casts the stored sub-figure to CircularArcUV and reads one value from it.
 * Points come back as new RenvonixOwnedSketchPoint objects tied to the same owner, so their
 * validity, sketch and root follow that owner. Any exception is wrapped as a Throwable and passed
 * to the ExceptionMap singleton. If that call returns, the getter falls through to a sentinel of
 * -1 or null.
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

namespace com.renvonix.automation {

    [ClassInterface(ClassInterfaceType.None)]
    [ComVisibleAttribute(true)]
    public class RenvonixOwnedSketchCircularArc 
            : RenvonixOwnedSketchFigure, ValreVo.IADSketchCircularArc
    {
        /// <summary>
        /// The base class keeps the owner and the arc, and this constructor adds nothing. The
        /// FigureUV is only checked to be a CircularArcUV when a getter casts it.
        /// </summary>
        public RenvonixOwnedSketchCircularArc(RenvonixSketchFigure owner
            ,com.renvonix.geometry.FigureUV figureCircularArc)
                : base(owner,figureCircularArc)
        {
        }


        //
        // RenvonixSketchCircularArc specific methods
        //
        public virtual double get_Radius() {
            // An invalid owner skips the try body, so -1 is returned without any handler call. The
            // same -1 also follows a handled failure.
            try {
                if (isObjectValid()) {               
                    com.renvonix.geometry.CircularArcUV arc = getCircularArc();
                    return arc.getRadius();
                }              
            }
            catch (Exception e) {
                Throwable t = ThrowableWrapper.wrapThrowable(e);
                ExceptionMap.getSingleton().handleException(t);
            }  
            return -1;
        }

        public virtual ValreVo.IADSketchPoint get_Center() {
            try {
                if (isObjectValid()) {          
                    com.renvonix.geometry.CircularArcUV arc = getCircularArc();
                    com.renvonix.geometry.PointUV point = arc.getCentroid();
                    // Each call builds a new point wrapper, so two reads of Center give distinct
                    // wrapper objects.
                    return new RenvonixOwnedSketchPoint(getOwner(), point);
                }              
            }
            catch (Exception e) {
                Throwable t = ThrowableWrapper.wrapThrowable(e);
                ExceptionMap.getSingleton().handleException(t);
            }        
            return null;
        }

        public virtual ValreVo.IADSketchPoint get_Start() {
            try {
                if (isObjectValid()) {
                    com.renvonix.geometry.CircularArcUV arc = getCircularArc();
                    com.renvonix.geometry.PointUV point = arc.getStart();
                    return new RenvonixOwnedSketchPoint(getOwner(),point);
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
                    com.renvonix.geometry.CircularArcUV arc = getCircularArc();
                    com.renvonix.geometry.PointUV point = arc.getEnd();
                    return new RenvonixOwnedSketchPoint(getOwner(), point);
                }              
            }
            catch (Exception e) {
                Throwable t = ThrowableWrapper.wrapThrowable(e);
                ExceptionMap.getSingleton().handleException(t);
            }        
            return null;
        }


        public virtual double get_IncludedAngle() { 
            try {
                if (isObjectValid()) {               
                    com.renvonix.geometry.CircularArcUV arc = getCircularArc();
                    // The angle is given in radians, so a half circle reads about 3.14159; -1
                    // below is the fallback.
                    return arc.getIncludedAngle().getRadians();                
                }              
            }
            catch (Exception e) {
                Throwable t = ThrowableWrapper.wrapThrowable(e);
                ExceptionMap.getSingleton().handleException(t);
            }
            
            return -1;
        }


        /// <summary>
        /// The value is fixed for this class and has no validity check, so it answers even when the
        /// owner is invalid.
        /// </summary>
        public override ValreVo.ADGeometryType get_FigureType()
        {
            ValreVo.ADGeometryType result 
                = ValreVo.ADGeometryType.igeometryCircularArc2d;

            return result;
        }

        private com.renvonix.geometry.CircularArcUV getCircularArc()
        {
            // A null sub-figure casts to null and then fails at the getter's first member call. A
            // sub-figure of another type throws InvalidCastException here. Both cases land in the
            // calling getter's catch.
            com.renvonix.geometry.CircularArcUV arc 
                = (com.renvonix.geometry.CircularArcUV) getCompositeSubFigure();

            return arc;
        }
        /// <summary>
        /// These explicit members map the COM properties to the get_ methods, so the virtual
        /// methods above carry all behaviour.
        /// </summary>
        ValreVo.IADSketchPoint ValreVo.IADSketchCircularArc.Center { get { return get_Center(); } }
        ValreVo.IADSketchPoint ValreVo.IADSketchCircularArc.End { get { return get_End(); } }
        double ValreVo.IADSketchCircularArc.IncludedAngle { get { return get_IncludedAngle(); } }
        double ValreVo.IADSketchCircularArc.Radius { get { return get_Radius(); } }
        ValreVo.IADSketchPoint ValreVo.IADSketchCircularArc.Start { get { return get_Start(); } }
        ValreVo.ADGeometryType ValreVo.IADSketchFigure.FigureType { get { return get_FigureType(); } }
    }
}
