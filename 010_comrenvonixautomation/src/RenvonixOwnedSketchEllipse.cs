/*
 * Presents an ellipse sub-figure of a composite sketch figure through the IADSketchEllipse COM
 * interface. Getters cast the shared sub-figure to EllipseUV via getEllipse and read the center,
 * radii or axis angle. Any exception is wrapped and handed to the ExceptionMap singleton. Only
 * get_Center checks the owner with isObjectValid; the axis getters read the ellipse directly.
 * Fallbacks are null for the center, -1 for lengths and ratios, and 0 for the angle.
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
    public class RenvonixOwnedSketchEllipse 
            : RenvonixOwnedSketchFigure, ValreVo.IADSketchEllipse
    {
        public RenvonixOwnedSketchEllipse(RenvonixSketchFigure owner
            ,com.renvonix.geometry.FigureUV figureEllipse)
                : base(owner,figureEllipse)
        {
        }


        //
        // RenvonixSketchEllipse specific methods
        //
        public virtual ValreVo.IADSketchPoint get_Center()
        {          
            // An invalid owner or a null ellipse both skip to the null return without calling the
            // handler.
            try {
                if (isObjectValid()) {
                    com.renvonix.geometry.EllipseUV ellipse = null;
                    ellipse = getEllipse();
                    if (ellipse != null) {
                        com.renvonix.geometry.PointUV point = ellipse.getCenter();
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


        public virtual double get_MajorAxis() {            
            try {
                com.renvonix.geometry.EllipseUV ellipse = null;
                ellipse = getEllipse();
                if (ellipse != null) {
                    // Reports the major radius exactly as EllipseUV gives it; -1 below covers a
                    // null ellipse or a handled failure.
                    return ellipse.getMajorRadius();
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
                com.renvonix.geometry.EllipseUV ellipse = null;
                ellipse = getEllipse();
                if (ellipse != null) {
                    // This is the ratio of minor to major radius: minor 2 and major 4 give 0.5. In
                    // double arithmetic a zero major radius yields Infinity, or NaN if both radii
                    // are zero, rather than an exception.
                    return ellipse.getMinorRadius()/ellipse.getMajorRadius();
                }
            }
            catch (Exception e) {
                Throwable t = ThrowableWrapper.wrapThrowable(e);
                ExceptionMap.getSingleton().handleException(t);
            }   
            return -1;
        }

        public override ValreVo.ADGeometryType get_FigureType()
        {
            return ValreVo.ADGeometryType.igeometryEllipse2d;
        }

        public virtual double get_MajorAxisAngle() {
            com.renvonix.geometry.EllipseUV ellipse = null;
            try {
                ellipse = getEllipse();
                if (ellipse != null) {
                    return ellipse.getMajorAxisAngle().getRadians();
                }     
                // Throwing here sends a null ellipse through the same catch and handler as any
                // other failure, instead of returning quietly.
                throw new java.lang.NullPointerException();
            }
            catch (Exception e) {
                Throwable t = ThrowableWrapper.wrapThrowable(e);
                ExceptionMap.getSingleton().handleException(t);
            }  
            // The fallback is 0, not -1, and is reached only if the handler returns.
            return 0;
        }        
        

        private com.renvonix.geometry.EllipseUV getEllipse()
        {            
            // A cast failure throws InvalidCastException, which each caller catches. A null
            // sub-figure comes back as null, which the callers test for.
            return (com.renvonix.geometry.EllipseUV) getCompositeSubFigure();
        }
        ValreVo.IADSketchPoint ValreVo.IADSketchEllipse.Center { get { return get_Center(); } }
        double ValreVo.IADSketchEllipse.MajorAxis { get { return get_MajorAxis(); } }
        double ValreVo.IADSketchEllipse.MajorAxisAngle { get { return get_MajorAxisAngle(); } }
        double ValreVo.IADSketchEllipse.MinorMajorRatio { get { return get_MinorMajorRatio(); } }
        ValreVo.ADGeometryType ValreVo.IADSketchFigure.FigureType { get { return get_FigureType(); } }
    }
}
