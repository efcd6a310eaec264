/*
 * Wraps one sketch dimension for COM automation, reporting its kind, the parameter that drives it,
 * and the sketch it belongs to. The kind comes from the class of the underlying dimension and, for
 * circular ones, from its diametric option. The parameter is wrapped through the part session. The
 * sketch link is set at construction and can be replaced later through setSketch. Members that
 * read the model ask the part session whether this wrapper is still valid.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using com.ms.com.JCW;
using com.ms.com;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.com;
using com.renvonix.utils;
using com.renvonix.net;
using java.util;
using com.renvonix.geometry;
using com.fenvovio.jgl;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.parametrics;
using com.renvonix.engineering;
using com.renvonix.engineering.app;
using com.renvonix.design;

namespace com.renvonix.automation {
    [ClassInterface(ClassInterfaceType.None)]
    [JavaInterfaces("4;com/ms/com/IUnknown;ValreVo/IADDimension;com/renvonix/utils/IAdapter;com/ms/vjsharp/com/"
        + "ICOMAccessable;")]
    [ComVisible(true)]
    public class RenvonixDimension : IUnknown, ValreVo.IADDimension, IAdapter, ICOMAccessable
    {
        public virtual ValreVo.ADObjectType get_Type()
        {
            return ValreVo.ADObjectType.adObjectDimension;
        }

        public virtual ValreVo.ADDimensionType get_DimensionType()
        {
            // Linear dimensions map to adLinear. Circular ones map by diametric option: 3 to
            // diameter, 2 to radius, 1 to major radius and 0 to minor radius. Any other option, or
            // any other dimension class, throws the custom exception directly, because nothing in
            // this method catches it.
            ValreVo.ADDimensionType retVal = default(ValreVo.ADDimensionType);
            if (dimension.getDimension() is LinearDimensionUV) retVal = ValreVo.ADDimensionType.adLinear;
             else if (dimension.getDimension() is CircularDimensionUV) {
                if (((CircularDimensionUV)dimension.getDimension()).getDiametricOption() == 3
                    ) retVal = ValreVo.ADDimensionType.adDiameter;
                 else if (((CircularDimensionUV)dimension.getDimension()).getDiametricOption() ==
                     2) retVal = ValreVo.ADDimensionType.adRadius;
                 else if (((CircularDimensionUV)dimension.getDimension()).getDiametricOption() ==
                     1) retVal = ValreVo.ADDimensionType.adMajorRadius;
                 else if (((CircularDimensionUV)dimension.getDimension()).getDiametricOption()
                     == 0) retVal = ValreVo.ADDimensionType.adMinorRadius;
                 else throw ExceptionMap.getSingleton().getCustomException(-2147220737);
            } else throw ExceptionMap.getSingleton().getCustomException(-2147220737);
            return retVal;
        }

        public virtual ValreVo.IADRoot get_Root()
        {
            return root;
        }

        public virtual ValreVo.IADPartSession get_Session()
        {
            return (session.isSessionValid()) ? session : default(ValreVo.IADPartSession);
        }

        public virtual ValreVo.IADParameter get_Parameter()
        {
            ValreVo.IADParameter parameter = default(ValreVo.IADParameter);
            try {
                if (isObjectValid()) {
                    // A dimension with no driving parameter, or an invalid wrapper, yields null.
                    // Otherwise the session's wrapper for the parameter is cast to
                    // RenvonixParameter.
                    IParameter iparam = dimension.getParameter();
                    if (iparam != default(IParameter)) parameter = (RenvonixParameter)session.getAutomationWrapper(iparam
                        );
                }
            } catch (System.Exception t) {
                java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(t);
                ExceptionMap.getSingleton().handleException(throwable);
            }
            return parameter;
        }

        public virtual ValreVo.IADSketch get_Sketch()
        {
            // The stored sketch is returned only while the part session still treats this
            // dimension as valid.
            return (isObjectValid()) ? sketch : default(ValreVo.IADSketch);
        }

        public virtual Object getSource()
        {
            // Hands out the underlying block dimension to code working through IAdapter; getText
            // below has no text and returns null.
            return dimension;
        }

        public virtual String getText()
        {
            return default(String);
        }

        [JavaFlags(4)]
        public virtual void setSketch(RenvonixSketch sketch)
        {
            // Replaces the sketch given to the constructor, so later Sketch reads return the new
            // one.
            this.sketch = sketch;
        }

        [JavaFlags(0)]
        public virtual bool isObjectValid()
        {
            // Validity is decided by the part session for this wrapper.
            return session.isObjectValid(this);
        }

        #region MemberwiseClone - VJ# generated code

        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual Object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        #endregion

        #region ToString - VJ# generated code

        [JavaFlags(4227073)]
        public override String ToString()
        {
            return ObjectImpl.jloToString(this);
        }

        #endregion

        public RenvonixDimension(RenvonixRoot root, RenvonixPartSession session, RenvonixSketch sketch, IBlockDimension dimension
            ) : base()
        {
            this.root = root;
            this.session = session;
            this.sketch = sketch;
            this.dimension = dimension;
        }

        [JavaFlags(32769)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual Object getNETCallableWrapper()
        {
            // Created on first request and cached, so every call returns the same .NET callable
            // wrapper.
            if (_ncw_obj == null) _ncw_obj = new RenvonixDimension_NCW(this);
            return _ncw_obj;
        }

        private RenvonixPartSession session;
        private RenvonixRoot root;
        private RenvonixSketch sketch;
        [NonSerialized]
        [JavaFlags(32898)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private Object _ncw_obj;
        private IBlockDimension dimension;
        /// <summary>
        /// Explicit interface properties forward to the get_ methods.
        /// </summary>
        ValreVo.ADDimensionType ValreVo.IADDimension.DimensionType { get { return get_DimensionType(); } }
        ValreVo.IADParameter ValreVo.IADDimension.Parameter { get { return get_Parameter(); } }
        ValreVo.IADRoot ValreVo.IADDimension.Root { get { return get_Root(); } }
        ValreVo.IADPartSession ValreVo.IADDimension.Session { get { return get_Session(); } }
        ValreVo.ADObjectType ValreVo.IADDimension.Type { get { return get_Type(); } }
    }
}
