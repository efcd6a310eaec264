/*
 * Exposes a circle owned by a sketch figure to automation callers, reading its radius and centre
 * from the composite sub-figure cast to a CircleUV. Both getters check validity first. They return
 * -1 or null when that check fails, or when an exception has been handed to the ExceptionMap
 * singleton and the handler returns.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace com.renvonix.automation
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class RenvonixOwnedSketchCircle : RenvonixOwnedSketchFigure, ValreVo.IADSketchCircle, com.ms.vjsharp.com.ICOMAccessable
    {
        [NonSerialized]
        private object _ncw_obj;

        //
        // The caller uses this method to create a copy of the figures. 
        //
        public RenvonixOwnedSketchCircle(RenvonixSketchFigure owner,
                com.renvonix.geometry.FigureUV figureCircle) : base(owner, figureCircle)
        {
        }

        public virtual double get_Radius()
        {
            try
            {
                if (isObjectValid())
                {
                    com.renvonix.geometry.CircleUV circle = getCircle();
                    return circle.getRadius();
                }
            }
            catch (Exception e)
            {
                java.lang.Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);

                ExceptionMap.getSingleton().handleException(ex);
            }
            // -1 means no radius was read: either the object was invalid or the exception handler
            // returned.
            return -1;
        }//get_Radius

        public virtual ValreVo.IADSketchPoint get_Center()
        {
            try
            {
                if (isObjectValid())
                {
                    com.renvonix.geometry.PointUV point = getCircle().getCentroid();
                    // A new owned sketch point is built on every call, tied to the same owner as
                    // this circle.
                    return new RenvonixOwnedSketchPoint(getOwner(), point);
                }
            }
            catch (Exception e)
            {
                java.lang.Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);

                ExceptionMap.getSingleton().handleException(ex);
            }
            return null;
        }//get_Center

        public override ValreVo.ADGeometryType get_FigureType()
        {
            return ValreVo.ADGeometryType.adGeomCircle;
        }

        private com.renvonix.geometry.CircleUV getCircle()
        {
            // No validity check is made here; callers check first, and the cast throws if the
            // sub-figure is not a circle.
            return (com.renvonix.geometry.CircleUV) (object) getCompositeSubFigure();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override object getNETCallableWrapper()
        {
            if (_ncw_obj == null)
            {
                // Created on first request and cached, so repeated calls share one wrapper.
                _ncw_obj = new RenvonixOwnedSketchCircle_NCW(this);
            }
            return _ncw_obj;
        }//getNETCallableWrapper
        ValreVo.IADSketchPoint ValreVo.IADSketchCircle.Center { get { return get_Center(); } }
        double ValreVo.IADSketchCircle.Radius { get { return get_Radius(); } }
        ValreVo.ADGeometryType ValreVo.IADSketchFigure.FigureType { get { return get_FigureType(); } }
    }
}
