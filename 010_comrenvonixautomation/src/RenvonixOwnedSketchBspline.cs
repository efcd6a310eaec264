/*
 * Exposes a B-spline curve owned by a sketch figure to automation callers. Every read goes through
 * getBspline, which casts the composite sub-figure to a BSplineCurveUV when the base class reports
 * the object valid and otherwise yields null. GetDefinition reports the order, counts and flags,
 * and also stores the rational flag in a field. GetBsplineData later uses that field, so weights
 * come back only after GetDefinition has seen a rational curve. Exceptions are wrapped and handed
 * to the ExceptionMap singleton, and each getter then falls back to -1, false or null.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace com.renvonix.automation
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class RenvonixOwnedSketchBspline : RenvonixOwnedSketchFigure, ValreVo.IADSketchBspline, com.ms.vjsharp.com.ICOMAccessable
    {
        /// <summary>
        /// Set only by GetDefinition; it stays false until that method has run on a rational curve.
        /// </summary>
        private bool isRational = false;
        [NonSerialized]
        private object _ncw_obj;

        //
        // The caller uses this method to create a copy of the figures. 
        //
        public RenvonixOwnedSketchBspline(RenvonixSketchFigure owner,
                com.renvonix.geometry.FigureUV figureBspline) : base(owner, figureBspline)
        {
        }

        public virtual void GetDefinition(ref int order,
                ref int numControlPoints,
                ref int numNots,
                ref bool isRational,
                ref bool isClosed,
                ref bool isPeriodic)
        {
            try
            {
                if (isObjectValid())
                {
                    com.renvonix.geometry.BSplineCurveUV bSpline = null;
                    bSpline = getBspline();

                    // Order is degree plus one, so a curve of degree 3 reports order 4.
                    order = bSpline.getDegree() + 1;
                    // The control-point array length is halved, so a flat array of 8 values
                    // reports 4 control points.
                    numControlPoints = bSpline.getControlPoints().Length / 2;
                    numNots = bSpline.getKnotVectorSize();
                    isRational = bSpline.getRational();
                    isClosed = bSpline.isClosed();
                    isPeriodic = bSpline.getPeriodic();
                    // The parameter shadows this field, so this. is needed to store the flag that
                    // GetBsplineData checks before returning weights.
                    this.isRational = isRational;
                }
            }
            catch (Exception e)
            {
                java.lang.Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);

                ExceptionMap.getSingleton().handleException(ex);
            }
        }//GetDefinition

        public virtual int get_ControlPointCount()
        {
            try
            {
                // Reports the length of the flat control-point array as it is; an invalid object
                // falls through to -1.
                if (isObjectValid())
                    return getBspline().getControlPoints().Length;
            }
            catch (Exception e)
            {
                java.lang.Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);

                ExceptionMap.getSingleton().handleException(ex);
            }
            return -1;
        }

        public virtual int get_KnotCount()
        {
            try
            {
                // There is no validity check here: for an invalid object getBspline yields null,
                // the call throws, and the catch block routes that error to the exception map
                // before -1 is returned.
                return getBspline().getKnotVectorSize();
            }
            catch (Exception e)
            {
                java.lang.Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);

                ExceptionMap.getSingleton().handleException(ex);
            }
            return -1;
        }

        public virtual int get_Order()
        {
            try
            {
                // Returns the degree value stored in the spline directly.
                return getBspline().getDegree();
            }
            catch (Exception e)
            {
                java.lang.Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);

                ExceptionMap.getSingleton().handleException(ex);
            }
            return -1;
        }

        public virtual bool get_IsRational()
        {
            try
            {
                // Like the other flag getters, this relies on the catch block when getBspline
                // yields null, and returns false if the handler returns.
                return getBspline().getRational();
            }
            catch (Exception e)
            {
                java.lang.Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);

                ExceptionMap.getSingleton().handleException(ex);
            }
            return false;
        }

        public virtual bool get_IsPeriodic()
        {
            try
            {
                return getBspline().getPeriodic();
            }
            catch (Exception e)
            {
                java.lang.Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);

                ExceptionMap.getSingleton().handleException(ex);
            }
            return false;
        }

        public virtual bool get_IsClosed()
        {
            try
            {
                return getBspline().isClosed();
            }
            catch (Exception e)
            {
                java.lang.Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);

                ExceptionMap.getSingleton().handleException(ex);
            }
            return false;
        }

        /// <summary>
        /// Hands back the spline's control points, knots and, for a rational curve, its weights
        /// through the ref arrays. A null caller array, or a null array from the spline, leaves
        /// that output untouched.
        /// </summary>
        public virtual void GetBsplineData(ref System.Array pCtlPoints,
                ref System.Array pKnotVector,
                ref System.Array pWeights)
        {
            // Compared against the isRational field, so weights are considered only after
            // GetDefinition has stored true.
            bool rationalIsTrue = true;
            try
            {
                com.renvonix.geometry.BSplineCurveUV bSpline = null;
                bSpline = getBspline();

                double[] ctlPoints = bSpline.getControlPoints();
                double[] knotVector = bSpline.getKnotVector();
                double[] weights = bSpline.getWeights();

                int size = 0;

                // IMPORTANT!!
                // Each array the caller sends down must have the same size as the array
                // we return. So, we check that the caller's array upper bound is size-1,
                // and if so then populate otherwise an error is thrown.
                if ((pCtlPoints != null) && (ctlPoints != null))
                {
                    size = ctlPoints.Length;
                    // The caller's array must have the same length: with 10 control-point values
                    // its upper bound must be 9, otherwise a custom exception is raised and routed
                    // through the catch block. On a match the ref parameter is reassigned to the
                    // array obtained from the spline rather than filled element by element.
                    if ((size - 1) == pCtlPoints.GetUpperBound(0))
                        pCtlPoints = ctlPoints;
                    else
                        throw ExceptionMap.getSingleton().getCustomException(-2147220913);
                }

                if ((pKnotVector != null) && (knotVector != null))
                {
                    size = knotVector.Length;
                    // The knot vector follows the same length rule, with its own error code.
                    if ((size - 1) == pKnotVector.GetUpperBound(0))
                        pKnotVector = knotVector;
                    else
                        throw ExceptionMap.getSingleton().getCustomException(-2147220912);
                }

                // Weights need all three conditions: the stored rational flag, a caller array and
                // weights from the spline.
                if ((isRational == rationalIsTrue) && (pWeights != null) && (weights != null))
                {
                    size = weights.Length;
                    if ((size - 1) == pWeights.GetUpperBound(0))
                        pWeights = weights;
                    else
                        throw ExceptionMap.getSingleton().getCustomException(-2147220910);
                }
            }
            catch (Exception e)
            {
                java.lang.Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);

                ExceptionMap.getSingleton().handleException(ex);
            }
        }

        public virtual ValreVo.IAD2DPoint get_StartPoint()
        {
            try
            {
                if (isObjectValid())
                {
                    com.renvonix.geometry.PointUV stPoint = getBspline().getStart();
                    // A new Renvonix2DPoint is built on each call; the end-point getter does the
                    // same.
                    return new Renvonix2DPoint(stPoint);
                }
            }
            catch (Exception e)
            {
                java.lang.Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);

                ExceptionMap.getSingleton().handleException(ex);
            }
            return null;
        }//get_StartPoint

        public virtual ValreVo.IAD2DPoint get_EndPoint()
        {
            try
            {
                if (isObjectValid())
                {
                    com.renvonix.geometry.PointUV edPoint = getBspline().getEnd();
                    return new Renvonix2DPoint(edPoint);
                }
            }
            catch (Exception e)
            {
                java.lang.Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);

                ExceptionMap.getSingleton().handleException(ex);
            }
            return null;
        }//get_EndPoint
        public override ValreVo.ADGeometryType get_FigureType()
        {
            return ValreVo.ADGeometryType.adGeomBSpline;
        }

        private com.renvonix.geometry.BSplineCurveUV getBspline()
        {
            com.renvonix.geometry.BSplineCurveUV bSpline = null;
            if (isObjectValid())
            {
                // The composite sub-figure has to be a B-spline; the cast throws if it is not.
                bSpline = (com.renvonix.geometry.BSplineCurveUV) (object) getCompositeSubFigure();
            }
            return bSpline;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override object getNETCallableWrapper()
        {
            if (_ncw_obj == null)
            {
                // Created on first request and cached for later calls.
                _ncw_obj = new RenvonixOwnedSketchBspline_NCW(this);
            }
            return _ncw_obj;
        }//getNETCallableWrapper
        ValreVo.IAD2DPoint ValreVo.IADSketchBspline.EndPoint { get { return get_EndPoint(); } }
        ValreVo.IAD2DPoint ValreVo.IADSketchBspline.StartPoint { get { return get_StartPoint(); } }
        ValreVo.ADGeometryType ValreVo.IADSketchFigure.FigureType { get { return get_FigureType(); } }
        /// <summary>
        /// The out parameters are zeroed first so they can be passed by ref to GetDefinition; they
        /// keep these defaults if the object is invalid.
        /// </summary>
        void ValreVo.IADSketchBspline.GetDefinition(out int pOrder, out int pNumCtlPoints, out int pNumKnots, out bool pIsRational, out bool pIsClosed, out bool pIsPeriodic) { pOrder = default; pNumCtlPoints = default; pNumKnots = default; pIsRational = default; pIsClosed = default; pIsPeriodic = default; GetDefinition(ref pOrder, ref pNumCtlPoints, ref pNumKnots, ref pIsRational, ref pIsClosed, ref pIsPeriodic); }
    }
}
