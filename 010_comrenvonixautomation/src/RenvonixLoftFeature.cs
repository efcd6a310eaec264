/*
 * Presents a loft operation from the design state as a read-only COM feature. Each loft query goes
 * through getOperation, which takes the ILoftOperation from the stored state only while the
 * session still reports this wrapper as valid. Target lists and guide-curve lists come back as
 * ObjectCollector sets of session wrappers. Tangent queries first turn their argument into a
 * position in the target list with getStageIndex, then read the entry at that position from a
 * parallel sequence. Most getters catch failures, pass them to ExceptionMap and return a default
 * value if that call returns.
 */
using System;

namespace com.renvonix.automation
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using ValreVo;
    using com.renvonix.automation;
    using com.renvonix.design;
    using com.renvonix.design.sketchXYZ;
    using com.renvonix.topology;
    using com.renvonix.utils;
    using com.fenvovio.jgl;
    using com.ms.com;
    using com.ms.vjsharp.com;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using java.lang;
    using java.util;
    [ComVisible(true), JavaInterfaces("4;com/ms/com/IUnknown;ValreVo/IADLoftFeature;com/renvonix/utils/IAdapter;com/ms/vjsharp/com/ICOMAccessable;"), ClassInterface(ClassInterfaceType.None)]
    public class RenvonixLoftFeature : RenvonixPartFeature, IUnknown, IADLoftFeature, IAdapter, ICOMAccessable
    {
        private RenvonixRoot root;
        private RenvonixPartSession session;
        /// <summary>
        /// The design state behind the feature; getSource returns it, and getOperation casts its
        /// operation to ILoftOperation.
        /// </summary>
        private IDesignState state;
        /// <summary>
        /// Cache for the .NET callable wrapper, filled on the first getNETCallableWrapper call;
        /// NonSerialized keeps it out of serialized copies.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), NonSerialized, JavaFlags(0x8082)]
        private object _ncw_obj;

        /// <summary>
        /// The same three references go to the base feature and are also kept here for the
        /// loft-specific getters.
        /// </summary>
        public RenvonixLoftFeature(RenvonixRoot root, RenvonixPartSession session, IDesignState state) : base(root, session, state)
        {
            this.state = state;
            this.session = session;
            this.root = root;
        }

        /// <summary>
        /// Only operation code 1 counts as a cutout, and any other code yields false. There is no
        /// catch here, so a failure while reading the operation reaches the caller directly.
        /// </summary>
        public virtual bool get_IsCutout()
        {
            RenvonixLoftFeature feature = this;
            bool cutout;
            if (feature.getOperation().getOperator().operationCode == 1)
            {
                cutout = true;
            }
            else
            {
                cutout = false;
            }
            return cutout;
        }

        /// <summary>
        /// Wraps each loft target in its session automation wrapper and keeps the target order.
        /// Targets that are not sketches, faces or points are skipped, so the collector can hold
        /// fewer items than there are targets.
        /// </summary>
        public virtual IObjectCollector get_CrossSections()
        {
            Sequence targets;
            RenvonixLoftFeature feature = this;
            ObjectCollector collector = new ObjectCollector();
            try
            {
                targets = feature.getOperation().getTargets();
                Sequence tangencyControls = feature.getOperation().getTangencyControls();
                // Targets and tangency controls are read as parallel lists indexed by the same
                // stage index, so a size mismatch is refused before anything is collected.
                if (targets.size() != tangencyControls.size())
                {
                    throw ExceptionMap.getSingleton().getCustomException(-2147220692);
                }
                ForwardIterator iterator = targets.start();
                while (iterator.hasMoreElements())
                {
                    object item = iterator.get();
                    if (item is IDesignSketch)
                    {
                        RenvonixSketch sketchWrapper = (RenvonixSketch) this.session.getAutomationWrapper((IDesignSketch) item);
                        collector.Add(sketchWrapper);
                    }
                    else if (item is IFace)
                    {
                        RenvonixFace faceWrapper = (RenvonixFace) this.session.getAutomationWrapper((IFace) item);
                        collector.Add(faceWrapper);
                    }
                    else if (item is IDesignPoint)
                    {
                        ObnoFenPoint pointWrapper = (ObnoFenPoint) this.session.getAutomationWrapper((IDesignPoint) item);
                        collector.Add(pointWrapper);
                    }
                    iterator.advance();
                }
            }
            catch (global::System.Exception exception)
            {
                Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
            }
            return collector;
        }

        /// <summary>
        /// True as soon as the operation has at least one loftable guide curve; zero curves, or a
        /// handled failure, gives false.
        /// </summary>
        public virtual bool get_IsUsingGuideCurves()
        {
            RenvonixLoftFeature feature = this;
            try
            {
                return (feature.getOperation().getLoftableGuideCurves().size() > 0);
            }
            catch (global::System.Exception exception)
            {
                Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
            }
            return false;
        }

        /// <summary>
        /// Maps the operation's numeric guide type: 0 gives direction vector, 1 gives guide curve
        /// and 2 gives use-tree. Any other number, or a handled failure, falls through to
        /// adLGT_Unknown.
        /// </summary>
        public virtual ADLoftGuideType get_GuideCurveType()
        {
            RenvonixLoftFeature feature = this;
            try
            {
                switch (feature.getOperation().getGuideCurveType())
                {
                    case 0:
                        return ADLoftGuideType.adLGT_Direction_Vector;

                    case 1:
                        return ADLoftGuideType.adLGT_Guide_Curve;

                    case 2:
                        return ADLoftGuideType.adLGT_UseTree;
                }
            }
            catch (global::System.Exception exception)
            {
                Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
            }
            return ADLoftGuideType.adLGT_Unknown;
        }

        /// <summary>
        /// Collects wrappers for loftable guide curves that are planar or 3D sketches, in sequence
        /// order; other curve kinds are left out of the result.
        /// </summary>
        public virtual IObjectCollector get_GuideCurves()
        {
            RenvonixLoftFeature feature = this;
            ObjectCollector collector = new ObjectCollector();
            try
            {
                Sequence loftableGuideCurves = feature.getOperation().getLoftableGuideCurves();
                ForwardIterator iterator = loftableGuideCurves.start();
                while (iterator.hasMoreElements())
                {
                    object item = iterator.get();
                    if (item is IDesignSketch)
                    {
                        RenvonixSketch sketchWrapper = (RenvonixSketch) this.session.getAutomationWrapper((IDesignSketch) item);
                        collector.Add(sketchWrapper);
                    }
                    else if (item is IDesignSketchXYZ)
                    {
                        Renvonix3DSketch sketch3DWrapper = (Renvonix3DSketch) this.session.getAutomationWrapper((IDesignSketchXYZ) item);
                        collector.Add(sketch3DWrapper);
                    }
                    iterator.advance();
                }
            }
            catch (global::System.Exception exception)
            {
                Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
            }
            return collector;
        }

        /// <summary>
        /// Each of the flag getters from here on reads one boolean straight from the operation and
        /// returns false when that read fails and ExceptionMap does not throw.
        /// </summary>
        public virtual bool get_IsMinimizeTwist()
        {
            RenvonixLoftFeature feature = this;
            try
            {
                return feature.getOperation().minimizeTwist();
            }
            catch (global::System.Exception exception)
            {
                Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
            }
            return false;
        }

        public virtual bool get_IsMinimizeCurvature()
        {
            RenvonixLoftFeature feature = this;
            try
            {
                return feature.getOperation().isMinimizeCurvature();
            }
            catch (global::System.Exception exception)
            {
                Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
            }
            return false;
        }

        public virtual bool get_IsSimplifySurface()
        {
            RenvonixLoftFeature feature = this;
            try
            {
                return feature.getOperation().useSimplified();
            }
            catch (global::System.Exception exception)
            {
                Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
            }
            return false;
        }

        /// <summary>
        /// Connect-ends is reported from the operation's closedBody flag.
        /// </summary>
        public virtual bool get_IsConnectEnds()
        {
            RenvonixLoftFeature feature = this;
            try
            {
                return feature.getOperation().closedBody();
            }
            catch (global::System.Exception exception)
            {
                Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
            }
            return false;
        }

        /// <summary>
        /// Finds the stage of crossSection, then reads the tangency control at that position, and
        /// any non-zero control counts as specified. For example, a cross section whose source is
        /// the second target gives stage 1, and a control value of 2 there returns true.
        /// </summary>
        public virtual bool IsTangentSpecified(object crossSection)
        {
            RenvonixLoftFeature feature = this;
            try
            {
                int stageIndex = feature.getStageIndex(crossSection);
                Sequence tangencyControls = feature.getOperation().getTangencyControls();
                // The control must be a boxed Java Integer; if the sequence holds anything else,
                // the cast fails and the catch below handles the failure.
                int tangencyControl = ((Integer) tangencyControls.at(stageIndex)).intValue();
                int isSpecified = (tangencyControl == 0) ? 0 : 1;
                return (isSpecified != 0);
            }
            catch (global::System.Exception exception)
            {
                Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
            }
            return false;
        }

        /// <summary>
        /// Reads the take-off value at the cross section's stage, using the index found in the
        /// target list. Returns 0.0 when the lookup fails and the handler returns.
        /// </summary>
        public virtual double GetTangentMagnitude(object crossSection)
        {
            RenvonixLoftFeature feature = this;
            try
            {
                int stageIndex = feature.getStageIndex(crossSection);
                Sequence takeOffValues = feature.getOperation().getTakeOffValues();
                return ((java.lang.Double) takeOffValues.at(stageIndex)).doubleValue();
            }
            catch (global::System.Exception exception)
            {
                Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
            }
            return 0.0;
        }

        /// <summary>
        /// Same lookup as GetTangentMagnitude, but it reads the take-off angle list.
        /// </summary>
        public virtual double GetTangentAngle(object crossSection)
        {
            RenvonixLoftFeature feature = this;
            try
            {
                int stageIndex = feature.getStageIndex(crossSection);
                Sequence takeOffAngles = feature.getOperation().getTakeOffAngles();
                return ((java.lang.Double) takeOffAngles.at(stageIndex)).doubleValue();
            }
            catch (global::System.Exception exception)
            {
                Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
            }
            return 0.0;
        }

        public override ADPartFeatureType get_FeatureType()
        {
            return ADPartFeatureType.adPFT_Loft;
        }

        /// <summary>
        /// The adapter source is the design state, not the operation, so code that unwraps this
        /// feature gets the state object.
        /// </summary>
        public override object getSource()
        {
            return this.state;
        }

        public override string getText()
        {
            return null;
        }

        /// <summary>
        /// Returns null when the session no longer treats this wrapper as valid. Callers then fail
        /// on their first member call and route that failure through their catch blocks, except
        /// get_IsCutout, which has none.
        /// </summary>
        private ILoftOperation getOperation()
        {
            ILoftOperation operation;
            if (session.isObjectValid(this))
            {
                operation = (ILoftOperation) this.state.getOperation();
            }
            else
            {
                operation = null;
            }
            return operation;
        }

        /// <param name="crossSection">
        /// A IDesignSketch/Face or a valid integer
        /// </param>
        private int getStageIndex(object crossSection)
        {
            RenvonixLoftFeature feature = this;
            Sequence targets;
            object source;
            // Null is refused at once. An adapter is resolved through its source to its position
            // in the targets, and a source not among the targets raises a custom exception. A
            // short or int is used directly as the stage index, with no range check here; callers
            // pass it straight to the sequence's at. Any other argument type raises a different
            // custom exception.
            if (crossSection == null)
            {
                throw new NullPointerException();
            }
            if (crossSection is IAdapter)
            {
                targets = feature.getOperation().getTargets();
                source = ((IAdapter) crossSection).getSource();
                if (targets.contains(source))
                {
                    return targets.indexOf(source);
                }
                throw ExceptionMap.getSingleton().getCustomException(-2147220702);
            }
            if (crossSection is short)
            {
                return (short) crossSection;
            }
            if (crossSection is int)
            {
                return (int) crossSection;
            }
            throw ExceptionMap.getSingleton().getCustomException(-2147220987);
        }

        /// <summary>
        /// Creates the wrapper once and returns the same instance on later calls.
        /// </summary>
        [JavaFlags(0x8001), EditorBrowsable(EditorBrowsableState.Never)]
        public override object getNETCallableWrapper()
        {
            if (this._ncw_obj == null)
            {
                this._ncw_obj = new RenvonixLoftFeature_NCW(this);
            }
            return this._ncw_obj;
        }
        /// <summary>
        /// COM property reads on IADLoftFeature and IADPartFeature are forwarded to the get_
        /// methods above.
        /// </summary>
        ValreVo.IObjectCollector ValreVo.IADLoftFeature.CrossSections { get { return get_CrossSections(); } }
        ValreVo.ADLoftGuideType ValreVo.IADLoftFeature.GuideCurveType { get { return get_GuideCurveType(); } }
        ValreVo.IObjectCollector ValreVo.IADLoftFeature.GuideCurves { get { return get_GuideCurves(); } }
        bool ValreVo.IADLoftFeature.IsConnectEnds { get { return get_IsConnectEnds(); } }
        bool ValreVo.IADLoftFeature.IsCutout { get { return get_IsCutout(); } }
        bool ValreVo.IADLoftFeature.IsMinimizeCurvature { get { return get_IsMinimizeCurvature(); } }
        bool ValreVo.IADLoftFeature.IsMinimizeTwist { get { return get_IsMinimizeTwist(); } }
        bool ValreVo.IADLoftFeature.IsSimplifySurface { get { return get_IsSimplifySurface(); } }
        bool ValreVo.IADLoftFeature.IsUsingGuideCurves { get { return get_IsUsingGuideCurves(); } }
        ValreVo.ADPartFeatureType ValreVo.IADPartFeature.FeatureType { get { return get_FeatureType(); } }
    }
}
