/*
 * Presents an offset-face feature of a part session to automation callers. The design state passed
 * in supplies the feature's operation, read as an IOffsetFaceOperation. From that operation the
 * class returns the faces among its targets, each wrapped through the session, and the offset
 * value as a wrapped parameter. Each getter first asks the session whether this feature is still
 * valid and returns null if not. Exceptions are wrapped and handed to the ExceptionMap singleton,
 * after which null is returned.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using IDesignState = com.renvonix.design.IDesignState;
using IOffsetFaceOperation = com.renvonix.design.IOffsetFaceOperation;
using ITopologyOperation = com.renvonix.design.ITopologyOperation;
using IDoubleParameter = com.renvonix.parametrics.IDoubleParameter;
using IFace = com.renvonix.topology.IFace;
using ForwardIterator = com.fenvovio.jgl.ForwardIterator;
using Sequence = com.fenvovio.jgl.Sequence;

namespace com.renvonix.automation
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class RenvonixOffsetFaceFeature : RenvonixPartFeature, ValreVo.IADOffsetFaceFeature, com.renvonix.utils.IAdapter, com.ms.vjsharp.com.ICOMAccessable
    {
        private RenvonixRoot root;
        /// <summary>
        /// Design state of this feature; it holds the operation and is also returned as the adapter
        /// source.
        /// </summary>
        private IDesignState state;
        private RenvonixPartSession session;
        [NonSerialized]
        private object _ncw_obj;

        public RenvonixOffsetFaceFeature(RenvonixRoot root, RenvonixPartSession session, IDesignState state) : base(root, session, state)
        {
            this.state = state;
            this.session = session;
            this.root = root;
        }

        public override ValreVo.ADPartFeatureType get_FeatureType()
        {
            return ValreVo.ADPartFeatureType.OFFSETFACE_FEATURE;
        }

        public virtual ValreVo.IObjectCollector get_OffsetFaces()
        {
            ValreVo.IObjectCollector result;
            if (isObjectValid())
            {
                Sequence targets = getOperation().getTargets();
                ObjectCollector all = new ObjectCollector();

                try
                {
                    ForwardIterator ti = targets.start();
                    while (ti.hasMoreElements())
                    {
                        object target = ti.get();
                        // Only targets that are faces are kept and other kinds are skipped, so the
                        // collector can be empty even when the operation has targets.
                        if (target is IFace)
                        {
                            // The session maps each topology face to its automation wrapper, which
                            // is cast to RenvonixFace.
                            RenvonixFace face = (RenvonixFace) (object) session.getAutomationWrapper((IFace) target);
                            all.Add(face);
                        }
                        ti.advance();
                    }
                    // Assigned only after the whole loop, so a failure part-way never hands back a
                    // partly filled collector.
                    result = all;
                }
                catch (Exception e)
                {
                    java.lang.Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);

                    ExceptionMap.getSingleton().handleException(ex);
                    // After handing the error to the exception map, the getter yields null if the
                    // handler returns.
                    result = null;
                }
            }
            else
            {
                result = null;
            }
            return result;
        }

        public virtual ValreVo.IADParameter get_OffsetParameter()
        {
            ValreVo.IADParameter result;
            if (isObjectValid())
            {
                try
                {
                    IDoubleParameter param = getOperation().getOffset();
                    // A missing offset parameter gives null rather than an error.
                    result = (param == null) ? null : (RenvonixParameter) (object) session.getAutomationWrapper(param);
                }
                catch (Exception e)
                {
                    java.lang.Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);

                    ExceptionMap.getSingleton().handleException(ex);
                    result = null;
                }
            }
            else
            {
                result = null;
            }
            return result;
        }

        /// <summary>
        /// The adapter source is the design state, not the operation it holds.
        /// </summary>
        public override object getSource()
        {
            return state;
        }

        public override string getText()
        {
            return null;
        }

        /// <summary>
        /// Returns null when the session reports this feature invalid; the public getters check
        /// validity before calling it.
        /// </summary>
        private IOffsetFaceOperation getOperation()
        {
            // state is holding the operation...
            if (isObjectValid())
            {
                return (IOffsetFaceOperation) (object) state.getOperation();
            }
            else
            {
                return null;
            }
        }

        private bool isObjectValid()
        {
            // Validity is decided by the session, with this wrapper as the object it checks.
            return session.isObjectValid(this);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override object getNETCallableWrapper()
        {
            // Created on first request and cached, so each caller gets the same wrapper.
            if (_ncw_obj == null)
            {
                _ncw_obj = new RenvonixOffsetFaceFeature_NCW(this);
            }
            return _ncw_obj;
        }
        ValreVo.IObjectCollector ValreVo.IADOffsetFaceFeature.OffsetFaces { get { return get_OffsetFaces(); } }
        ValreVo.IADParameter ValreVo.IADOffsetFaceFeature.OffsetParameter { get { return get_OffsetParameter(); } }
        ValreVo.ADPartFeatureType ValreVo.IADPartFeature.FeatureType { get { return get_FeatureType(); } }
    }
}
