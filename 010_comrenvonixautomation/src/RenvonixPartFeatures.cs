/*
 * Exposes a part's features as a COM-visible IADPartFeatures collection and creates new modelling
 * features on the part's design session. Lookups read the IDesignState objects in the features
 * Sequence and return each state's wrapper from session.getAutomationWrapper. Feature builders
 * turn wrappers into topology objects, open a change bracket and a parameter transaction, fill
 * parameters from variants with processVariant, build an operation from the operation factory and
 * commit it with newCurrentState. Errors go through throwErrorOfOperation and ExceptionMap, and
 * finally blocks stop the change and cancel any still-open transaction. Extrusion, revolve, sweep
 * and hole entries funnel into private execute helpers, differing mainly in BooleanOperator or
 * hole type.
 */
namespace com.renvonix.automation {
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Windows.Forms;
    using com.renvonix.design;
    using com.renvonix.design.ops;
    using com.renvonix.design.server;
    using com.renvonix.engineering;
    using com.renvonix.executive;
    using com.renvonix.executive.locale;
    using com.renvonix.geometry;
    using com.renvonix.net;
    using com.renvonix.parametrics;
    using com.renvonix.topology;
    using com.renvonix.utils;
    using com.ms.com;
    using com.ms.com.JCW;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using com.fenvovio.jgl;
    using com.fenvovio.jgl.adapters;
    using java.io;
    using java.lang;
    using java.util;
    using Array = com.fenvovio.jgl.Array;
    using Byte = java.lang.Byte;
    using Double = java.lang.Double;
    using Float = java.lang.Float;
    using Integer = java.lang.Integer;
    using Math = java.lang.Math;
    using Object = System.Object;
    using RuntimeException = java.lang.RuntimeException;
    using Short = java.lang.Short;
    using String = System.String;
    using System.ComponentModel;
    using System.Windows.Forms;
    
    
    /// <summary>
    /// COM-visible collection of one part's features. ClassInterfaceType.None means no class
    /// interface is generated from its public members, so COM clients reach it only through the
    /// IADPartFeatures interface it implements.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(true)]
    [JavaInterfaces("1;ValreVo/IADPartFeatures;")]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class RenvonixPartFeatures : ValreVo.IADPartFeatures {
        #region field: root
        private RenvonixRoot root;

        #endregion

        #region field: session
        /// <summary>
        /// Part session that supplies validity checks, the automation wrapper for each state, the
        /// engineering session that owns the design, and the startChanging/stopChanging bracket
        /// around each feature build. The nested parsers also reach their measurement factories
        /// through this field.
        /// </summary>
        private RenvonixPartSession session;

        #endregion

        #region field: features
        /// <summary>
        /// Sequence of IDesignState objects that this collection presents. It is supplied by the
        /// constructor and only read in this class, and the positions used by Item are indexes into
        /// it. get_Count reports 0 when it is null, while GetEnumerator, Item and getAutoEnum call
        /// into it directly and expect it to be set.
        /// </summary>
        private Sequence features = null;

        #endregion

        #region field: distanceParser
        /// <summary>
        /// Parser for distance values. When a string variant is bound to a non-angle parameter,
        /// processVariant takes this parser's factory format and its delimiters.
        /// </summary>
        private MeasurementParser distanceParser;

        #endregion

        #region field: angleParser
        /// <summary>
        /// Parser for angle values. processVariant uses it instead of distanceParser whenever the
        /// target parameter is an IAngleParameter.
        /// </summary>
        private MeasurementParser angleParser;

        #endregion

        #region method:
        /// <summary>
        /// The parsers are created before session is assigned. That order works because their
        /// getFactory reads owner.session only when processVariant asks for a factory, and that
        /// cannot happen during construction.
        /// </summary>
        [JavaFlags(0)]
        public RenvonixPartFeatures(RenvonixRoot root, RenvonixPartSession session, Sequence features) {
            this.distanceParser = new DistanceParser(this);
            this.angleParser = new AngleParser(this);
            this.root = root;
            this.session = session;
            this.features = features;
        }

        #endregion

        #region method: get_NewEnum
        /// <summary>
        /// Builds a new EnumVariant snapshot of feature wrappers with getAutoEnum and returns it to
        /// COM callers as IUnknown through __IUnknown_Helper.AttemptQI. Each call produces a fresh
        /// snapshot, so an enumerator already handed out does not see features added afterwards.
        /// </summary>
        public virtual com.ms.com.IUnknown get_NewEnum() {
            RenvonixPartFeatures renvonixPartFeatureS = this;
            return com.ms.com.JCW.__IUnknown_Helper.AttemptQI(renvonixPartFeatureS.getAutoEnum());
        }

        #endregion

        #region method: GetEnumerator
        /// <summary>
        /// .NET enumeration over a snapshot: the wrappers are copied into an ArrayList sized to the
        /// current count before the enumerator is returned, so later changes to features do not
        /// affect it. Each wrapper is cast to RenvonixPartFeature. Unlike getAutoEnum, nothing here
        /// is caught, so a failing cast or wrapper lookup reaches the caller unchanged.
        /// </summary>
        public virtual global::System.Collections.IEnumerator GetEnumerator() {
            global::System.Collections.ArrayList arrayList = new global::System.Collections.ArrayList(this.features.size());
            Enumeration enumeration = this.features.elements();
            while (enumeration.hasMoreElements()) {
                IDesignState iDesignState = (IDesignState)enumeration.nextElement();
                arrayList.Add((RenvonixPartFeature)this.session.getAutomationWrapper(iDesignState));
            }
            global::System.Collections.IEnumerator enumerator = arrayList.GetEnumerator();
            return enumerator;
        }

        #endregion

        #region method: Item
        /// <summary>
        /// Returns one feature either by zero-based position, given as Int16 or Int32, or by exact
        /// name, given as a String. When the session is not valid it returns null without looking
        /// at vIndex. Any other type, including Double or Int64, raises the mapped exception from
        /// the default branch, which is thrown outside any try.
        /// </summary>
        public virtual ValreVo.IADPartFeature Item(object vIndex) {
            int index = -1;
            if (this.session.isSessionValid()) {
                // vIndex must be non-null, because GetType is called on it directly.
                global::System.Type type = vIndex.GetType();
                switch (global::System.Type.GetTypeCode(type)) {
                    case TypeCode.Int16:
                    case TypeCode.Int32: {
                        // Int16 and Int32 share one case, so the type code is tested again to
                        // unbox with the exact type. Unboxing a boxed short straight to int would
                        // throw InvalidCastException.
                        if (global::System.Type.GetTypeCode(type).Equals(TypeCode.Int16)) {
                            index = (short) vIndex;
                        }
                        if (global::System.Type.GetTypeCode(type).Equals(TypeCode.Int32)) {
                            index = (int) vIndex;
                        }
                        // Range check against the current size: with three features, indexes 0, 1
                        // and 2 pass, while -1 or 3 raise the mapped exception before any lookup.
                        if (index < 0 || index >= this.features.size()) {
                            throw ExceptionMap.getSingleton().getCustomException(-2147220986);
                        }
                        try {
                            IDesignState iDesignState = (IDesignState)this.features.at(index);
                            return (RenvonixPartFeature)this.session.getAutomationWrapper(iDesignState);
                        }
                        catch (global::System.Exception throwable) {
                            // A failure in at or getAutomationWrapper is wrapped as a Java
                            // Throwable and handed to ExceptionMap. If handleException returns
                            // instead of throwing, the break leaves the switch and the method
                            // returns null.
                            java.lang.Throwable throwable2 = ThrowableWrapper.wrapThrowable(throwable);
                            ExceptionMap.getSingleton().handleException(throwable2);
                            break;
                        }
                    }
                    case TypeCode.String: {
                        // Name lookup walks the features in order and stops at the first state
                        // whose getName compares equal under StringImpl.compareTo. The comparison
                        // is exact, including case. When two features share a name, only the
                        // earlier one can be reached by name.
                        String name = __n214b0f1c28eed475ce67c68b.genCastToString(vIndex);
                        try {
                            Enumeration enumeration = this.features.elements();
                            while (enumeration.hasMoreElements()) {
                                IDesignState iDesignState2 = (IDesignState)enumeration.nextElement();
                                int comparison = StringImpl.compareTo(name, iDesignState2.getName());
                                if (comparison == 0) {
                                    return (RenvonixPartFeature)this.session.getAutomationWrapper(iDesignState2);
                                }
                            }
                        }
                        catch (global::System.Exception throwable3) {
                            java.lang.Throwable throwable4;
                            java.lang.Throwable throwable5 = (throwable4 = ThrowableWrapper.wrapThrowable(throwable3));
                            ExceptionMap.getSingleton().handleException(throwable4);
                        }
                        // Reached when no name matched, or when an error was handed to
                        // ExceptionMap without being rethrown. An unknown name therefore yields
                        // null rather than an exception.
                        break;
                    }
                    default: {
                        throw ExceptionMap.getSingleton().getCustomException(-2147220987);
                    }
                }
            }
            return null;
        }

        #endregion

        #region method: get_Count
        /// <summary>
        /// A null features sequence reports 0 here instead of throwing.
        /// </summary>
        public virtual int get_Count() {
            return this.features != null ? this.features.size() : 0;
        }

        #endregion

        #region method: get_Enum
        /// <summary>
        /// Returns the same snapshot as get_NewEnum, but as the typed DIEnum without the IUnknown
        /// conversion. It is null when getAutoEnum caught an error.
        /// </summary>
        public virtual ValreVo.DIEnum get_Enum() {
            RenvonixPartFeatures renvonixPartFeatureS = this;
            return renvonixPartFeatureS.getAutoEnum();
        }

        #endregion

        #region method: get_Session
        /// <summary>
        /// Returns the owning part session, which is itself the IADPartSession implementation.
        /// </summary>
        public virtual ValreVo.IADPartSession get_Session() {
            return this.session;
        }

        #endregion

        #region method: get_CurrentFeature
        public virtual ValreVo.IADPartFeature get_CurrentFeature() {
            try {
                // Both the full ordered state list and the design's current state are read up
                // front. The list is needed only when the session does not support the current
                // state.
                Sequence sequence = ((IDesignSession)this.session.getEngineeringSession()).getAllStates();
                IDesignState iDesignState = ((IDesignSession)this.session.getEngineeringSession()).getWorkspace().getOwnedDesign().getCurrentState();
                // A current state that the session supports is wrapped and returned at once.
                if (this.session.isStateSupported(iDesignState)) {
                    return (RenvonixPartFeature)this.session.getAutomationWrapper(iDesignState);
                }
                // Otherwise the list is scanned from the newest state backwards. The scan stops at
                // the first state that is non-null, not suppressed, and whose operation is a
                // topology operation other than a sketch definition. Example: states [base,
                // extrude, sketch] start at index 2, skip the sketch, and stop at index 1. If
                // nothing qualifies, iDesignState is left holding the state at index 0. An empty
                // list leaves it as the current state.
                int lastIndex = sequence.size() - 1;
                for (int i = lastIndex; i >= 0; i += -1) {
                    iDesignState = (IDesignState)sequence.at(i);
                    if (iDesignState != null && !iDesignState.isSuppressed() && iDesignState.getOperation() is ITopologyOperation && !(iDesignState.getOperation() is IDefineSketchOperation)) {
                        break;
                    }
                }
                // A null is returned only when the last examined slot held null; otherwise
                // whichever state the scan left is wrapped.
                RenvonixPartFeature renvonixPartFeature2 = iDesignState == null ? null : (RenvonixPartFeature)this.session.getAutomationWrapper(iDesignState);
                return renvonixPartFeature2;
            }
            catch (global::System.Exception throwable) {
                java.lang.Throwable throwable2 = ThrowableWrapper.wrapThrowable(throwable);
                ExceptionMap.getSingleton().handleException(throwable2);
            }
            return null;
        }

        #endregion

        #region method: set_CurrentFeature
        /// <summary>
        /// Moves the design's current state to the state behind the given wrapper. The argument
        /// must be a RenvonixPartFeature. Any other implementation, or null, fails in the cast or
        /// in getState, and the error is routed to ExceptionMap like any other.
        /// </summary>
        public virtual void set_CurrentFeature(ValreVo.IADPartFeature featureState) {
            try {
                IDesignState iDesignState = ((RenvonixPartFeature)featureState).getState();
                // The engineering session is cast to IDesignSession, and setCurrentState is called
                // through its IDesignSessionReplicated view.
                IDesignSessionReplicated iDesignSessionReplicated = (IDesignSession)this.session.getEngineeringSession();
                iDesignSessionReplicated.setCurrentState(iDesignState);
            }
            catch (global::System.Exception throwable) {
                java.lang.Throwable throwable2;
                java.lang.Throwable throwable3 = (throwable2 = ThrowableWrapper.wrapThrowable(throwable));
                ExceptionMap.getSingleton().handleException(throwable2);
            }
        }

        #endregion

        #region method: get_CurrentState
        /// <summary>
        /// CurrentState and CurrentFeature share one implementation in both directions, so they
        /// always report and set the same state.
        /// </summary>
        public virtual ValreVo.IADPartFeature get_CurrentState() {
            return this.get_CurrentFeature();
        }

        #endregion

        #region method: set_CurrentState
        public virtual void set_CurrentState(ValreVo.IADPartFeature featureState) {
            this.set_CurrentFeature(featureState);
        }

        #endregion

        #region method: AddExtrudedBoss
        /// <summary>
        /// Union variant of the extrusion builder. It differs from AddExtrudedCutout only in
        /// BooleanOperator.UNION_OPERATOR, which also means executeExtrusion rejects AD_THROUGH_ALL
        /// for it.
        /// </summary>
        public virtual ValreVo.IADExtrusionFeature AddExtrudedBoss(ValreVo.IADSketch sketch, object depth, ValreVo.ADPartFeatureEndCondition endCondition, ValreVo.IADOccurrence toGeometryOcc, object toGeometryObject, double toGeometryOffset, ValreVo.ADDirectionType direction, ValreVo.IADOccurrence pDirectionOcc, object pDirectionObject, bool isDirecionReversed, object draftAngle, bool IsOutwardDraft, String name, String depthParameterName, String angleParameterName) {
            RenvonixPartFeatures renvonixPartFeatureS = this;
            BooleanOperator booleanOperator = BooleanOperator.UNION_OPERATOR;
            // A null or empty name is replaced with the design's next indexed state name, built
            // from the localized DLG_ExtrudeSketchPage_502 text. The test does not trim, so a name
            // made only of spaces is used as given.
            if (name == null || StringImpl.equals(name, "")) {
                IDesignSession designSession = (IDesignSession)this.session.getEngineeringSession();
                name = designSession.getWorkspace().getOwnedDesign().getIndexedNewStateName(LString.getLocalizedString("DLG_ExtrudeSketchPage_502"));
            }
            return renvonixPartFeatureS.executeExtrusion(sketch, depth, endCondition, toGeometryOcc, toGeometryObject, toGeometryOffset, direction, pDirectionOcc, pDirectionObject, isDirecionReversed, draftAngle, IsOutwardDraft, name, depthParameterName, angleParameterName, booleanOperator);
        }

        #endregion

        #region method: AddExtrudedCutout
        /// <summary>
        /// Subtraction variant. It is the only extrusion entry for which executeExtrusion accepts
        /// AD_THROUGH_ALL, since that end condition is allowed only together with
        /// SUBTRACTION_OPERATOR.
        /// </summary>
        public virtual ValreVo.IADExtrusionFeature AddExtrudedCutout(ValreVo.IADSketch sketch, object depth, ValreVo.ADPartFeatureEndCondition endCondition, ValreVo.IADOccurrence toGeometryOcc, object toGeometryObject, double toGeometryOffset, ValreVo.ADDirectionType direction, ValreVo.IADOccurrence pDirectionOcc, object pDirectionObject, bool isDirecionReversed, object draftAngle, bool IsOutwardDraft, String name, String depthParameterName, String angleParameterName) {
            RenvonixPartFeatures renvonixPartFeatureS = this;
            BooleanOperator booleanOperator = BooleanOperator.SUBTRACTION_OPERATOR;
            if (name == null || StringImpl.equals(name, "")) {
                IDesignSession designSession = (IDesignSession)this.session.getEngineeringSession();
                name = designSession.getWorkspace().getOwnedDesign().getIndexedNewStateName(LString.getLocalizedString("DLG_ExtrudeSketchPage_502"));
            }
            return renvonixPartFeatureS.executeExtrusion(sketch, depth, endCondition, toGeometryOcc, toGeometryObject, toGeometryOffset, direction, pDirectionOcc, pDirectionObject, isDirecionReversed, draftAngle, IsOutwardDraft, name, depthParameterName, angleParameterName, booleanOperator);
        }

        #endregion

        #region method: AddRevolvedBoss
        /// <summary>
        /// Revolve with UNION_OPERATOR. Naming follows the same null-or-empty rule as the
        /// extrusions, with the localized DLG_RevolveSketchPage_672 text as base.
        /// </summary>
        public virtual ValreVo.IADRevolutionFeature AddRevolvedBoss(ValreVo.IADSketch sketch, ValreVo.IADOccurrence axisOcc, object axisObject, object revolveAngle, String name) {
            RenvonixPartFeatures renvonixPartFeatureS = this;
            BooleanOperator booleanOperator = BooleanOperator.UNION_OPERATOR;
            if (name == null || StringImpl.equals(name, "")) {
                IDesignSession designSession = (IDesignSession)this.session.getEngineeringSession();
                name = designSession.getWorkspace().getOwnedDesign().getIndexedNewStateName(LString.getLocalizedString("DLG_RevolveSketchPage_672"));
            }
            return renvonixPartFeatureS.executeRevolveFeature(sketch, axisOcc, axisObject, revolveAngle, name, booleanOperator);
        }

        #endregion

        #region method: AddRevolvedCutout
        /// <summary>
        /// Same as AddRevolvedBoss except for SUBTRACTION_OPERATOR, which executeRevolveFeature
        /// passes straight to the operation factory.
        /// </summary>
        public virtual ValreVo.IADRevolutionFeature AddRevolvedCutout(ValreVo.IADSketch sketch, ValreVo.IADOccurrence axisOcc, object axisObject, object revolveAngle, String name) {
            RenvonixPartFeatures renvonixPartFeatureS = this;
            BooleanOperator booleanOperator = BooleanOperator.SUBTRACTION_OPERATOR;
            if (name == null || StringImpl.equals(name, "")) {
                IDesignSession designSession = (IDesignSession)this.session.getEngineeringSession();
                name = designSession.getWorkspace().getOwnedDesign().getIndexedNewStateName(LString.getLocalizedString("DLG_RevolveSketchPage_672"));
            }
            return renvonixPartFeatureS.executeRevolveFeature(sketch, axisOcc, axisObject, revolveAngle, name, booleanOperator);
        }

        #endregion

        #region method: AddSweptBoss
        /// <summary>
        /// Sweep with UNION_OPERATOR. executeSweep validates the profile sketch and the path
        /// collector. The default name comes from the localized DLG_SweepSketchPage_701 text.
        /// </summary>
        public virtual ValreVo.IADSweepFeature AddSweptBoss(ValreVo.IADSketch profileSketch, ValreVo.IObjectCollector pathSketch, bool isRigid, ValreVo.ADPartFeatureEndCondition endCondition, ValreVo.IADOccurrence toGeometryOcc, object toGeometryObject, double toGeometryOffset, object draftAngle, bool isOutwardDraft, String name) {
            RenvonixPartFeatures renvonixPartFeatureS = this;
            BooleanOperator booleanOperator = BooleanOperator.UNION_OPERATOR;
            if (name == null || StringImpl.equals(name, "")) {
                IDesignSession designSession = (IDesignSession)this.session.getEngineeringSession();
                name = designSession.getWorkspace().getOwnedDesign().getIndexedNewStateName(LString.getLocalizedString("DLG_SweepSketchPage_701"));
            }
            return renvonixPartFeatureS.executeSweep(profileSketch, pathSketch, isRigid, endCondition, toGeometryOcc, toGeometryObject, toGeometryOffset, draftAngle, isOutwardDraft, name, booleanOperator);
        }

        #endregion

        #region method: AddSweptCutout
        /// <summary>
        /// Same as AddSweptBoss except for SUBTRACTION_OPERATOR. End-condition remapping and
        /// validation are shared in executeSweep.
        /// </summary>
        public virtual ValreVo.IADSweepFeature AddSweptCutout(ValreVo.IADSketch profileSketch, ValreVo.IObjectCollector pathSketch, bool isRigid, ValreVo.ADPartFeatureEndCondition endCondition, ValreVo.IADOccurrence toGeometryOcc, object toGeometryObject, double toGeometryOffset, object draftAngle, bool isOutwardDraft, String name) {
            RenvonixPartFeatures renvonixPartFeatureS = this;
            BooleanOperator booleanOperator = BooleanOperator.SUBTRACTION_OPERATOR;
            if (name == null || StringImpl.equals(name, "")) {
                IDesignSession designSession = (IDesignSession)this.session.getEngineeringSession();
                name = designSession.getWorkspace().getOwnedDesign().getIndexedNewStateName(LString.getLocalizedString("DLG_SweepSketchPage_701"));
            }
            return renvonixPartFeatureS.executeSweep(profileSketch, pathSketch, isRigid, endCondition, toGeometryOcc, toGeometryObject, toGeometryOffset, draftAngle, isOutwardDraft, name, booleanOperator);
        }

        #endregion

        #region method: AddEdgeChamferFeature
        /// <summary>
        /// Builds a chamfer over edges and faces. Only AD_DISTANCE_DISTANCE, AD_DISTANCE_ANGLE and
        /// AD_EQUAL_DISTANCE are handled; another type, or a null collection, skips all work and
        /// returns null with no exception. The first distance is always required. The second is
        /// read only for AD_DISTANCE_DISTANCE and the angle only for AD_DISTANCE_ANGLE, so
        /// AD_EQUAL_DISTANCE reaches the single-distance factory overload.
        /// </summary>
        public virtual ValreVo.IADChamferFeature AddEdgeChamferFeature(ValreVo.IObjectCollector colEdgesAndFaces, ValreVo.ADEdgeChamferType chamferType, object chamferDistance1, object chamferDistance2, object chamferAngle, bool tangentPropagate, String dist1ParameterName, String dist2ParameterName, String chamferAngleParameterName, String name) {
            RenvonixPartFeatures renvonixPartFeatureS = this;
            IDesignSession designSession = null;
            Object changeToken = null;
            IParameterTransaction parameterTransaction = null;
            Sequence sequence = new Array();
            designSession = (IDesignSession)this.session.getEngineeringSession();
            // Here the name is trimmed before the emptiness test, so a name of only spaces also
            // gets a generated one. The base text is the localized DLG_SweepSketchPage_701 string.
            if (name == null || StringImpl.equals(StringImpl.trim(name), "")) {
                name = designSession.getWorkspace().getOwnedDesign().getIndexedNewStateName(LString.getLocalizedString("DLG_SweepSketchPage_701"));
            }
            if (colEdgesAndFaces != null) {
                if (chamferType.Equals(ValreVo.ADEdgeChamferType.AD_DISTANCE_DISTANCE) || chamferType.Equals(ValreVo.ADEdgeChamferType.AD_DISTANCE_ANGLE) || chamferType.Equals(ValreVo.ADEdgeChamferType.AD_EQUAL_DISTANCE)) {
                    ValreVo.DIEnum itemEnum = null;
                    itemEnum = colEdgesAndFaces.Enum;
                    // Each item must pass isObjectValid and be an edge or a face. An invalid item
                    // and a valid item of another type raise the same mapped exception. This loop
                    // sits outside the try, so that exception reaches the caller directly, before
                    // any change bracket or transaction exists.
                    while (itemEnum.HasMoreElements()) {
                        Object item = itemEnum.NextElement();
                        if (renvonixPartFeatureS.isObjectValid(item)) {
                            if (item is RenvonixEdge) {
                                sequence.add(((RenvonixEdge)item).getEdge());
                                continue;
                            }
                            if (item is RenvonixFace) {
                                sequence.add(((RenvonixFace)item).getFace());
                                continue;
                            }
                            throw ExceptionMap.getSingleton().getCustomException(-2147220702);
                        }
                        throw ExceptionMap.getSingleton().getCustomException(-2147220702);
                    }
                    try {
                        // When the collection yielded no items, the body is skipped. startChanging
                        // is never called, the finally passes a null token to stopChanging, and
                        // the method returns null.
                        if (sequence.size() > 0) {
                            IDoubleParameter distance1Parameter = null;
                            IDoubleParameter distance2Parameter = null;
                            IAngleParameter angleParameter = null;
                            ITopologyOperation iTopologyOperation = null;
                            // The token from startChanging is the one handed back to stopChanging
                            // in the finally. The parameter transaction is opened after it, so
                            // every parameter created below belongs to that transaction.
                            changeToken = this.session.startChanging();
                            parameterTransaction = designSession.openParameterTransaction();
                            if (isVariantValid(chamferDistance1)) {
                                distance1Parameter = designSession.newDoubleParameter(null, new Double(0));
                                renvonixPartFeatureS.processVariant(chamferDistance1, distance1Parameter, designSession, false);
                                // Magnitudes at or below 1e-06 count as zero: 0.0000005 is
                                // rejected with the mapped exception, while 0.00001 is accepted.
                                // Negative values with a larger magnitude pass this check.
                                if (Math.abs(distance1Parameter.getDoubleValue()) <= 1e-06) {
                                    throw ExceptionMap.getSingleton().getCustomException(-2147220972);
                                }
                                if (dist1ParameterName != null && StringImpl.length(dist1ParameterName) > 0) {
                                    designSession.setParameterName(distance1Parameter, dist1ParameterName);
                                }
                            }
                            else {
                                throw ExceptionMap.getSingleton().getCustomException(-2147220987);
                            }
                            // For AD_DISTANCE_DISTANCE, the second distance follows the same rules
                            // as the first: a supported type, a non-zero magnitude, and an
                            // optional parameter name.
                            if (ValreVo.ADEdgeChamferType.AD_DISTANCE_DISTANCE.Equals(chamferType)) {
                                if (isVariantValid(chamferDistance2)) {
                                    distance2Parameter = designSession.newDoubleParameter(null, new Double(0));
                                    renvonixPartFeatureS.processVariant(chamferDistance2, distance2Parameter, designSession, false);
                                    if (Math.abs(distance2Parameter.getDoubleValue()) <= 1e-06) {
                                        throw ExceptionMap.getSingleton().getCustomException(-2147220972);
                                    }
                                    if (dist2ParameterName != null && StringImpl.length(dist2ParameterName) > 0) {
                                        designSession.setParameterName(distance2Parameter, dist2ParameterName);
                                    }
                                }
                                else {
                                    throw ExceptionMap.getSingleton().getCustomException(-2147220987);
                                }
                            }
                            else {
                                if (ValreVo.ADEdgeChamferType.AD_DISTANCE_ANGLE.Equals(chamferType)) {
                                    // For AD_DISTANCE_ANGLE, the angle needs a supported type and
                                    // must not convert to zero radians. Either failure raises the
                                    // same mapped exception. The angle is not range-checked beyond
                                    // that.
                                    if (isVariantValid(chamferAngle) && checkForValidAngleFromVariant(chamferAngle)) {
                                        angleParameter = designSession.newAngleParameter(null, AngleUV.ZERO);
                                        renvonixPartFeatureS.processVariant(chamferAngle, angleParameter, designSession, false);
                                        if (chamferAngleParameterName != null && StringImpl.length(chamferAngleParameterName) > 0) {
                                            designSession.setParameterName(angleParameter, chamferAngleParameterName);
                                        }
                                    }
                                    else {
                                        throw ExceptionMap.getSingleton().getCustomException(-2147220939);
                                    }
                                }
                            }
                            // distance1Parameter is always set by this point, because a missing
                            // first distance already threw. The overload is then chosen by which
                            // optional parameter was filled: two distances, distance and angle, or
                            // distance alone.
                            if (distance1Parameter != null) {
                                IDesignOperationFactory designOperationFactory = designSession.getOperationFactory();
                                if (distance2Parameter != null) {
                                    iTopologyOperation = designOperationFactory.newChamferDDOperation(sequence, distance1Parameter, distance2Parameter, tangentPropagate);
                                }
                                else {
                                    if (angleParameter != null) {
                                        iTopologyOperation = designOperationFactory.newChamferDDOperation(sequence, distance1Parameter, angleParameter, tangentPropagate);
                                    }
                                    else {
                                        iTopologyOperation = designOperationFactory.newChamferDDOperation(sequence, distance1Parameter, tangentPropagate);
                                    }
                                }
                                // newCurrentState is given the open transaction along with the
                                // operation. The local is cleared straight after, so the finally
                                // block will not cancel the transaction once the state exists.
                                designSession.newCurrentState(parameterTransaction, iTopologyOperation, name);
                                parameterTransaction = null;
                                // The state is created first and checked afterwards.
                                // throwErrorOfOperation throws from inside the try, so the error
                                // reaches ExceptionMap; nothing here removes the state that was
                                // just made current.
                                if (iTopologyOperation.getState().hasErrors()) {
                                    renvonixPartFeatureS.throwErrorOfOperation(iTopologyOperation);
                                }
                                ValreVo.IADChamferFeature iADChamferFeature = iTopologyOperation == null ? null : (RenvonixChamferFeature)this.session.getAutomationWrapper(iTopologyOperation.getState());
                                return iADChamferFeature;
                            }
                        }
                    }
                    catch (global::System.Exception throwable) {
                        // The caught exception is wrapped as a Java Throwable and passed to
                        // ExceptionMap.handleException. If that returns, execution continues past
                        // the finally to the null return.
                        java.lang.Throwable throwable2;
                        java.lang.Throwable throwable3 = (throwable2 = ThrowableWrapper.wrapThrowable(throwable));
                        ExceptionMap.getSingleton().handleException(throwable2);
                    }
                    finally {
                        // stopChanging runs on every path that entered the try. Then a transaction
                        // that is still held and still open is cancelled through the session. On
                        // success the local was already cleared, so nothing is cancelled.
                        this.session.stopChanging(changeToken);
                        if (parameterTransaction != null) {
                            if (parameterTransaction.isOpen()) {
                                designSession.cancelParameterTransaction();
                            }
                            parameterTransaction = null;
                        }
                    }
                }
            }
            return null;
        }

        #endregion

        #region method: AddVertexChamferFeature
        /// <summary>
        /// Builds a chamfer at vertices from three distances, all required and all non-zero. Unlike
        /// the edge chamfer, vertex collection happens inside the try after startChanging. A bad or
        /// missing vertex collection therefore goes through ExceptionMap and the finally cleanup,
        /// rather than straight to the caller.
        /// </summary>
        public virtual ValreVo.IADVertexChamferFeature AddVertexChamferFeature(ValreVo.IObjectCollector colVertices, object distance1, object distance2, object distance3, String paramName_distance1, String paramName_distance2, String paramName_distance3, String name) {
            RenvonixPartFeatures renvonixPartFeatureS = this;
            IDesignSession designSession = null;
            IParameterTransaction parameterTransaction = null;
            Object changeToken = null;
            Sequence vertices = new Array();
            IDoubleParameter distance1Parameter = null;
            IDoubleParameter distance2Parameter = null;
            IDoubleParameter distance3Parameter = null;
            // The product build number is read once and passed unchanged to
            // newChamferVertexOperation, together with the vertices and distances.
            int buildNumber = new ProductVersion().getBuildNumber();
            designSession = (IDesignSession)this.session.getEngineeringSession();
            // Any name shorter than one character, meaning null or empty, gets a generated name
            // from the localized DLG_ChamferVertexPage_346 text. A blank name made of spaces is
            // kept.
            if (name == null || StringImpl.length(name) < 1) {
                name = designSession.getWorkspace().getOwnedDesign().getIndexedNewStateName(LString.getLocalizedString("DLG_ChamferVertexPage_346"));
            }
            try {
                changeToken = this.session.startChanging();
                parameterTransaction = designSession.openParameterTransaction();
                if (colVertices != null) {
                    ValreVo.DIEnum itemEnum = null;
                    itemEnum = colVertices.Enum;
                    while (itemEnum.HasMoreElements()) {
                        Object item = itemEnum.NextElement();
                        // Only valid RenvonixVertex items are accepted, and getSource supplies the
                        // vertex object that goes into the operation. A null collector raises the
                        // same mapped exception as a bad item.
                        if (renvonixPartFeatureS.isObjectValid(item) && item is RenvonixVertex) {
                            vertices.add(((RenvonixVertex)item).getSource());
                            continue;
                        }
                        throw ExceptionMap.getSingleton().getCustomException(-2147220702);
                    }
                }
                else {
                    throw ExceptionMap.getSingleton().getCustomException(-2147220702);
                }
                // All three variants are checked for a supported type before any parameter is
                // created. A missing third distance therefore fails without creating the first
                // two.
                if (isVariantValid(distance1) && isVariantValid(distance2) && isVariantValid(distance3)) {
                    distance1Parameter = designSession.newDoubleParameter(null, new Double(0));
                    renvonixPartFeatureS.processVariant(distance1, distance1Parameter, designSession, false);
                    if (Math.abs(distance1Parameter.getDoubleValue()) <= 1e-06) {
                        throw ExceptionMap.getSingleton().getCustomException(-2147220944);
                    }
                    // The first parameter name is trimmed before its length test, so a blank name
                    // is ignored. The second and third names are tested without trimming.
                    if (paramName_distance1 != null && StringImpl.length(StringImpl.trim(paramName_distance1)) > 0) {
                        designSession.setParameterName(distance1Parameter, paramName_distance1);
                    }
                    distance2Parameter = designSession.newDoubleParameter(null, new Double(0));
                    renvonixPartFeatureS.processVariant(distance2, distance2Parameter, designSession, false);
                    if (Math.abs(distance2Parameter.getDoubleValue()) <= 1e-06) {
                        throw ExceptionMap.getSingleton().getCustomException(-2147220944);
                    }
                    if (paramName_distance2 != null && StringImpl.length(paramName_distance2) > 0) {
                        designSession.setParameterName(distance2Parameter, paramName_distance2);
                    }
                    distance3Parameter = designSession.newDoubleParameter(null, new Double(0));
                    renvonixPartFeatureS.processVariant(distance3, distance3Parameter, designSession, false);
                    if (Math.abs(distance3Parameter.getDoubleValue()) <= 1e-06) {
                        throw ExceptionMap.getSingleton().getCustomException(-2147220944);
                    }
                    if (paramName_distance3 != null && StringImpl.length(paramName_distance3) > 0) {
                        designSession.setParameterName(distance3Parameter, paramName_distance3);
                    }
                }
                else {
                    throw ExceptionMap.getSingleton().getCustomException(-2147220720);
                }
                IDesignOperationFactory designOperationFactory = designSession.getOperationFactory();
                // newChamferVertexOperation takes the vertex sequence, the three distance
                // parameters in order, and the build number.
                ITopologyOperation iTopologyOperation = designOperationFactory.newChamferVertexOperation(vertices, distance1Parameter, distance2Parameter, distance3Parameter, buildNumber);
                designSession.newCurrentState(parameterTransaction, iTopologyOperation, name);
                parameterTransaction = null;
                if (iTopologyOperation.getState().hasErrors()) {
                    renvonixPartFeatureS.throwErrorOfOperation(iTopologyOperation);
                }
                ValreVo.IADVertexChamferFeature iADVertexChamferFeature = iTopologyOperation == null ? null : (RenvonixChamferFeature)this.session.getAutomationWrapper(iTopologyOperation.getState());
                return iADVertexChamferFeature;
            }
            catch (global::System.Exception throwable) {
                java.lang.Throwable throwable2;
                java.lang.Throwable throwable3 = (throwable2 = ThrowableWrapper.wrapThrowable(throwable));
                ExceptionMap.getSingleton().handleException(throwable2);
            }
            finally {
                this.session.stopChanging(changeToken);
                if (parameterTransaction != null) {
                    if (parameterTransaction.isOpen()) {
                        designSession.cancelParameterTransaction();
                    }
                    parameterTransaction = null;
                }
            }
            return null;
        }

        #endregion

        #region method: AddConstantRadiusFilletFeature
        /// <summary>
        /// Builds a fillet with one radius over edges and faces. A null collection is accepted: it
        /// leaves the sequence empty, and the empty sequence is passed to newFilletOperation
        /// unchanged.
        /// </summary>
        public virtual ValreVo.IADFilletFeature AddConstantRadiusFilletFeature(ValreVo.IObjectCollector colEdgesandfaces, object vConstRadius, bool bTangentPropagate, String strConstRadParametername, String name) {
            RenvonixPartFeatures renvonixPartFeatureS = this;
            Object changeToken = null;
            IParameterTransaction parameterTransaction = null;
            IDesignSession designSession = (IDesignSession)this.session.getEngineeringSession();
            // A null or empty name gets a generated name from the localized
            // DLG_SweepSketchPage_701 text, without trimming.
            if (name == null || StringImpl.equals(name, "")) {
                name = designSession.getWorkspace().getOwnedDesign().getIndexedNewStateName(LString.getLocalizedString("DLG_SweepSketchPage_701"));
            }
            // Item checks run inside the try but before startChanging. A rejected item therefore
            // reaches ExceptionMap, and the finally calls stopChanging with a null token.
            try {
                IDoubleParameter doubleParameter = null;
                Sequence sequence = new Array();
                if (colEdgesandfaces != null) {
                    ValreVo.DIEnum itemEnum = null;
                    itemEnum = colEdgesandfaces.Enum;
                    while (itemEnum.HasMoreElements()) {
                        Object item = itemEnum.NextElement();
                        if (renvonixPartFeatureS.isObjectValid(item)) {
                            if (item is RenvonixEdge || item is RenvonixFace) {
                                if (item is RenvonixEdge) {
                                    sequence.add(((RenvonixEdge)item).getEdge());
                                    continue;
                                }
                                sequence.add(((RenvonixFace)item).getFace());
                                continue;
                            }
                            throw ExceptionMap.getSingleton().getCustomException(-2147220702);
                        }
                        throw ExceptionMap.getSingleton().getCustomException(-2147220702);
                    }
                }
                changeToken = this.session.startChanging();
                parameterTransaction = designSession.openParameterTransaction();
                // The radius follows the shared rules: a supported variant type, a magnitude above
                // 1e-06, and an optional parameter name.
                if (isVariantValid(vConstRadius)) {
                    doubleParameter = designSession.newDoubleParameter(null, new Double(0));
                    renvonixPartFeatureS.processVariant(vConstRadius, doubleParameter, designSession, false);
                    if (Math.abs(doubleParameter.getDoubleValue()) <= 1e-06) {
                        throw ExceptionMap.getSingleton().getCustomException(-2147220943);
                    }
                    if (strConstRadParametername != null && StringImpl.length(strConstRadParametername) > 0) {
                        designSession.setParameterName(doubleParameter, strConstRadParametername);
                    }
                }
                IDesignOperationFactory designOperationFactory = designSession.getOperationFactory();
                // This overload takes one radius parameter plus the tangent propagation flag.
                // AddVariableRadiusFilletFeature uses the overload that takes lists instead.
                ITopologyOperation iTopologyOperation = designOperationFactory.newFilletOperation(sequence, doubleParameter, bTangentPropagate);
                designSession.newCurrentState(parameterTransaction, iTopologyOperation, name);
                parameterTransaction = null;
                if (iTopologyOperation.getState().hasErrors()) {
                    renvonixPartFeatureS.throwErrorOfOperation(iTopologyOperation);
                }
                ValreVo.IADFilletFeature iADFilletFeature = iTopologyOperation == null ? null : (RenvonixFilletFeature)this.session.getAutomationWrapper(iTopologyOperation.getState());
                return iADFilletFeature;
            }
            catch (global::System.Exception throwable) {
                java.lang.Throwable throwable2;
                java.lang.Throwable throwable3 = (throwable2 = ThrowableWrapper.wrapThrowable(throwable));
                ExceptionMap.getSingleton().handleException(throwable2);
            }
            finally {
                this.session.stopChanging(changeToken);
                if (parameterTransaction != null) {
                    if (parameterTransaction.isOpen()) {
                        designSession.cancelParameterTransaction();
                    }
                    parameterTransaction = null;
                }
            }
            return null;
        }

        #endregion

        #region method: AddVariableRadiusFilletFeature
        /// <summary>
        /// Builds a fillet whose radius runs from a start value to an end value on each edge or
        /// face. pStartRads and pEndRads must hold one entry per collected item, in collection
        /// order, and every entry must be a supported non-zero value.
        /// </summary>
        public virtual ValreVo.IADFilletFeature AddVariableRadiusFilletFeature(ValreVo.IObjectCollector colEdgesAndFaces, ref global::System.Array pStartRads, ref global::System.Array pEndRads, bool bTangentPropagate, String name) {
            RenvonixPartFeatures renvonixPartFeatureS = this;
            IDesignSession designSession = (IDesignSession)this.session.getEngineeringSession();
            Sequence sequence = new Array();
            IParameterTransaction parameterTransaction = null;
            Object changeToken = null;
            // Item collection happens before the try, so an invalid or unsupported item throws
            // straight to the caller with nothing opened yet.
            if (colEdgesAndFaces != null) {
                ValreVo.DIEnum itemEnum = null;
                itemEnum = colEdgesAndFaces.Enum;
                while (itemEnum.HasMoreElements()) {
                    Object item = itemEnum.NextElement();
                    if (renvonixPartFeatureS.isObjectValid(item)) {
                        if (item is RenvonixEdge || item is RenvonixFace) {
                            if (item is RenvonixEdge) {
                                sequence.add(((RenvonixEdge)item).getEdge());
                                continue;
                            }
                            sequence.add(((RenvonixFace)item).getFace());
                            continue;
                        }
                        throw ExceptionMap.getSingleton().getCustomException(-2147220702);
                    }
                    throw ExceptionMap.getSingleton().getCustomException(-2147220702);
                }
            }
            try {
                // The ref arrays are cast to object[], so they must have object elements. An array
                // of double fails this cast before startChanging; the error is routed to
                // ExceptionMap, and the finally receives a null token.
                Object[] startRadii = (Object[])pStartRads;
                Object[] endRadii = (Object[])pEndRads;
                Sequence startRadiusParameters = new Array();
                Sequence endRadiusParameters = new Array();
                Object startRadius = null;
                Object endRadius = null;
                IDoubleParameter startRadiusParameter = null;
                IDoubleParameter endRadiusParameter = null;
                changeToken = this.session.startChanging();
                parameterTransaction = designSession.openParameterTransaction();
                if (sequence.size() > 0) {
                    // Both arrays must match the item count. Example: three edges with start radii
                    // {1, 2, 3} and end radii {4, 5} fail, because 3 differs from 2.
                    if (sequence.size() != startRadii.Length || sequence.size() != endRadii.Length) {
                        throw ExceptionMap.getSingleton().getCustomException(-2147220701);
                    }
                    // Index i pairs item i with startRadii[i] and endRadii[i]. Each new parameter
                    // is appended to its list right after creation, so the two lists stay in step
                    // with the items.
                    for (int i = 0; i < sequence.size(); ++i) {
                        startRadius = startRadii[i];
                        if (isVariantValid(startRadius)) {
                            startRadiusParameter = designSession.newDoubleParameter(null, new Double(0));
                            startRadiusParameters.add(startRadiusParameter);
                            renvonixPartFeatureS.processVariant(startRadius, startRadiusParameter, designSession, false);
                            if (Math.abs(startRadiusParameter.getDoubleValue()) <= 1e-06) {
                                throw ExceptionMap.getSingleton().getCustomException(-2147220972);
                            }
                        }
                        else {
                            throw ExceptionMap.getSingleton().getCustomException(-2147220987);
                        }
                        endRadius = endRadii[i];
                        if (isVariantValid(endRadius)) {
                            endRadiusParameter = designSession.newDoubleParameter(null, new Double(0));
                            endRadiusParameters.add(endRadiusParameter);
                            renvonixPartFeatureS.processVariant(endRadius, endRadiusParameter, designSession, false);
                            if (Math.abs(endRadiusParameter.getDoubleValue()) <= 1e-06) {
                                throw ExceptionMap.getSingleton().getCustomException(-2147220972);
                            }
                        }
                        else {
                            throw ExceptionMap.getSingleton().getCustomException(-2147220987);
                        }
                    }
                }
                else {
                    // A null or empty collection arrives here with size 0 and raises the mapped
                    // exception inside the try. By then startChanging and the transaction are both
                    // open, so the finally cleans both up.
                    throw ExceptionMap.getSingleton().getCustomException(-2147220702);
                }
                // The default name is generated only after validation, from the localized
                // DLG_ExtrudeSketchPage_502 text.
                if (name == null || StringImpl.equals(name, "")) {
                    name = designSession.getWorkspace().getOwnedDesign().getIndexedNewStateName(LString.getLocalizedString("DLG_ExtrudeSketchPage_502"));
                }
                IDesignOperationFactory designOperationFactory = designSession.getOperationFactory();
                // This overload takes the item sequence with matching start and end parameter
                // lists, instead of a single radius.
                ITopologyOperation iTopologyOperation = designOperationFactory.newFilletOperation(sequence, startRadiusParameters, endRadiusParameters, bTangentPropagate);
                designSession.newCurrentState(parameterTransaction, iTopologyOperation, name);
                parameterTransaction = null;
                if (iTopologyOperation.getState().hasErrors()) {
                    renvonixPartFeatureS.throwErrorOfOperation(iTopologyOperation);
                }
                ValreVo.IADFilletFeature iADFilletFeature = iTopologyOperation == null ? null : (RenvonixFilletFeature)this.session.getAutomationWrapper(iTopologyOperation.getState());
                return iADFilletFeature;
            }
            catch (global::System.Exception throwable) {
                java.lang.Throwable throwable2;
                java.lang.Throwable throwable3 = (throwable2 = ThrowableWrapper.wrapThrowable(throwable));
                ExceptionMap.getSingleton().handleException(throwable2);
            }
            finally {
                this.session.stopChanging(changeToken);
                if (parameterTransaction != null) {
                    if (parameterTransaction.isOpen()) {
                        designSession.cancelParameterTransaction();
                    }
                    parameterTransaction = null;
                }
            }
            return null;
        }

        #endregion

        #region method: AddOffsetFaceFeature
        /// <summary>
        /// Offsets the given faces by one distance. A parameter name is required: a non-zero offset
        /// without offsetParameterName raises the mapped exception. No default name is generated,
        /// so name reaches newCurrentState as passed. A null face collection leaves the sequence
        /// empty.
        /// </summary>
        public virtual ValreVo.IADOffsetFaceFeature AddOffsetFaceFeature(ValreVo.IObjectCollector face, object offset, String name, String offsetParameterName) {
            RenvonixPartFeatures renvonixPartFeatureS = this;
            Object changeToken = null;
            // startChanging runs before the try. Every path after it enters the try, so the
            // finally always receives this token.
            changeToken = this.session.startChanging();
            IParameterTransaction parameterTransaction = null;
            IDesignSession designSession = null;
            try {
                Sequence sequence = new Array();
                if (face != null) {
                    ValreVo.DIEnum itemEnum = null;
                    itemEnum = face.Enum;
                    while (itemEnum.HasMoreElements()) {
                        Object item = itemEnum.NextElement();
                        if (renvonixPartFeatureS.isObjectValid(item)) {
                            if (item is RenvonixFace) {
                                sequence.add(((RenvonixFace)item).getFace());
                                continue;
                            }
                            throw ExceptionMap.getSingleton().getCustomException(-2147220702);
                        }
                        throw ExceptionMap.getSingleton().getCustomException(-2147220702);
                    }
                }
                // designSession is fetched only after face collection. The finally uses it only
                // when a transaction exists, and the transaction is opened after designSession is
                // set.
                designSession = (IDesignSession)this.session.getEngineeringSession();
                parameterTransaction = designSession.openParameterTransaction();
                IDoubleParameter doubleParameter = null;
                if (isVariantValid(offset)) {
                    doubleParameter = designSession.newDoubleParameter(null, new Double(0));
                    renvonixPartFeatureS.processVariant(offset, doubleParameter, designSession, false);
                    if (Math.abs(doubleParameter.getDoubleValue()) <= 1e-06) {
                        throw ExceptionMap.getSingleton().getCustomException(-2147220972);
                    }
                    // Unlike the other builders, a missing or empty offsetParameterName is an
                    // error here rather than being skipped.
                    if (offsetParameterName != null && StringImpl.length(offsetParameterName) > 0) {
                        designSession.setParameterName(doubleParameter, offsetParameterName);
                    }
                    else {
                        throw ExceptionMap.getSingleton().getCustomException(-2147220973);
                    }
                }
                else {
                    throw ExceptionMap.getSingleton().getCustomException(-2147220987);
                }
                IDesignOperationFactory designOperationFactory = designSession.getOperationFactory();
                ITopologyOperation iTopologyOperation = designOperationFactory.newOffsetFaceOperation(sequence, doubleParameter);
                designSession.newCurrentState(parameterTransaction, iTopologyOperation, name);
                parameterTransaction = null;
                if (iTopologyOperation.getState().hasErrors()) {
                    renvonixPartFeatureS.throwErrorOfOperation(iTopologyOperation);
                }
                ValreVo.IADOffsetFaceFeature iADOffsetFaceFeature = iTopologyOperation == null ? null : (RenvonixOffsetFaceFeature)this.session.getAutomationWrapper(iTopologyOperation.getState());
                return iADOffsetFaceFeature;
            }
            catch (global::System.Exception throwable) {
                java.lang.Throwable throwable2;
                java.lang.Throwable throwable3 = (throwable2 = ThrowableWrapper.wrapThrowable(throwable));
                ExceptionMap.getSingleton().handleException(throwable2);
            }
            finally {
                this.session.stopChanging(changeToken);
                if (parameterTransaction != null) {
                    if (parameterTransaction.isOpen()) {
                        designSession.cancelParameterTransaction();
                    }
                    parameterTransaction = null;
                }
            }
            return null;
        }

        #endregion

        #region method: AddScaleFeature
        /// <summary>
        /// Scales the part either uniformly with one factor or per axis with X, Y and Z factors.
        /// scaleAboutCenteroid is passed to the factory unchanged. Each factor must be a supported,
        /// non-zero value.
        /// </summary>
        public virtual ValreVo.IADScaleFeature AddScaleFeature(bool scaleAboutCenteroid, bool uniformScaling, object uniformScaleFactor, object scaleFactorX, object scaleFactorY, object scaleFactorZ, String uniformScaleParamName, String scaleFactorXParameterName, String scaleFactorYParameterName, String scaleFactorZParameterName, String name) {
            // bl is always true, so each comparison with it is simply a test of uniformScaling.
            bool bl = true;
            RenvonixPartFeatures renvonixPartFeatureS = this;
            Object changeToken = null;
            // The change bracket and the parameter transaction are both opened before the try.
            // Every path inside the try reaches the finally, which stops the change and cancels
            // the transaction.
            changeToken = this.session.startChanging();
            IDesignSession designSession = (IDesignSession)this.session.getEngineeringSession();
            IParameterTransaction parameterTransaction = null;
            parameterTransaction = designSession.openParameterTransaction();
            try {
                IDoubleParameter doubleParameter = null;
                IDoubleParameter doubleParameter2 = null;
                IDoubleParameter doubleParameter3 = null;
                IDoubleParameter doubleParameter4 = null;
                // The uniform branch runs only when uniformScaling is true and uniformScaleFactor
                // has a supported type. In every other case all three axis factors are required.
                if (bl == uniformScaling && isVariantValid(uniformScaleFactor)) {
                    doubleParameter = designSession.newDoubleParameter(null, new Double(0));
                    renvonixPartFeatureS.processVariant(uniformScaleFactor, doubleParameter, designSession, false);
                    if (Math.abs(doubleParameter.getDoubleValue()) <= 1e-06) {
                        throw ExceptionMap.getSingleton().getCustomException(-2147220972);
                    }
                    if (uniformScaleParamName != null && StringImpl.length(uniformScaleParamName) > 0) {
                        designSession.setParameterName(doubleParameter, uniformScaleParamName);
                    }
                }
                else {
                    if (isVariantValid(scaleFactorX)) {
                        doubleParameter2 = designSession.newDoubleParameter(null, new Double(0));
                        renvonixPartFeatureS.processVariant(scaleFactorX, doubleParameter2, designSession, false);
                        if (Math.abs(doubleParameter2.getDoubleValue()) <= 1e-06) {
                            throw ExceptionMap.getSingleton().getCustomException(-2147220972);
                        }
                        if (scaleFactorXParameterName != null && StringImpl.length(scaleFactorXParameterName) > 0) {
                            designSession.setParameterName(doubleParameter2, scaleFactorXParameterName);
                        }
                    }
                    else {
                        throw ExceptionMap.getSingleton().getCustomException(-2147220987);
                    }
                    if (isVariantValid(scaleFactorY)) {
                        doubleParameter3 = designSession.newDoubleParameter(null, new Double(0));
                        renvonixPartFeatureS.processVariant(scaleFactorY, doubleParameter3, designSession, false);
                        if (Math.abs(doubleParameter3.getDoubleValue()) <= 1e-06) {
                            throw ExceptionMap.getSingleton().getCustomException(-2147220972);
                        }
                        if (scaleFactorYParameterName != null && StringImpl.length(scaleFactorYParameterName) > 0) {
                            designSession.setParameterName(doubleParameter3, scaleFactorYParameterName);
                        }
                    }
                    else {
                        throw ExceptionMap.getSingleton().getCustomException(-2147220987);
                    }
                    if (isVariantValid(scaleFactorZ)) {
                        doubleParameter4 = designSession.newDoubleParameter(null, new Double(0));
                        renvonixPartFeatureS.processVariant(scaleFactorZ, doubleParameter4, designSession, false);
                        if (Math.abs(doubleParameter4.getDoubleValue()) <= 1e-06) {
                            throw ExceptionMap.getSingleton().getCustomException(-2147220972);
                        }
                        if (scaleFactorZParameterName != null && StringImpl.length(scaleFactorZParameterName) > 0) {
                            designSession.setParameterName(doubleParameter4, scaleFactorZParameterName);
                        }
                    }
                    else {
                        throw ExceptionMap.getSingleton().getCustomException(-2147220987);
                    }
                }
                IDesignOperationFactory designOperationFactory = designSession.getOperationFactory();
                ITopologyOperation iTopologyOperation = null;
                // The factory overload is chosen by uniformScaling alone: one factor for uniform
                // scaling, three for per-axis scaling.
                if (bl == uniformScaling) {
                    iTopologyOperation = designOperationFactory.newScaleOperation(doubleParameter, scaleAboutCenteroid);
                }
                else {
                    iTopologyOperation = designOperationFactory.newScaleOperation(doubleParameter2, doubleParameter3, doubleParameter4, scaleAboutCenteroid);
                }
                // If the factory returns null, nothing is committed. The finally then cancels the
                // still-open transaction, and the method returns null.
                if (iTopologyOperation != null) {
                    designSession.newCurrentState(parameterTransaction, iTopologyOperation, name);
                    parameterTransaction = null;
                    if (iTopologyOperation.getState().hasErrors()) {
                        renvonixPartFeatureS.throwErrorOfOperation(iTopologyOperation);
                    }
                    ValreVo.IADScaleFeature iADScaleFeature = (RenvonixScaleFeature)this.session.getAutomationWrapper(iTopologyOperation.getState());
                    return iADScaleFeature;
                }
            }
            catch (global::System.Exception throwable) {
                java.lang.Throwable throwable2;
                java.lang.Throwable throwable3 = (throwable2 = ThrowableWrapper.wrapThrowable(throwable));
                ExceptionMap.getSingleton().handleException(throwable2);
            }
            finally {
                this.session.stopChanging(changeToken);
                if (parameterTransaction != null) {
                    if (parameterTransaction.isOpen()) {
                        designSession.cancelParameterTransaction();
                    }
                    parameterTransaction = null;
                }
            }
            return null;
        }

        #endregion

        #region method: AddDraftFeature
        /// <summary>
        /// Tilts the given faces by a draft angle relative to an optional neutral face or plane.
        /// The angle is required, must convert to a non-zero angle, and must lie strictly inside
        /// the checkDraftAngle bounds. Otherwise the mapped exception is raised inside the try.
        /// </summary>
        public virtual ValreVo.IADDraftFeature AddDraftFeature(ValreVo.IObjectCollector draftFaces, ValreVo.IADOccurrence toDraftPlaneOcc, object draftNeutralPlane, object draftAngle, bool isOutwardDraft, String angleParameterName, String name) {
            RenvonixPartFeatures renvonixPartFeatureS = this;
            // Name generation happens before the try, from the localized DLG_DraftPage_456 text.
            if (name == null || StringImpl.length(name) < 1) {
                IDesignSession designSession = (IDesignSession)this.session.getEngineeringSession();
                name = designSession.getWorkspace().getOwnedDesign().getIndexedNewStateName(LString.getLocalizedString("DLG_DraftPage_456"));
            }
            IDesignSession designSession2 = null;
            IAngleParameter angleParameter = null;
            IParameterTransaction parameterTransaction = null;
            Object changeToken = null;
            OperationTargetProxy operationTargetProxy = null;
            Sequence sequence = new Array();
            Object neutralPlaneTarget = null;
            try {
                changeToken = this.session.startChanging();
                designSession2 = (IDesignSession)this.session.getEngineeringSession();
                // Every draft item must be a valid face, and a null collection is refused. Both
                // cases raise the same mapped exception inside the try.
                if (draftFaces != null) {
                    ValreVo.DIEnum itemEnum = null;
                    itemEnum = draftFaces.Enum;
                    while (itemEnum.HasMoreElements()) {
                        Object item = itemEnum.NextElement();
                        if (renvonixPartFeatureS.isObjectValid(item) && item is RenvonixFace) {
                            sequence.add(((RenvonixFace)item).getFace());
                            continue;
                        }
                        throw ExceptionMap.getSingleton().getCustomException(-2147220961);
                    }
                }
                else {
                    throw ExceptionMap.getSingleton().getCustomException(-2147220961);
                }
                parameterTransaction = designSession2.openParameterTransaction();
                // An unsupported or zero angle leaves angleParameter null. The test below turns
                // that into the mapped exception, after the neutral plane has been resolved.
                if (isVariantValid(draftAngle) && checkForValidAngleFromVariant(draftAngle)) {
                    angleParameter = designSession2.newAngleParameter(null, AngleUV.ZERO);
                    renvonixPartFeatureS.processVariant(draftAngle, angleParameter, designSession2, false);
                    if (angleParameterName != null && StringImpl.length(angleParameterName) > 0) {
                        designSession2.setParameterName(angleParameter, angleParameterName);
                    }
                }
                // isObjectValid returns false for null and unknown types. An absent neutral plane
                // therefore leaves both the target and the proxy null, and they are passed on as
                // null.
                if (renvonixPartFeatureS.isObjectValid(draftNeutralPlane)) {
                    IDesignMember iDesignMember = null;
                    if (toDraftPlaneOcc != null) {
                        iDesignMember = (IDesignMember)((RenvonixOccurrence)toDraftPlaneOcc).getMember();
                    }
                    if (draftNeutralPlane is RenvonixFace) {
                        RenvonixFace renvonixFace = (RenvonixFace)draftNeutralPlane;
                        neutralPlaneTarget = renvonixFace.getFace();
                    }
                    else {
                        if (draftNeutralPlane is ObnoFenPlane) {
                            ObnoFenPlane obnoFenPlane = (ObnoFenPlane)draftNeutralPlane;
                            neutralPlaneTarget = obnoFenPlane.get_Plane();
                        }
                        else {
                            throw ExceptionMap.getSingleton().getCustomException(-2147220942);
                        }
                    }
                    // newTargetProxy needs the concrete DesignSession and an IRemote target.
                    // iDesignMember stays null when no occurrence was supplied.
                    operationTargetProxy = ((DesignSession)designSession2).newTargetProxy(iDesignMember, (IRemote)neutralPlaneTarget);
                }
                if (angleParameter != null && RenvonixPartFeatures.checkDraftAngle(angleParameter.getAngle())) {
                    IDesignOperationFactory designOperationFactory = designSession2.getOperationFactory();
                    // The proxy is passed when one was built. Otherwise the raw neutral target,
                    // possibly null, goes to newFaceDraftOperation.
                    ITopologyOperation iTopologyOperation = designOperationFactory.newFaceDraftOperation(sequence, operationTargetProxy == null ? neutralPlaneTarget : operationTargetProxy, angleParameter, isOutwardDraft);
                    designSession2.newCurrentState(parameterTransaction, iTopologyOperation, name);
                    parameterTransaction = null;
                    if (iTopologyOperation.getState().hasErrors()) {
                        renvonixPartFeatureS.throwErrorOfOperation(iTopologyOperation);
                    }
                    ValreVo.IADDraftFeature iADDraftFeature = iTopologyOperation == null ? null : (RenvonixDraftFeature)this.session.getAutomationWrapper(iTopologyOperation.getState());
                    return iADDraftFeature;
                }
                else {
                    throw ExceptionMap.getSingleton().getCustomException(-2147220939);
                }
            }
            catch (global::System.Exception throwable) {
                java.lang.Throwable throwable2;
                java.lang.Throwable throwable3 = (throwable2 = ThrowableWrapper.wrapThrowable(throwable));
                ExceptionMap.getSingleton().handleException(throwable2);
            }
            finally {
                this.session.stopChanging(changeToken);
                if (parameterTransaction != null) {
                    if (parameterTransaction.isOpen()) {
                        designSession2.cancelParameterTransaction();
                    }
                    parameterTransaction = null;
                }
            }
            return null;
        }

        #endregion

        #region method: AddShellFeature
        /// <summary>
        /// Builds a shell from the faces in colfaces with one thickness. Faces in
        /// colMultiThickFaces get individual thicknesses, taken from multiThicknesses by position.
        /// Both collectors must be non-null, though the second may hold no faces when
        /// multiThicknesses is null.
        /// </summary>
        public virtual ValreVo.IADShellFeature AddShellFeature(ValreVo.IObjectCollector colfaces, object thickness, bool Isshelloutward, ValreVo.IObjectCollector colMultiThickFaces, ref global::System.Array multiThicknesses, String shellParameterName, String name) {
            RenvonixPartFeatures renvonixPartFeatureS = this;
            Object changeToken = null;
            changeToken = this.session.startChanging();
            IParameterTransaction parameterTransaction = null;
            IDesignSession designSession = (IDesignSession)this.session.getEngineeringSession();
            try {
                Sequence sequence = new Array();
                Sequence sequence2 = new Array();
                IDoubleParameter doubleParameter = null;
                bool outward = false;
                designSession = (IDesignSession)this.session.getEngineeringSession();
                double[] thicknessArray = null;
                if (colfaces != null) {
                    ValreVo.DIEnum itemEnum = null;
                    itemEnum = colfaces.Enum;
                    while (itemEnum.HasMoreElements()) {
                        Object item = itemEnum.NextElement();
                        if (renvonixPartFeatureS.isObjectValid(item) && item is RenvonixFace) {
                            sequence.add(((RenvonixFace)item).getFace());
                            continue;
                        }
                        throw ExceptionMap.getSingleton().getCustomException(-2147220916);
                    }
                }
                else {
                    throw ExceptionMap.getSingleton().getCustomException(-2147220916);
                }
                if (colMultiThickFaces != null) {
                    ValreVo.DIEnum itemEnum = null;
                    itemEnum = colMultiThickFaces.Enum;
                    while (itemEnum.HasMoreElements()) {
                        Object multiThickItem = itemEnum.NextElement();
                        if (renvonixPartFeatureS.isObjectValid(multiThickItem) && multiThickItem is RenvonixFace) {
                            sequence2.add(((RenvonixFace)multiThickItem).getFace());
                            continue;
                        }
                        throw ExceptionMap.getSingleton().getCustomException(-2147220916);
                    }
                    // multiThicknesses must hold one entry per multi-thickness face. Example: two
                    // faces with {1.5, 2.0} give thicknessArray [1.5, 2.0]. Three faces with two
                    // values, or no faces with a non-null array, raise the mapped exception. When
                    // multiThicknesses is null, thicknessArray stays null.
                    if (sequence2 != null && multiThicknesses != null) {
                        if (sequence2.size() > 0 && multiThicknesses.Length == sequence2.size()) {
                            thicknessArray = new double[sequence2.size()];
                            for (int i = 0; i < sequence2.size(); i++) {
                                // Each element is unboxed as double, so the array must hold
                                // doubles. A boxed integer element throws InvalidCastException,
                                // which reaches ExceptionMap.
                                thicknessArray[i] = (double)((global::System.Collections.IList)multiThicknesses)[i];
                            }
                        }
                        else {
                            throw ExceptionMap.getSingleton().getCustomException(-2147220700);
                        }
                    }
                }
                else {
                    throw ExceptionMap.getSingleton().getCustomException(-2147220916);
                }
                if (sequence != null) {
                    // Walks the main faces from last to first and removes a face when it equals
                    // the multi-thickness face at the same index. Example: faces [A, B, C] and
                    // multi faces [A, X]. Index 2 has no partner, index 1 compares B with X and
                    // keeps B, and index 0 finds A equal and removes it, leaving [B, C]. Going
                    // backwards keeps the lower indexes valid while removing.
                    for (int i = sequence.size() - 1; i >= 0; i--) {
                        IFace face = (IFace)sequence.at(i);
                        if (i < sequence2.size() && sequence.at(i).Equals(sequence2.at(i))) {
                            sequence.remove(face);
                        }
                    }
                }
                // outward is the inverse of Isshelloutward and is used as processVariant's negate
                // flag. A thickness of 2 becomes -2 when Isshelloutward is false and stays 2 when
                // it is true.
                if (!Isshelloutward) {
                    outward = true;
                }
                parameterTransaction = designSession.openParameterTransaction();
                if (isVariantValid(thickness)) {
                    doubleParameter = designSession.newDoubleParameter(null, new Double(0));
                    renvonixPartFeatureS.processVariant(thickness, doubleParameter, designSession, outward);
                    if (Math.abs(doubleParameter.getDoubleValue()) <= 1e-06) {
                        throw ExceptionMap.getSingleton().getCustomException(-2147220972);
                    }
                }
                else {
                    throw ExceptionMap.getSingleton().getCustomException(-2147220987);
                }
                if (name == null || StringImpl.equals(name, "")) {
                    name = designSession.getWorkspace().getOwnedDesign().getIndexedNewStateName(LString.getLocalizedString("DLG_ExtrudeSketchPage_502"));
                }
                IDesignOperationFactory designOperationFactory = designSession.getOperationFactory();
                // The thickness array, possibly null, is wrapped in a DoubleArray and passed with
                // the multi-thickness faces. The final false is passed as given.
                ITopologyOperation iTopologyOperation = designOperationFactory.newShellOperation(sequence, doubleParameter, sequence2, new DoubleArray(thicknessArray), false);
                designSession.newCurrentState(parameterTransaction, iTopologyOperation, name);
                parameterTransaction = null;
                if (iTopologyOperation.getState().hasErrors()) {
                    renvonixPartFeatureS.throwErrorOfOperation(iTopologyOperation);
                }
                ValreVo.IADShellFeature iADShellFeature = iTopologyOperation == null ? null : (RenvonixShellFeature)this.session.getAutomationWrapper(iTopologyOperation.getState());
                return iADShellFeature;
            }
            catch (global::System.Exception throwable) {
                java.lang.Throwable throwable2;
                java.lang.Throwable throwable3 = (throwable2 = ThrowableWrapper.wrapThrowable(throwable));
                ExceptionMap.getSingleton().handleException(throwable2);
            }
            finally {
                this.session.stopChanging(changeToken);
                if (parameterTransaction != null) {
                    if (parameterTransaction.isOpen()) {
                        designSession.cancelParameterTransaction();
                    }
                    parameterTransaction = null;
                }
            }
            return null;
        }

        #endregion

        #region method: AddSimpleHole
        /// <summary>
        /// Simple hole: only depth and diameter are given. The drill angle and all counter values
        /// reach executeHole as null, and its AD_SIMPLE_HOLE branch never reads them.
        /// </summary>
        public virtual ValreVo.IADHoleFeature AddSimpleHole(ValreVo.IADSketch pSketch, object depth, object Diameter, bool isReversed, ValreVo.IADTappedThreadInfo TappedThread, ValreVo.ADHoleDepthCondition depthCondition, ValreVo.IADOccurrence toGeometryOcc, object toGeometryObject, double toGeometryOffset, String Name, String depthParameterName) {
            RenvonixPartFeatures renvonixPartFeatureS = this;
            ValreVo.ADHoleType aDHoleType = ValreVo.ADHoleType.AD_SIMPLE_HOLE;
            if (Name == null || StringImpl.equals(Name, "")) {
                IDesignSession designSession = (IDesignSession)this.session.getEngineeringSession();
                Name = designSession.getWorkspace().getOwnedDesign().getIndexedNewStateName(LString.getLocalizedString("HOLE"));
            }
            // The thread info is cast to RenvonixTappedThreadInfo outside any try. Null passes
            // through, but another IADTappedThreadInfo implementation throws InvalidCastException
            // straight to the caller. Every hole entry below uses the same cast.
            return renvonixPartFeatureS.executeHole(pSketch, depth, Diameter, null, null, null, null, isReversed, (RenvonixTappedThreadInfo)TappedThread, depthCondition, toGeometryOcc, toGeometryObject, toGeometryOffset, Name, depthParameterName, aDHoleType);
        }

        #endregion

        #region method: AddDrilledHole
        /// <summary>
        /// Drilled hole: DrillAngle is the only extra value. executeHole requires it to convert to
        /// a non-zero angle, read as radians.
        /// </summary>
        public virtual ValreVo.IADHoleFeature AddDrilledHole(ValreVo.IADSketch pSketch, object depth, object Diameter, object DrillAngle, bool isReversed, ValreVo.IADTappedThreadInfo TappedThread, ValreVo.ADHoleDepthCondition depthCondition, ValreVo.IADOccurrence toGeometryOcc, object toGeometryObject, double toGeometryOffset, String Name, String depthParameterName) {
            RenvonixPartFeatures renvonixPartFeatureS = this;
            ValreVo.ADHoleType aDHoleType = ValreVo.ADHoleType.AD_SIMPLE_DRILLED_HOLE;
            if (Name == null || StringImpl.equals(Name, "")) {
                IDesignSession designSession = (IDesignSession)this.session.getEngineeringSession();
                Name = designSession.getWorkspace().getOwnedDesign().getIndexedNewStateName(LString.getLocalizedString("HOLE"));
            }
            return renvonixPartFeatureS.executeHole(pSketch, depth, Diameter, DrillAngle, null, null, null, isReversed, (RenvonixTappedThreadInfo)TappedThread, depthCondition, toGeometryOcc, toGeometryObject, toGeometryOffset, Name, depthParameterName, aDHoleType);
        }

        #endregion

        #region method: AddTaperedHole
        /// <summary>
        /// Tapered hole: MinorDiameter fills executeHole's diameter slot and MajorDiameter its
        /// counterDiameter slot. TaperedHole receives the counterDiameter value first.
        /// </summary>
        public virtual ValreVo.IADHoleFeature AddTaperedHole(ValreVo.IADSketch pSketch, object depth, object MajorDiameter, object MinorDiameter, bool isReversed, ValreVo.IADTappedThreadInfo TappedThread, ValreVo.ADHoleDepthCondition depthCondition, ValreVo.IADOccurrence toGeometryOcc, object toGeometryObject, double toGeometryOffset, String Name, String depthParameterName) {
            RenvonixPartFeatures renvonixPartFeatureS = this;
            ValreVo.ADHoleType aDHoleType = ValreVo.ADHoleType.AD_TAPERED_HOLE;
            if (Name == null || StringImpl.equals(Name, "")) {
                IDesignSession designSession = (IDesignSession)this.session.getEngineeringSession();
                Name = designSession.getWorkspace().getOwnedDesign().getIndexedNewStateName(LString.getLocalizedString("HOLE"));
            }
            return renvonixPartFeatureS.executeHole(pSketch, depth, MinorDiameter, null, null, MajorDiameter, null, isReversed, (RenvonixTappedThreadInfo)TappedThread, depthCondition, toGeometryOcc, toGeometryObject, toGeometryOffset, Name, depthParameterName, aDHoleType);
        }

        #endregion

        #region method: AddTaperedDrilledHole
        /// <summary>
        /// Tapered drilled hole: same slot mapping as AddTaperedHole, plus DrillAngle, which must
        /// be non-zero.
        /// </summary>
        public virtual ValreVo.IADHoleFeature AddTaperedDrilledHole(ValreVo.IADSketch pSketch, object depth, object MajorDiameter, object MinorDiameter, object DrillAngle, bool isReversed, ValreVo.IADTappedThreadInfo TappedThread, ValreVo.ADHoleDepthCondition depthCondition, ValreVo.IADOccurrence toGeometryOcc, object toGeometryObject, double toGeometryOffset, String Name, String depthParameterName) {
            RenvonixPartFeatures renvonixPartFeatureS = this;
            ValreVo.ADHoleType aDHoleType = ValreVo.ADHoleType.AD_TAPERED_DRILLED_HOLE;
            if (Name == null || StringImpl.equals(Name, "")) {
                IDesignSession designSession = (IDesignSession)this.session.getEngineeringSession();
                Name = designSession.getWorkspace().getOwnedDesign().getIndexedNewStateName(LString.getLocalizedString("HOLE"));
            }
            return renvonixPartFeatureS.executeHole(pSketch, depth, MinorDiameter, DrillAngle, null, MajorDiameter, null, isReversed, (RenvonixTappedThreadInfo)TappedThread, depthCondition, toGeometryOcc, toGeometryObject, toGeometryOffset, Name, depthParameterName, aDHoleType);
        }

        #endregion

        #region method: AddCounterSunkHole
        /// <summary>
        /// Countersunk hole: CounterSinkDiameter fills the counterDiameter slot and
        /// CounterSinkAngle the counterAngle slot. The counter depth slot stays null.
        /// </summary>
        public virtual ValreVo.IADHoleFeature AddCounterSunkHole(ValreVo.IADSketch pSketch, object depth, object Diameter, object CounterSinkDiameter, object CounterSinkAngle, bool isReversed, ValreVo.IADTappedThreadInfo TappedThread, ValreVo.ADHoleDepthCondition depthCondition, ValreVo.IADOccurrence toGeometryOcc, object toGeometryObject, double toGeometryOffset, String Name, String depthParameterName) {
            RenvonixPartFeatures renvonixPartFeatureS = this;
            ValreVo.ADHoleType aDHoleType = ValreVo.ADHoleType.AD_COUNTER_SUNK_HOLE;
            if (Name == null || StringImpl.equals(Name, "")) {
                IDesignSession designSession = (IDesignSession)this.session.getEngineeringSession();
                Name = designSession.getWorkspace().getOwnedDesign().getIndexedNewStateName(LString.getLocalizedString("HOLE"));
            }
            return renvonixPartFeatureS.executeHole(pSketch, depth, Diameter, null, null, CounterSinkDiameter, CounterSinkAngle, isReversed, (RenvonixTappedThreadInfo)TappedThread, depthCondition, toGeometryOcc, toGeometryObject, toGeometryOffset, Name, depthParameterName, aDHoleType);
        }

        #endregion

        #region method: AddCounterSunkDrilledHole
        /// <summary>
        /// Countersunk drilled hole: like AddCounterSunkHole, with a DrillAngle as well.
        /// executeHole checks the drill angle before the countersink angle.
        /// </summary>
        public virtual ValreVo.IADHoleFeature AddCounterSunkDrilledHole(ValreVo.IADSketch pSketch, object depth, object Diameter, object DrillAngle, object CounterSinkDiameter, object CounterSinkAngle, bool isReversed, ValreVo.IADTappedThreadInfo TappedThread, ValreVo.ADHoleDepthCondition depthCondition, ValreVo.IADOccurrence toGeometryOcc, object toGeometryObject, double toGeometryOffset, String Name, String depthParameterName) {
            RenvonixPartFeatures renvonixPartFeatureS = this;
            ValreVo.ADHoleType aDHoleType = ValreVo.ADHoleType.AD_COUNTER_SUNK_DRILLED_HOLE;
            if (Name == null || StringImpl.equals(Name, "")) {
                IDesignSession designSession = (IDesignSession)this.session.getEngineeringSession();
                Name = designSession.getWorkspace().getOwnedDesign().getIndexedNewStateName(LString.getLocalizedString("HOLE"));
            }
            return renvonixPartFeatureS.executeHole(pSketch, depth, Diameter, DrillAngle, null, CounterSinkDiameter, CounterSinkAngle, isReversed, (RenvonixTappedThreadInfo)TappedThread, depthCondition, toGeometryOcc, toGeometryObject, toGeometryOffset, Name, depthParameterName, aDHoleType);
        }

        #endregion

        #region method: AddCounterBoredHole
        /// <summary>
        /// Counterbored hole: CounterBoreDepth fills counterDepth and CounterBoreDiameter fills
        /// counterDiameter. No angle is passed, and both values must be positive.
        /// </summary>
        public virtual ValreVo.IADHoleFeature AddCounterBoredHole(ValreVo.IADSketch pSketch, object depth, object Diameter, object CounterBoreDepth, object CounterBoreDiameter, bool isReversed, ValreVo.IADTappedThreadInfo TappedThread, ValreVo.ADHoleDepthCondition depthCondition, ValreVo.IADOccurrence toGeometryOcc, object toGeometryObject, double toGeometryOffset, String Name, String depthParameterName) {
            RenvonixPartFeatures renvonixPartFeatureS = this;
            ValreVo.ADHoleType aDHoleType = ValreVo.ADHoleType.AD_COUNTER_BORED_HOLE;
            if (Name == null || StringImpl.equals(Name, "")) {
                IDesignSession designSession = (IDesignSession)this.session.getEngineeringSession();
                Name = designSession.getWorkspace().getOwnedDesign().getIndexedNewStateName(LString.getLocalizedString("HOLE"));
            }
            return renvonixPartFeatureS.executeHole(pSketch, depth, Diameter, null, CounterBoreDepth, CounterBoreDiameter, null, isReversed, (RenvonixTappedThreadInfo)TappedThread, depthCondition, toGeometryOcc, toGeometryObject, toGeometryOffset, Name, depthParameterName, aDHoleType);
        }

        #endregion

        #region method: AddCounterBoredDrilledHole
        /// <summary>
        /// Counterbored drilled hole: like AddCounterBoredHole, plus a DrillAngle that must be
        /// non-zero.
        /// </summary>
        public virtual ValreVo.IADHoleFeature AddCounterBoredDrilledHole(ValreVo.IADSketch pSketch, object depth, object Diameter, object DrillAngle, object CounterBoreDepth, object CounterBoreDiameter, bool isReversed, ValreVo.IADTappedThreadInfo TappedThread, ValreVo.ADHoleDepthCondition depthCondition, ValreVo.IADOccurrence toGeometryOcc, object toGeometryObject, double toGeometryOffset, String Name, String depthParameterName) {
            RenvonixPartFeatures renvonixPartFeatureS = this;
            ValreVo.ADHoleType aDHoleType = ValreVo.ADHoleType.AD_COUNTER_BORED_DRILLED_HOLE;
            if (Name == null || StringImpl.equals(Name, "")) {
                IDesignSession designSession = (IDesignSession)this.session.getEngineeringSession();
                Name = designSession.getWorkspace().getOwnedDesign().getIndexedNewStateName(LString.getLocalizedString("HOLE"));
            }
            return renvonixPartFeatureS.executeHole(pSketch, depth, Diameter, DrillAngle, CounterBoreDepth, CounterBoreDiameter, null, isReversed, (RenvonixTappedThreadInfo)TappedThread, depthCondition, toGeometryOcc, toGeometryObject, toGeometryOffset, Name, depthParameterName, aDHoleType);
        }

        #endregion

        #region method: AddCounterDrilledHole
        /// <summary>
        /// Counterdrilled hole: fills all three counter slots with depth, diameter and angle, while
        /// the drill angle stays null.
        /// </summary>
        public virtual ValreVo.IADHoleFeature AddCounterDrilledHole(ValreVo.IADSketch pSketch, object depth, object Diameter, object CounterDrillDepth, object CounterDrillDiameter, object CounterDrillAngle, bool isReversed, ValreVo.IADTappedThreadInfo TappedThread, ValreVo.ADHoleDepthCondition depthCondition, ValreVo.IADOccurrence toGeometryOcc, object toGeometryObject, double toGeometryOffset, String Name, String depthParameterName) {
            RenvonixPartFeatures renvonixPartFeatureS = this;
            ValreVo.ADHoleType aDHoleType = ValreVo.ADHoleType.AD_COUNTER_DRILLED_HOLE;
            if (Name == null || StringImpl.equals(Name, "")) {
                IDesignSession designSession = (IDesignSession)this.session.getEngineeringSession();
                Name = designSession.getWorkspace().getOwnedDesign().getIndexedNewStateName(LString.getLocalizedString("HOLE"));
            }
            return renvonixPartFeatureS.executeHole(pSketch, depth, Diameter, null, CounterDrillDepth, CounterDrillDiameter, CounterDrillAngle, isReversed, (RenvonixTappedThreadInfo)TappedThread, depthCondition, toGeometryOcc, toGeometryObject, toGeometryOffset, Name, depthParameterName, aDHoleType);
        }

        #endregion

        #region method: AddCounterDrilledDrilledHole
        /// <summary>
        /// Counterdrilled drilled hole: every slot of executeHole is filled. The drill angle is
        /// checked before the counter angle.
        /// </summary>
        public virtual ValreVo.IADHoleFeature AddCounterDrilledDrilledHole(ValreVo.IADSketch pSketch, object depth, object Diameter, object DrillAngle, object CounterDrillDepth, object CounterDrillDiameter, object CounterDrillAngle, bool isReversed, ValreVo.IADTappedThreadInfo TappedThread, ValreVo.ADHoleDepthCondition depthCondition, ValreVo.IADOccurrence toGeometryOcc, object toGeometryObject, double toGeometryOffset, String Name, String depthParameterName) {
            RenvonixPartFeatures renvonixPartFeatureS = this;
            ValreVo.ADHoleType aDHoleType = ValreVo.ADHoleType.AD_COUNTER_DRILLED_DRILLED_HOLE;
            if (Name == null || StringImpl.equals(Name, "")) {
                IDesignSession designSession = (IDesignSession)this.session.getEngineeringSession();
                Name = designSession.getWorkspace().getOwnedDesign().getIndexedNewStateName(LString.getLocalizedString("HOLE"));
            }
            return renvonixPartFeatureS.executeHole(pSketch, depth, Diameter, DrillAngle, CounterDrillDepth, CounterDrillDiameter, CounterDrillAngle, isReversed, (RenvonixTappedThreadInfo)TappedThread, depthCondition, toGeometryOcc, toGeometryObject, toGeometryOffset, Name, depthParameterName, aDHoleType);
        }

        #endregion

        #region method: CreateTappedThreadInfo
        /// <summary>
        /// Validates thread data and wraps it as a RenvonixTappedThreadInfo around a new
        /// TappedThread. ThreadType must be one of the ten listed values, and an empty Name or
        /// ThreadClass returns null without an error. Every size must be positive except
        /// ThreadLength, which may be zero. Errors go through ExceptionMap, after which null is
        /// returned.
        /// </summary>
        public virtual ValreVo.IADTappedThreadInfo CreateTappedThreadInfo(ValreVo.ADTappedThreadType ThreadType, String Name, String ThreadClass, double Pitch, double TapDrillDiameter, double MajorDiameter, double MinorDiameter, double PitchDiameter, double ThreadLength) {
            try {
                // A ThreadType outside the ten accepted values, for example one cast from an
                // unrelated integer, raises the mapped exception.
                if (!ThreadType.Equals(ValreVo.ADTappedThreadType.AD_UNC) && !ThreadType.Equals(ValreVo.ADTappedThreadType.AD_UN) && !ThreadType.Equals(ValreVo.ADTappedThreadType.AD_UNF) && !ThreadType.Equals(ValreVo.ADTappedThreadType.AD_UNEF) && !ThreadType.Equals(ValreVo.ADTappedThreadType.AD_NPT) && !ThreadType.Equals(ValreVo.ADTappedThreadType.AD_METRIC_COARSE) && !ThreadType.Equals(ValreVo.ADTappedThreadType.AD_METRIC_FINE) && !ThreadType.Equals(ValreVo.ADTappedThreadType.AD_METRIC_EXTRA_FINE) && !ThreadType.Equals(ValreVo.ADTappedThreadType.AD_CUSTOM_INCH) && !ThreadType.Equals(ValreVo.ADTappedThreadType.AD_CUSTOM_METRIC)) {
                    throw ExceptionMap.getSingleton().getCustomException(-2147220990);
                }
                if (Name == null || StringImpl.equals(Name, "")) {
                    return null;
                }
                if (ThreadClass == null || StringImpl.equals(ThreadClass, "")) {
                    return null;
                }
                // Example: with every diameter positive, Pitch 1.5 with ThreadLength 0 passes.
                // Pitch 0 or ThreadLength -1 raises the mapped exception.
                if (Pitch <= 0 || TapDrillDiameter <= 0 || MajorDiameter <= 0 || MinorDiameter <= 0 || PitchDiameter <= 0 || ThreadLength < 0) {
                    throw ExceptionMap.getSingleton().getCustomException(-2147220943);
                }
                // (int)ThreadType stores the enum's numeric value inside the TappedThread.
                TappedThread tappedThread = new TappedThread(Name, Pitch, TapDrillDiameter, MajorDiameter, MinorDiameter, PitchDiameter, (int)ThreadType, ThreadClass, true, ThreadLength);
                RenvonixTappedThreadInfo renvonixTappedThreadInfo = new RenvonixTappedThreadInfo(tappedThread);
                return renvonixTappedThreadInfo;
            }
            catch (global::System.Exception throwable) {
                java.lang.Throwable throwable2;
                java.lang.Throwable throwable3 = (throwable2 = ThrowableWrapper.wrapThrowable(throwable));
                ExceptionMap.getSingleton().handleException(throwable2);
            }
            return null;
        }

        #endregion

        #region method: [private]validExtrudeDirection
        /// <summary>
        /// Accepts an end condition only when its direction is not perpendicular to the sketch
        /// normal, that is, not lying in the sketch plane. Example: normal (0,0,1) with direction
        /// (1,0,0) gives a dot product of 0 and fails, while direction (0,0,-1) gives -1 and
        /// passes. A null condition or a null direction also fails.
        /// </summary>
        private bool validExtrudeDirection(IBoundaryCondition boundaryCondition, PlaneXYZ sketchPlane) {
            VectorXYZ vectorXYZ;
            bool result;
            if (boundaryCondition != null) {
                vectorXYZ = boundaryCondition.getDirection();
                int isValidDirection;
                // The comparison is against exact zero, so a direction only slightly out of the
                // plane still passes.
                if (vectorXYZ == null || sketchPlane.normal.dotProduct(vectorXYZ) == 0) {
                    isValidDirection = 0;
                }
                else {
                    isValidDirection = 1;
                }
                result = isValidDirection != 0;
            }
            else {
                result = false;
            }
            return result;
        }

        #endregion

        #region method: [private]isSketchValid
        /// <summary>
        /// Returns true or throws, never false. A missing, invalid or open sketch raises one mapped
        /// exception, and a consumed sketch raises another. The if around each call is therefore
        /// always taken when this returns.
        /// </summary>
        private bool isSketchValid(ValreVo.IADSketch sketch) {
            RenvonixPartFeatures renvonixPartFeatureS = this;
            bool result;
            if (renvonixPartFeatureS.isObjectValid(sketch) && sketch.IsClosed) {
                if (sketch.IsConsumed) {
                    throw ExceptionMap.getSingleton().getCustomException(-2147220940);
                }
                result = true;
            }
            else {
                throw ExceptionMap.getSingleton().getCustomException(-2147220941);
            }
            return result;
        }

        #endregion

        #region method: [private]isPathValid
        /// <summary>
        /// Returns true or throws. A null collector raises one mapped exception, and a valid sketch
        /// line whose sketch is already consumed raises another. All other items, including invalid
        /// ones, are passed over.
        /// </summary>
        private bool isPathValid(ValreVo.IObjectCollector path) {
            RenvonixPartFeatures renvonixPartFeatureS = this;
            if (path == null) {
                throw ExceptionMap.getSingleton().getCustomException(-2147220936);
            }
            // The collector's Enum must be an EnumVariant, since it is cast to that type.
            EnumVariant enumVariant = (EnumVariant)path.Enum;
            while (enumVariant.HasMoreElements()) {
                Object item = enumVariant.NextElement();
                if (renvonixPartFeatureS.isObjectValid(item)) {
                    if (item is RenvonixSketchLine) {
                        if (!((RenvonixSketchLine)item).get_Sketch().IsConsumed) {
                            continue;
                        }
                        throw ExceptionMap.getSingleton().getCustomException(-2147220940);
                    }
                }
            }
            return true;
        }

        #endregion

        #region method: [private, static]checkDraftAngle
        /// <summary>
        /// Strict bounds: the angle must be greater than MIN_DRAFT_ANGLE and less than
        /// MAX_DRAFT_ANGLE, so an angle equal to either bound is rejected.
        /// </summary>
        private static bool checkDraftAngle(AngleUV angle) {
            int inRange;
            if (!angle.isGreaterThan(DraftSketchConstants.MIN_DRAFT_ANGLE) || !angle.isLessThan(DraftSketchConstants.MAX_DRAFT_ANGLE)) {
                inRange = 0;
            }
            else {
                inRange = 1;
            }
            return inRange != 0;
        }

        #endregion

        #region method: [private]executeExtrusion
        /// <summary>
        /// Shared extrusion builder. It validates the end condition and the sketch, optionally
        /// builds a draft angle, and builds a depth for distance-type ends. It then picks a
        /// direction producer, creates the matching boundary condition, and commits the operation
        /// only if validExtrudeDirection accepts that condition.
        /// </summary>
        private ValreVo.IADExtrusionFeature executeExtrusion(ValreVo.IADSketch sketch, object depth, ValreVo.ADPartFeatureEndCondition endCondition, ValreVo.IADOccurrence toGeometryOcc, object toGeometryObject, double toGeometryOffset, ValreVo.ADDirectionType direction, ValreVo.IADOccurrence pDirectionOcc, object pDirectionObject, bool isDirecionReversed, object draftAngle, bool IsOutwardDraft, String name, String depthParameterName, String angleParameterName, BooleanOperator @operator) {
            // draft is always true, so outward below equals !IsOutwardDraft.
            bool draft = true;
            RenvonixPartFeatures renvonixPartFeatureS = this;
            IDesignMember toGeometryMember = null;
            IDesignSession designSession = null;
            IParameterTransaction parameterTransaction = null;
            Object changeToken = null;
            // AD_DISTANCE, AD_MID_PLANE, AD_TO_NEXT and AD_TO_GEOMETRY are accepted for either
            // operator, and AD_THROUGH_ALL only with SUBTRACTION_OPERATOR. Anything else throws at
            // the bottom, outside the try.
            if (endCondition.Equals(ValreVo.ADPartFeatureEndCondition.AD_DISTANCE) || endCondition.Equals(ValreVo.ADPartFeatureEndCondition.AD_MID_PLANE) || endCondition.Equals(ValreVo.ADPartFeatureEndCondition.AD_TO_NEXT) || endCondition.Equals(ValreVo.ADPartFeatureEndCondition.AD_TO_GEOMETRY) || (endCondition.Equals(ValreVo.ADPartFeatureEndCondition.AD_THROUGH_ALL) && @operator == BooleanOperator.SUBTRACTION_OPERATOR)) {
                // isSketchValid runs before the try, so a missing, open or consumed sketch throws
                // straight to the caller with nothing opened.
                if (renvonixPartFeatureS.isSketchValid(sketch)) {
                    try {
                        changeToken = this.session.startChanging();
                        IRemoteVectorProducerXYZ iGeometryProducerXYZ = null;
                        ITopologyObject iTopologyObject = null;
                        IDesignAxis iDesignAxis = null;
                        IRemote iRemote = null;
                        bool negateAngle = false;
                        IDesignMember iDesignMember = null;
                        IDoubleParameter doubleParameter = null;
                        IAngleParameter angleParameter = null;
                        designSession = (IDesignSession)this.session.getEngineeringSession();
                        parameterTransaction = designSession.openParameterTransaction();
                        angleParameter = null;
                        // The draft angle is optional: an unsupported type or a value converting
                        // to zero leaves angleParameter null, meaning no draft. With
                        // IsOutwardDraft false the angle is stored negated, so 0.1 becomes -0.1
                        // radians.
                        if (isVariantValid(draftAngle) && checkForValidAngleFromVariant(draftAngle)) {
                            angleParameter = designSession.newAngleParameter(null, AngleUV.ZERO);
                            if (!IsOutwardDraft) {
                                negateAngle = true;
                            }
                            renvonixPartFeatureS.processVariant(draftAngle, angleParameter, designSession, negateAngle);
                            if (angleParameterName != null && StringImpl.length(angleParameterName) > 0) {
                                designSession.setParameterName(angleParameter, angleParameterName);
                            }
                        }
                        // With no draft angle the bound check is skipped. Otherwise the stored
                        // angle, negated or not, must pass checkDraftAngle.
                        if (angleParameter == null || RenvonixPartFeatures.checkDraftAngle(angleParameter.getAngle())) {
                            // A depth is built only for AD_DISTANCE and AD_MID_PLANE. For the
                            // other end conditions, depth and depthParameterName are ignored and
                            // doubleParameter stays null.
                            if (endCondition.Equals(ValreVo.ADPartFeatureEndCondition.AD_DISTANCE) || endCondition.Equals(ValreVo.ADPartFeatureEndCondition.AD_MID_PLANE)) {
                                doubleParameter = designSession.newDoubleParameter(null, new Double(0));
                                renvonixPartFeatureS.processVariant(depth, doubleParameter, designSession, false);
                                if (Math.abs(doubleParameter.getDoubleValue()) <= 1e-06) {
                                    throw ExceptionMap.getSingleton().getCustomException(-2147220944);
                                }
                                if (depthParameterName != null && StringImpl.length(depthParameterName) > 0) {
                                    designSession.setParameterName(doubleParameter, depthParameterName);
                                }
                            }
                            // The sketch must be a RenvonixSketch. Its centroid producer supplies
                            // the start point for every end condition built below.
                            IDesignSketch iDesignSketch = (IDesignSketch)((RenvonixSketch)sketch).getSource();
                            IRemotePointProducerXYZ iPointProducerXYZ = iDesignSketch.getSketchCentroidProducer();
                            // The direction comes from the sketch normal, a valid edge, or a valid
                            // datum axis. An edge or axis that is missing, invalid or of the wrong
                            // type raises one mapped exception, and an unknown direction type
                            // raises another. The occurrence is optional, and the member stays
                            // null when it is absent.
                            if (direction.Equals(ValreVo.ADDirectionType.AD_ALONG_NORMAL)) {
                                iGeometryProducerXYZ = iDesignSketch.getNormalProducer();
                            }
                            else {
                                if (direction.Equals(ValreVo.ADDirectionType.AD_ALONG_EDGE)) {
                                    if (renvonixPartFeatureS.isObjectValid(pDirectionObject) && pDirectionObject is RenvonixEdge) {
                                        iTopologyObject = ((RenvonixEdge)pDirectionObject).getEdge();
                                        if (pDirectionOcc != null) {
                                            iDesignMember = (IDesignMember)((RenvonixOccurrence)pDirectionOcc).getMember();
                                        }
                                        iGeometryProducerXYZ = designSession.newTopologyDirectionProducer(iDesignMember, iTopologyObject);
                                    }
                                    else {
                                        throw ExceptionMap.getSingleton().getCustomException(-2147220734);
                                    }
                                }
                                else {
                                    if (direction.Equals(ValreVo.ADDirectionType.AD_ALONG_AXIS)) {
                                        if (renvonixPartFeatureS.isObjectValid(pDirectionObject) && pDirectionObject is ObnoFenAxis) {
                                            iDesignAxis = ((ObnoFenAxis)pDirectionObject).get_Axis();
                                            if (pDirectionOcc != null) {
                                                iDesignMember = (IDesignMember)((RenvonixOccurrence)pDirectionOcc).getMember();
                                            }
                                            // The same axis object is passed both as the axis and
                                            // as the second argument of newAxisDirectionProducer.
                                            iGeometryProducerXYZ = designSession.newAxisDirectionProducer(iDesignMember, iDesignAxis, iDesignAxis);
                                        }
                                        else {
                                            throw ExceptionMap.getSingleton().getCustomException(-2147220734);
                                        }
                                    }
                                    else {
                                        throw ExceptionMap.getSingleton().getCustomException(-2147220735);
                                    }
                                }
                            }
                            // The face or plane is resolved only for AD_TO_GEOMETRY with a valid
                            // target. An absent or invalid target leaves the member and target
                            // null, and they are passed into the offset end condition as they are.
                            if (endCondition.Equals(ValreVo.ADPartFeatureEndCondition.AD_TO_GEOMETRY) && renvonixPartFeatureS.isObjectValid(toGeometryObject)) {
                                if (toGeometryOcc != null) {
                                    toGeometryMember = (IDesignMember)((RenvonixOccurrence)toGeometryOcc).getMember();
                                }
                                if (toGeometryObject is RenvonixFace) {
                                    RenvonixFace renvonixFace = (RenvonixFace)toGeometryObject;
                                    iRemote = renvonixFace.getFace();
                                }
                                else {
                                    if (toGeometryObject is ObnoFenPlane) {
                                        ObnoFenPlane obnoFenPlane = (ObnoFenPlane)toGeometryObject;
                                        iRemote = obnoFenPlane.get_Plane();
                                    }
                                    else {
                                        throw ExceptionMap.getSingleton().getCustomException(-2147220942);
                                    }
                                }
                            }
                            IBoundaryCondition iBoundaryCondition = null;
                            ValreVo.ADPartFeatureEndCondition aDPartFeatureEndCondition = endCondition;
                            // One boundary condition is built per end condition. toGeometryOffset
                            // is used only by AD_TO_GEOMETRY, and the depth only by the blind and
                            // mid-plane cases.
                            switch (aDPartFeatureEndCondition) {
                                case ValreVo.ADPartFeatureEndCondition.AD_DISTANCE: {
                                    iBoundaryCondition = designSession.newBlindEndCondition(iPointProducerXYZ, iGeometryProducerXYZ, doubleParameter, isDirecionReversed);
                                    break;
                                }
                                case ValreVo.ADPartFeatureEndCondition.AD_MID_PLANE: {
                                    iBoundaryCondition = designSession.newMidPlaneCondition(iPointProducerXYZ, iGeometryProducerXYZ, doubleParameter, isDirecionReversed);
                                    break;
                                }
                                case ValreVo.ADPartFeatureEndCondition.AD_TO_GEOMETRY: {
                                    iBoundaryCondition = designSession.newOffsetTopologyEndCondition(iPointProducerXYZ, iGeometryProducerXYZ, toGeometryMember, iRemote, toGeometryOffset, isDirecionReversed);
                                    break;
                                }
                                case ValreVo.ADPartFeatureEndCondition.AD_THROUGH_ALL: {
                                    iBoundaryCondition = designSession.newThroughAllEndCondition(iPointProducerXYZ, iGeometryProducerXYZ, isDirecionReversed);
                                    break;
                                }
                                case ValreVo.ADPartFeatureEndCondition.AD_TO_NEXT: {
                                    iBoundaryCondition = designSession.newToNextEndCondition(iPointProducerXYZ, iGeometryProducerXYZ, isDirecionReversed);
                                    break;
                                }
                                default: {
                                    throw ExceptionMap.getSingleton().getCustomException(-2147220987);
                                }
                            }
                            // A condition whose direction lies in the sketch plane raises the
                            // mapped exception instead of creating an operation.
                            if (renvonixPartFeatureS.validExtrudeDirection(iBoundaryCondition, iDesignSketch.getPlane())) {
                                IDesignOperationFactory designOperationFactory = designSession.getOperationFactory();
                                IDoubleParameter doubleParameter2 = null, doubleParameter3 = null;
                                int mode = 2;
                                // With IsOutwardDraft false, the angle was negated above and
                                // outward is true here; with it true, the angle keeps its sign and
                                // outward is false. mode and the two null double parameters are
                                // passed as given.
                                bool outward = !IsOutwardDraft == draft;
                                ITopologyOperation iTopologyOperation = designOperationFactory.newExtrudeSketchOperation(iDesignSketch, iBoundaryCondition, angleParameter, doubleParameter2, doubleParameter3, outward, mode, @operator);
                                designSession.newCurrentState(parameterTransaction, iTopologyOperation, name);
                                parameterTransaction = null;
                                if (iTopologyOperation.getState().hasErrors()) {
                                    renvonixPartFeatureS.throwErrorOfOperation(iTopologyOperation);
                                }
                                ValreVo.IADExtrusionFeature iADExtrusionFeature = iTopologyOperation == null ? null : (RenvonixExtrusionFeature)this.session.getAutomationWrapper(iTopologyOperation.getState());
                                return iADExtrusionFeature;
                            }
                            else {
                                throw ExceptionMap.getSingleton().getCustomException(-2147220937);
                            }
                        }
                        else {
                            throw ExceptionMap.getSingleton().getCustomException(-2147220939);
                        }
                    }
                    catch (global::System.Exception throwable) {
                        java.lang.Throwable throwable2;
                        java.lang.Throwable throwable3 = (throwable2 = ThrowableWrapper.wrapThrowable(throwable));
                        ExceptionMap.getSingleton().handleException(throwable2);
                    }
                    finally {
                        this.session.stopChanging(changeToken);
                        if (parameterTransaction != null) {
                            if (parameterTransaction.isOpen()) {
                                designSession.cancelParameterTransaction();
                            }
                            parameterTransaction = null;
                        }
                    }
                }
            }
            else {
                // Rejected end conditions throw here, outside the try, before any session change
                // has started.
                throw ExceptionMap.getSingleton().getCustomException(-2147220935);
            }
            return null;
        }

        #endregion

        #region method: [private]executeRevolveFeature
        /// <summary>
        /// Revolves a closed, unconsumed sketch about an axis taken from a datum axis, an edge or a
        /// sketch line. A missing or invalid axis object skips all work and returns null without an
        /// exception. A valid object of another type raises the mapped exception.
        /// </summary>
        private ValreVo.IADRevolutionFeature executeRevolveFeature(ValreVo.IADSketch sketch, ValreVo.IADOccurrence axisOcc, object axisObject, object revolveAngle, String name, BooleanOperator @operator) {
            RenvonixPartFeatures renvonixPartFeatureS = this;
            IDesignSession designSession = (IDesignSession)this.session.getEngineeringSession();
            IParameterTransaction parameterTransaction = null;
            Object changeToken = null;
            if (renvonixPartFeatureS.isSketchValid(sketch)) {
                try {
                    changeToken = this.session.startChanging();
                    IRemoteAxisProducerXYZ iAxisProducerXYZ = null;
                    IDesignSketch iDesignSketch = null;
                    AxisXYZ axisXYZ = null;
                    if (renvonixPartFeatureS.isObjectValid(axisObject)) {
                        if (axisObject is ObnoFenAxis) {
                            iAxisProducerXYZ = ((ObnoFenAxis)axisObject).get_Axis();
                            axisXYZ = iAxisProducerXYZ.getAxis();
                        }
                        else {
                            if (axisObject is RenvonixEdge) {
                                iAxisProducerXYZ = ((RenvonixEdge)axisObject).getEdge();
                                axisXYZ = iAxisProducerXYZ.getAxis();
                            }
                            else {
                                // For a sketch line, the axis producer is built from the line's
                                // own sketch, which can differ from the profile sketch being
                                // revolved.
                                if (axisObject is RenvonixSketchLine) {
                                    IBlockPrimitive iBlockPrimitive = (IBlockPrimitive)((RenvonixSketchLine)axisObject).getSource();
                                    RenvonixSketch renvonixSketch = (RenvonixSketch)((RenvonixSketchLine)axisObject).get_Sketch();
                                    IDesignSketch iDesignSketch2 = (IDesignSketch)renvonixSketch.getSource();
                                    iAxisProducerXYZ = designSession.newSketchLineAxisProducer(iDesignSketch2, iBlockPrimitive);
                                    axisXYZ = iAxisProducerXYZ.getAxis();
                                }
                                else {
                                    throw ExceptionMap.getSingleton().getCustomException(-2147220931);
                                }
                            }
                        }
                        iDesignSketch = (IDesignSketch)((RenvonixSketch)sketch).getSource();
                        // The axis must not be parallel to the sketch normal. Example: normal
                        // (0,0,1) with axis direction (0,0,1) raises the mapped exception, while
                        // an axis in the sketch plane such as (1,0,0) passes.
                        if (!axisXYZ.direction.isParallel(iDesignSketch.getPlane().normal)) {
                            parameterTransaction = designSession.openParameterTransaction();
                            IAngleParameter angleParameter = null;
                            // The angle needs only a supported type. Unlike the draft angles, a
                            // value of zero is not rejected here; the value is stored as radians.
                            if (isVariantValid(revolveAngle)) {
                                angleParameter = designSession.newAngleParameter(null, AngleUV.ZERO);
                                renvonixPartFeatureS.processVariant(revolveAngle, angleParameter, designSession, false);
                            }
                            IDoubleParameter doubleParameter = null;
                            IDoubleParameter doubleParameter2 = null;
                            int mode = 2;
                            // angleParameter is null only when the angle variant had an
                            // unsupported type, and that case raises the mapped exception.
                            if (angleParameter != null) {
                                IDesignOperationFactory designOperationFactory = designSession.getOperationFactory();
                                iDesignSketch = (IDesignSketch)((RenvonixSketch)sketch).getSource();
                                ITopologyOperation iTopologyOperation = designOperationFactory.newRevolveSketchOperation(iDesignSketch, iAxisProducerXYZ, angleParameter, doubleParameter, doubleParameter2, mode, @operator);
                                designSession.newCurrentState(parameterTransaction, iTopologyOperation, name);
                                parameterTransaction = null;
                                if (iTopologyOperation.getState().hasErrors()) {
                                    renvonixPartFeatureS.throwErrorOfOperation(iTopologyOperation);
                                }
                                ValreVo.IADRevolutionFeature iADRevolutionFeature = iTopologyOperation == null ? null : (RenvonixRevolutionFeature)this.session.getAutomationWrapper(iTopologyOperation.getState());
                                return iADRevolutionFeature;
                            }
                            else {
                                throw ExceptionMap.getSingleton().getCustomException(-2147220939);
                            }
                        }
                        else {
                            throw ExceptionMap.getSingleton().getCustomException(-2147220937);
                        }
                    }
                }
                catch (global::System.Exception throwable) {
                    java.lang.Throwable throwable2;
                    java.lang.Throwable throwable3 = (throwable2 = ThrowableWrapper.wrapThrowable(throwable));
                    ExceptionMap.getSingleton().handleException(throwable2);
                }
                finally {
                    this.session.stopChanging(changeToken);
                    if (parameterTransaction != null) {
                        if (parameterTransaction.isOpen()) {
                            designSession.cancelParameterTransaction();
                        }
                        parameterTransaction = null;
                    }
                }
            }
            return null;
        }

        #endregion

        #region method: [private]executeSweep
        /// <summary>
        /// Sweeps the profile sketch along a path made of sketches and edges. Only AD_TO_GEOMETRY
        /// and AD_TO_END_OF_PATH are accepted. They are remapped to AD_MID_PLANE and AD_DISTANCE
        /// before reaching the factory as integers. All validation happens inside the try, so every
        /// rejection goes through ExceptionMap.
        /// </summary>
        private ValreVo.IADSweepFeature executeSweep(ValreVo.IADSketch profileSketch, ValreVo.IObjectCollector pathSketch, bool isRigid, ValreVo.ADPartFeatureEndCondition endCondition, ValreVo.IADOccurrence toGeometryOcc, object toGeometryObject, double toGeometryOffset, object draftAngle, bool isOutwardDraft, String name, BooleanOperator @operator) {
            RenvonixPartFeatures renvonixPartFeatureS = this;
            IDesignMember iDesignMember = null;
            IDesignSession designSession = null;
            IParameterTransaction parameterTransaction = null;
            Object changeToken = null;
            try {
                changeToken = this.session.startChanging();
                IRemote iRemote = null;
                bool draftOutward = false;
                Sequence sequence = new Array();
                if (pathSketch != null) {
                    ValreVo.DIEnum itemEnum = null;
                    itemEnum = pathSketch.Enum;
                    while (itemEnum.HasMoreElements()) {
                        Object item = itemEnum.NextElement();
                        // Path items are taken in collector order. A sketch contributes its
                        // IDesignSketch and an edge its topology edge. Anything else, including
                        // null, raises the mapped exception. These items are not passed through
                        // isObjectValid here.
                        if (item is RenvonixSketch) {
                            sequence.add((IDesignSketch)((RenvonixSketch)item).getSource());
                            continue;
                        }
                        if (item is RenvonixEdge) {
                            sequence.add(((RenvonixEdge)item).getEdge());
                            continue;
                        }
                        throw ExceptionMap.getSingleton().getCustomException(-2147220928);
                    }
                }
                else {
                    throw ExceptionMap.getSingleton().getCustomException(-2147220928);
                }
                designSession = (IDesignSession)this.session.getEngineeringSession();
                // Example: AD_TO_GEOMETRY becomes AD_MID_PLANE, which then requires a target face
                // or plane below. AD_TO_END_OF_PATH becomes AD_DISTANCE and sends a null member
                // and a null target to the factory.
                if (endCondition.Equals(ValreVo.ADPartFeatureEndCondition.AD_TO_GEOMETRY)) {
                    endCondition = ValreVo.ADPartFeatureEndCondition.AD_MID_PLANE;
                }
                else {
                    if (endCondition.Equals(ValreVo.ADPartFeatureEndCondition.AD_TO_END_OF_PATH)) {
                        endCondition = ValreVo.ADPartFeatureEndCondition.AD_DISTANCE;
                    }
                    else {
                        throw ExceptionMap.getSingleton().getCustomException(-2147220935);
                    }
                }
                // Either check throws when it fails, so this if is always taken when both return.
                if (renvonixPartFeatureS.isSketchValid(profileSketch) && renvonixPartFeatureS.isPathValid(pathSketch)) {
                    if (endCondition == ValreVo.ADPartFeatureEndCondition.AD_MID_PLANE) {
                        if (renvonixPartFeatureS.isObjectValid(toGeometryObject) && toGeometryObject is RenvonixFace) {
                            RenvonixFace renvonixFace = (RenvonixFace)toGeometryObject;
                            iRemote = renvonixFace.getFace();
                        }
                        else {
                            if (renvonixPartFeatureS.isObjectValid(toGeometryObject) && toGeometryObject is ObnoFenPlane) {
                                ObnoFenPlane obnoFenPlane = (ObnoFenPlane)toGeometryObject;
                                iRemote = obnoFenPlane.get_Plane();
                            }
                            else {
                                throw ExceptionMap.getSingleton().getCustomException(-2147220942);
                            }
                        }
                        if (toGeometryOcc != null) {
                            iDesignMember = (IDesignMember)((RenvonixOccurrence)toGeometryOcc).getMember();
                        }
                    }
                    IDesignSketch iDesignSketch = (IDesignSketch)((RenvonixSketch)profileSketch).getSource();
                    parameterTransaction = designSession.openParameterTransaction();
                    IAngleParameter angleParameter = null;
                    // The draft angle is optional. With isOutwardDraft false, draftOutward is true
                    // and the angle is stored negated.
                    if (isVariantValid(draftAngle) && checkForValidAngleFromVariant(draftAngle)) {
                        angleParameter = designSession.newAngleParameter(null, AngleUV.ZERO);
                        if (!isOutwardDraft) {
                            draftOutward = true;
                        }
                        renvonixPartFeatureS.processVariant(draftAngle, angleParameter, designSession, draftOutward);
                    }
                    if (angleParameter == null || RenvonixPartFeatures.checkDraftAngle(angleParameter.getAngle())) {
                        IDoubleParameter doubleParameter = null;
                        IDoubleParameter doubleParameter2 = null;
                        int mode = 2;
                        IDesignOperationFactory designOperationFactory = designSession.getOperationFactory();
                        // The remapped end condition is cast to int for the factory, along with
                        // the target member, the target and toGeometryOffset.
                        ITopologyOperation iTopologyOperation = designOperationFactory.newSweepSketchOperation(iDesignSketch, sequence, angleParameter, doubleParameter, doubleParameter2, isRigid, mode, @operator, (int)endCondition, iDesignMember, iRemote, toGeometryOffset);
                        designSession.newCurrentState(parameterTransaction, iTopologyOperation, name);
                        parameterTransaction = null;
                        if (iTopologyOperation.getState().hasErrors()) {
                            renvonixPartFeatureS.throwErrorOfOperation(iTopologyOperation);
                        }
                        ValreVo.IADSweepFeature iADSweepFeature = iTopologyOperation == null ? null : (RenvonixSweepFeature)this.session.getAutomationWrapper(iTopologyOperation.getState());
                        return iADSweepFeature;
                    }
                    else {
                        throw ExceptionMap.getSingleton().getCustomException(-2147220939);
                    }
                }
            }
            catch (global::System.Exception throwable) {
                java.lang.Throwable throwable2;
                java.lang.Throwable throwable3 = (throwable2 = ThrowableWrapper.wrapThrowable(throwable));
                ExceptionMap.getSingleton().handleException(throwable2);
            }
            finally {
                this.session.stopChanging(changeToken);
                if (parameterTransaction != null) {
                    if (parameterTransaction.isOpen()) {
                        designSession.cancelParameterTransaction();
                    }
                    parameterTransaction = null;
                }
            }
            return null;
        }

        #endregion

        #region method: [private]executeHole
        /// <summary>
        /// Shared hole builder. The hole starts at the sketch centroid along the sketch normal, and
        /// its extent comes from one of three depth conditions. Its size values are checked for the
        /// chosen hole type, then a Hole object is built and committed through newHoleOperation
        /// with an optional tapped thread. Unlike the extrusions, the sketch is not required to be
        /// closed here.
        /// </summary>
        private ValreVo.IADHoleFeature executeHole(ValreVo.IADSketch sketch, object depth, object diameter, object drillAngle, object counterDepth, object counterDiameter, object counterAngle, bool isReversed, RenvonixTappedThreadInfo tappedThread, ValreVo.ADHoleDepthCondition depthCondition, ValreVo.IADOccurrence toGeometryOcc, object toGeometryObject, double toGeometryOffset, String name, String depthParameterName, ValreVo.ADHoleType holeType) {
            bool invertReversed = true;
            RenvonixPartFeatures renvonixPartFeatureS = this;
            IDesignMember iDesignMember = null;
            IDesignSession designSession = null;
            IParameterTransaction parameterTransaction = null;
            Object changeToken = null;
            try {
                changeToken = this.session.startChanging();
                IRemote iRemote = null;
                IRemoteVectorProducerXYZ iGeometryProducerXYZ = null;
                IDoubleParameter doubleParameter = null;
                designSession = (IDesignSession)this.session.getEngineeringSession();
                // The transaction is opened before the sketch is checked, so a rejected sketch
                // still leaves a transaction for the finally to cancel.
                parameterTransaction = designSession.openParameterTransaction();
                // The caller's reversal flag is inverted here, because invertReversed is always true.
                // Passing false builds the hole against the sketch normal, and passing true builds
                // it along the normal. Every boundary condition below receives the inverted value.
                isReversed ^= invertReversed;
                // A missing or invalid sketch raises one mapped exception and a consumed sketch
                // another, both inside the try.
                if (renvonixPartFeatureS.isObjectValid(sketch)) {
                    if (sketch.IsConsumed) {
                        throw ExceptionMap.getSingleton().getCustomException(-2147220940);
                    }
                }
                else {
                    throw ExceptionMap.getSingleton().getCustomException(-2147220916);
                }
                IDesignSketch iDesignSketch = (IDesignSketch)((RenvonixSketch)sketch).getSource();
                IRemotePointProducerXYZ iPointProducerXYZ = iDesignSketch.getSketchCentroidProducer();
                iGeometryProducerXYZ = iDesignSketch.getNormalProducer();
                // Only AD_BLIND, AD_THROUGH_ALL and AD_TO_GEOMETRY are accepted. Any other value
                // raises the mapped exception before parameters are built.
                if (!depthCondition.Equals(ValreVo.ADHoleDepthCondition.AD_BLIND) && !depthCondition.Equals(ValreVo.ADHoleDepthCondition.AD_THROUGH_ALL) && !depthCondition.Equals(ValreVo.ADHoleDepthCondition.AD_TO_GEOMETRY)) {
                    throw ExceptionMap.getSingleton().getCustomException(-2147220935);
                }
                // Only a blind hole reads depth, which must be a non-zero value. The other
                // conditions ignore depth and depthParameterName.
                if (depthCondition.Equals(ValreVo.ADHoleDepthCondition.AD_BLIND)) {
                    doubleParameter = designSession.newDoubleParameter(null, new Double(0));
                    renvonixPartFeatureS.processVariant(depth, doubleParameter, designSession, false);
                    if (Math.abs(doubleParameter.getDoubleValue()) <= 1e-06) {
                        throw ExceptionMap.getSingleton().getCustomException(-2147220944);
                    }
                    if (depthParameterName != null && StringImpl.length(depthParameterName) > 0) {
                        designSession.setParameterName(doubleParameter, depthParameterName);
                    }
                }
                // For AD_TO_GEOMETRY the target is resolved as in executeExtrusion, and an absent
                // or invalid target is passed on as null.
                if (depthCondition.Equals(ValreVo.ADHoleDepthCondition.AD_TO_GEOMETRY) && renvonixPartFeatureS.isObjectValid(toGeometryObject)) {
                    if (toGeometryOcc != null) {
                        iDesignMember = (IDesignMember)((RenvonixOccurrence)toGeometryOcc).getMember();
                    }
                    if (toGeometryObject is RenvonixFace) {
                        RenvonixFace renvonixFace = (RenvonixFace)toGeometryObject;
                        iRemote = renvonixFace.getFace();
                    }
                    else {
                        if (toGeometryObject is ObnoFenPlane) {
                            ObnoFenPlane obnoFenPlane = (ObnoFenPlane)toGeometryObject;
                            iRemote = obnoFenPlane.get_Plane();
                        }
                        else {
                            throw ExceptionMap.getSingleton().getCustomException(-2147220942);
                        }
                    }
                }
                IBoundaryCondition iBoundaryCondition = null;
                ValreVo.ADHoleDepthCondition aDHoleDepthCondition = depthCondition;
                switch (aDHoleDepthCondition) {
                    case ValreVo.ADHoleDepthCondition.AD_BLIND: {
                        iBoundaryCondition = designSession.newBlindEndCondition(iPointProducerXYZ, iGeometryProducerXYZ, doubleParameter, isReversed);
                        break;
                    }
                    case ValreVo.ADHoleDepthCondition.AD_THROUGH_ALL: {
                        iBoundaryCondition = designSession.newThroughAllEndCondition(iPointProducerXYZ, iGeometryProducerXYZ, isReversed);
                        break;
                    }
                    case ValreVo.ADHoleDepthCondition.AD_TO_GEOMETRY: {
                        iBoundaryCondition = designSession.newOffsetTopologyEndCondition(iPointProducerXYZ, iGeometryProducerXYZ, iDesignMember, iRemote, toGeometryOffset, isReversed);
                        break;
                    }
                    default: {
                        throw ExceptionMap.getSingleton().getCustomException(-2147220987);
                    }
                }
                // getdoubleValueFromVariant turns null, unsupported types and unparsable strings
                // into 0, so all of them fail this test. Example: 5 passes, while "abc" or 0
                // raises the mapped exception.
                if (RenvonixPartFeatures.getdoubleValueFromVariant(diameter) <= 0) {
                    throw ExceptionMap.getSingleton().getCustomException(-2147220943);
                }
                Hole hole = null;
                ValreVo.ADHoleType aDHoleType = holeType;
                switch (aDHoleType) {
                    case ValreVo.ADHoleType.AD_SIMPLE_HOLE: {
                        // Hole sizes are read as plain doubles at this point, not as parameters;
                        // only a blind depth is a parameter. Angles are read as radians with
                        // AngleUV.fromRadians.
                        hole = new SimpleHole(RenvonixPartFeatures.getdoubleValueFromVariant(diameter), iBoundaryCondition);
                        break;
                    }
                    case ValreVo.ADHoleType.AD_SIMPLE_DRILLED_HOLE: {
                        if (checkForValidAngleFromVariant(drillAngle)) {
                            hole = new SimpleDrilledHole(RenvonixPartFeatures.getdoubleValueFromVariant(diameter), AngleUV.fromRadians(RenvonixPartFeatures.getdoubleValueFromVariant(drillAngle)), iBoundaryCondition);
                        }
                        else {
                            throw ExceptionMap.getSingleton().getCustomException(-2147220939);
                        }
                        break;
                    }
                    case ValreVo.ADHoleType.AD_TAPERED_HOLE: {
                        // For tapered holes, counterDiameter holds the major diameter and must be
                        // positive. TaperedHole receives it before the minor diameter held in
                        // diameter.
                        if (RenvonixPartFeatures.getdoubleValueFromVariant(counterDiameter) > 0) {
                            hole = new TaperedHole(RenvonixPartFeatures.getdoubleValueFromVariant(counterDiameter), RenvonixPartFeatures.getdoubleValueFromVariant(diameter), iBoundaryCondition);
                        }
                        else {
                            throw ExceptionMap.getSingleton().getCustomException(-2147220943);
                        }
                        break;
                    }
                    case ValreVo.ADHoleType.AD_TAPERED_DRILLED_HOLE: {
                        if (checkForValidAngleFromVariant(drillAngle)) {
                            if (RenvonixPartFeatures.getdoubleValueFromVariant(counterDiameter) > 0) {
                                hole = new TaperedDrilledHole(RenvonixPartFeatures.getdoubleValueFromVariant(counterDiameter), RenvonixPartFeatures.getdoubleValueFromVariant(diameter), AngleUV.fromRadians(RenvonixPartFeatures.getdoubleValueFromVariant(drillAngle)), iBoundaryCondition);
                            }
                            else {
                                throw ExceptionMap.getSingleton().getCustomException(-2147220943);
                            }
                        }
                        else {
                            throw ExceptionMap.getSingleton().getCustomException(-2147220939);
                        }
                        break;
                    }
                    case ValreVo.ADHoleType.AD_COUNTER_SUNK_HOLE: {
                        if (checkForValidAngleFromVariant(counterAngle)) {
                            if (RenvonixPartFeatures.getdoubleValueFromVariant(counterDiameter) > 0) {
                                hole = new CounterSunkHole(RenvonixPartFeatures.getdoubleValueFromVariant(counterDiameter), RenvonixPartFeatures.getdoubleValueFromVariant(diameter), AngleUV.fromRadians(RenvonixPartFeatures.getdoubleValueFromVariant(counterAngle)), iBoundaryCondition);
                            }
                            else {
                                throw ExceptionMap.getSingleton().getCustomException(-2147220943);
                            }
                        }
                        else {
                            throw ExceptionMap.getSingleton().getCustomException(-2147220939);
                        }
                        break;
                    }
                    case ValreVo.ADHoleType.AD_COUNTER_SUNK_DRILLED_HOLE: {
                        // Checks run in a fixed order, each with its own exception: drill angle,
                        // then countersink angle, then countersink diameter.
                        if (checkForValidAngleFromVariant(drillAngle)) {
                            if (checkForValidAngleFromVariant(counterAngle)) {
                                if (RenvonixPartFeatures.getdoubleValueFromVariant(counterDiameter) > 0) {
                                    hole = new CounterSunkDrilledHole(RenvonixPartFeatures.getdoubleValueFromVariant(counterDiameter), RenvonixPartFeatures.getdoubleValueFromVariant(diameter), AngleUV.fromRadians(RenvonixPartFeatures.getdoubleValueFromVariant(drillAngle)), AngleUV.fromRadians(RenvonixPartFeatures.getdoubleValueFromVariant(counterAngle)), iBoundaryCondition);
                                }
                                else {
                                    throw ExceptionMap.getSingleton().getCustomException(-2147220943);
                                }
                            }
                            else {
                                throw ExceptionMap.getSingleton().getCustomException(-2147220939);
                            }
                        }
                        else {
                            throw ExceptionMap.getSingleton().getCustomException(-2147220939);
                        }
                        break;
                    }
                    case ValreVo.ADHoleType.AD_COUNTER_BORED_HOLE: {
                        // The counterbore diameter is checked before the counterbore depth. A
                        // non-positive diameter and a non-positive depth raise different mapped
                        // exceptions.
                        if (RenvonixPartFeatures.getdoubleValueFromVariant(counterDiameter) > 0) {
                            if (RenvonixPartFeatures.getdoubleValueFromVariant(counterDepth) > 0) {
                                hole = new CounterBoredHole(RenvonixPartFeatures.getdoubleValueFromVariant(counterDiameter), RenvonixPartFeatures.getdoubleValueFromVariant(counterDepth), RenvonixPartFeatures.getdoubleValueFromVariant(diameter), iBoundaryCondition);
                            }
                            else {
                                throw ExceptionMap.getSingleton().getCustomException(-2147220944);
                            }
                        }
                        else {
                            throw ExceptionMap.getSingleton().getCustomException(-2147220943);
                        }
                        break;
                    }
                    case ValreVo.ADHoleType.AD_COUNTER_BORED_DRILLED_HOLE: {
                        if (checkForValidAngleFromVariant(drillAngle)) {
                            if (RenvonixPartFeatures.getdoubleValueFromVariant(counterDiameter) > 0) {
                                if (RenvonixPartFeatures.getdoubleValueFromVariant(counterDepth) > 0) {
                                    hole = new CounterBoredDrilledHole(RenvonixPartFeatures.getdoubleValueFromVariant(counterDiameter), RenvonixPartFeatures.getdoubleValueFromVariant(counterDepth), RenvonixPartFeatures.getdoubleValueFromVariant(diameter), AngleUV.fromRadians(RenvonixPartFeatures.getdoubleValueFromVariant(drillAngle)), iBoundaryCondition);
                                }
                                else {
                                    throw ExceptionMap.getSingleton().getCustomException(-2147220944);
                                }
                            }
                            else {
                                throw ExceptionMap.getSingleton().getCustomException(-2147220943);
                            }
                        }
                        else {
                            throw ExceptionMap.getSingleton().getCustomException(-2147220939);
                        }
                        break;
                    }
                    case ValreVo.ADHoleType.AD_COUNTER_DRILLED_HOLE: {
                        if (checkForValidAngleFromVariant(counterAngle)) {
                            if (RenvonixPartFeatures.getdoubleValueFromVariant(counterDiameter) > 0) {
                                if (RenvonixPartFeatures.getdoubleValueFromVariant(counterDepth) > 0) {
                                    hole = new CounterDrilledHole(RenvonixPartFeatures.getdoubleValueFromVariant(counterDiameter), RenvonixPartFeatures.getdoubleValueFromVariant(counterDepth), RenvonixPartFeatures.getdoubleValueFromVariant(diameter), AngleUV.fromRadians(RenvonixPartFeatures.getdoubleValueFromVariant(counterAngle)), iBoundaryCondition);
                                }
                                else {
                                    throw ExceptionMap.getSingleton().getCustomException(-2147220944);
                                }
                            }
                            else {
                                throw ExceptionMap.getSingleton().getCustomException(-2147220943);
                            }
                        }
                        else {
                            throw ExceptionMap.getSingleton().getCustomException(-2147220939);
                        }
                        break;
                    }
                    case ValreVo.ADHoleType.AD_COUNTER_DRILLED_DRILLED_HOLE: {
                        if (checkForValidAngleFromVariant(drillAngle)) {
                            if (checkForValidAngleFromVariant(counterAngle)) {
                                if (RenvonixPartFeatures.getdoubleValueFromVariant(counterDiameter) > 0) {
                                    if (RenvonixPartFeatures.getdoubleValueFromVariant(counterDepth) > 0) {
                                        // CounterDrilledDrilledHole takes its arguments in a
                                        // different order from its neighbours: counter diameter,
                                        // counter depth, counter angle, diameter, then drill
                                        // angle.
                                        hole = new CounterDrilledDrilledHole(RenvonixPartFeatures.getdoubleValueFromVariant(counterDiameter), RenvonixPartFeatures.getdoubleValueFromVariant(counterDepth), AngleUV.fromRadians(RenvonixPartFeatures.getdoubleValueFromVariant(counterAngle)), RenvonixPartFeatures.getdoubleValueFromVariant(diameter), AngleUV.fromRadians(RenvonixPartFeatures.getdoubleValueFromVariant(drillAngle)), iBoundaryCondition);
                                    }
                                    else {
                                        throw ExceptionMap.getSingleton().getCustomException(-2147220944);
                                    }
                                }
                                else {
                                    throw ExceptionMap.getSingleton().getCustomException(-2147220943);
                                }
                            }
                            else {
                                throw ExceptionMap.getSingleton().getCustomException(-2147220939);
                            }
                        }
                        else {
                            throw ExceptionMap.getSingleton().getCustomException(-2147220939);
                        }
                        break;
                    }
                    default: {
                        throw ExceptionMap.getSingleton().getCustomException(-2147220987);
                    }
                }
                // A thread is attached only when one was given and reports itself valid. An
                // invalid thread is skipped without an error.
                if (tappedThread != null && tappedThread.get_IsValidThread()) {
                    hole.setTappedThread(tappedThread.getTappedThread());
                }
                IDesignOperationFactory designOperationFactory = designSession.getOperationFactory();
                // The operation pairs the sketch with the fully built Hole, and the boundary
                // condition travels inside the Hole.
                ITopologyOperation iTopologyOperation = designOperationFactory.newHoleOperation(iDesignSketch, hole);
                designSession.newCurrentState(parameterTransaction, iTopologyOperation, name);
                parameterTransaction = null;
                if (iTopologyOperation.getState().hasErrors()) {
                    renvonixPartFeatureS.throwErrorOfOperation(iTopologyOperation);
                }
                ValreVo.IADHoleFeature iADHoleFeature = iTopologyOperation == null ? null : (RenvonixHoleFeature)this.session.getAutomationWrapper(iTopologyOperation.getState());
                return iADHoleFeature;
            }
            catch (global::System.Exception throwable) {
                java.lang.Throwable throwable2;
                java.lang.Throwable throwable3 = (throwable2 = ThrowableWrapper.wrapThrowable(throwable));
                ExceptionMap.getSingleton().handleException(throwable2);
            }
            finally {
                this.session.stopChanging(changeToken);
                if (parameterTransaction != null) {
                    if (parameterTransaction.isOpen()) {
                        designSession.cancelParameterTransaction();
                    }
                    parameterTransaction = null;
                }
            }
            return null;
        }

        #endregion

        #region method: [private, vj_throws_java_lang_Exception]throwErrorOfOperation
        /// <summary>
        /// Throws when the operation's state has errors and returns normally otherwise. The first
        /// error with a non-blank message is passed to getCombinedException with the mapped code
        /// and a " : " separator. If every message is null or blank, the mapped code is thrown
        /// alone. Each entry of getErrors is cast to ErrorState.
        /// </summary>
        [JavaThrownExceptions("1;java/lang/Exception;")]
        
        private void throwErrorOfOperation(IDesignOperation operation) {
            if (operation.getState().hasErrors()) {
                String errorMessage;
                Sequence errors = operation.getState().getErrors();
                Enumeration enumeration = errors.elements();
                while (enumeration.hasMoreElements()) {
                    ErrorState errorState = (ErrorState)enumeration.nextElement();
                    errorMessage = errorState.getMessage();
                    if (errorMessage != null && !StringImpl.trim(errorMessage).Equals("")) {
                        throw ExceptionMap.getSingleton().getCombinedException(-2147220706, errorMessage, " : ");
                    }
                }
                throw ExceptionMap.getSingleton().getCustomException(-2147220706);
            }
        }

        #endregion

        #region method: [private]getAutoEnum
        /// <summary>
        /// Copies the wrapper of each state into a new Array and wraps it in an EnumVariant, giving
        /// a snapshot of the current features. Any failure goes to ExceptionMap, and null is
        /// returned if that does not rethrow.
        /// </summary>
        private EnumVariant getAutoEnum() {
            try {
                Array featureWrappers = new Array();
                Enumeration enumeration = this.features.elements();
                while (enumeration.hasMoreElements()) {
                    IDesignState iDesignState = (IDesignState)enumeration.nextElement();
                    featureWrappers.add((RenvonixPartFeature)this.session.getAutomationWrapper(iDesignState));
                }
                return new EnumVariant(featureWrappers);
            }
            catch (global::System.Exception throwable) {
                java.lang.Throwable throwable2;
                java.lang.Throwable throwable3 = (throwable2 = ThrowableWrapper.wrapThrowable(throwable));
                ExceptionMap.getSingleton().handleException(throwable2);
            }
            return null;
        }

        #endregion

        #region method: [private]processVariant
        /// <summary>
        /// Writes a variant into a parameter through the design session. Int16, Int32, Double and
        /// Single values become a double, negated when isNegative is true. They are stored as
        /// AngleUV radians for angle parameters or as a Double otherwise. Strings are tried as
        /// plain numbers first and otherwise handled as equations. Other types raise the mapped
        /// exception.
        /// </summary>
        private void processVariant(object paramVariant, IParameter parameter, IDesignSession designSession, bool isNegative) {
            MeasurementFormat measurementFormat = null;
            // paramVariant must be non-null, since GetType is called on it. Most callers screen it
            // with isVariantValid first.
            global::System.Type type = paramVariant.GetType();
            int intValue = -1;
            double doubleValue = 0;
            switch (global::System.Type.GetTypeCode(type)) {
                case TypeCode.Int16:
                case TypeCode.Int32: {
                    if (global::System.Type.GetTypeCode(type).Equals(TypeCode.Int16)) {
                        intValue = (short) paramVariant;
                    }
                    if (global::System.Type.GetTypeCode(type).Equals(TypeCode.Int32)) {
                        intValue = (int) paramVariant;
                    }
                    // Negation happens on the integer: 5 with isNegative becomes -5 and then -5.0.
                    if (isNegative) {
                        intValue = -intValue;
                    }
                    doubleValue = intValue;
                    if (parameter is IAngleParameter) {
                        // Integers are taken as radians for angle parameters, so 1 means one
                        // radian.
                        AngleUV value5 = AngleUV.fromRadians(doubleValue);
                            designSession.setParameterValue(parameter, value5);
                    }
                    else {
                        Double value6 = new Double(doubleValue);
                            designSession.setParameterValue(parameter, value6);
                    }
                    break;
                }
                case TypeCode.Double: {
                    doubleValue = (double)paramVariant;
                    if (isNegative) {
                        doubleValue = -doubleValue;
                    }
                    if (parameter is IAngleParameter) {
                        AngleUV value7 = AngleUV.fromRadians(doubleValue);
                            designSession.setParameterValue(parameter, value7);
                    }
                    else {
                        Double value8 = new Double(doubleValue);
                            designSession.setParameterValue(parameter, value8);
                    }
                    break;
                }
                case TypeCode.String: {
                    String valueText = __n214b0f1c28eed475ce67c68b.genCastToString(paramVariant);
                    // The text first passes through ParametricsHelper.internalizeEquation, and
                    // both the number test and the equation path use the result.
                    valueText = ParametricsHelper.internalizeEquation(valueText);
                    // The measurement format comes from the angle parser for angle parameters and
                    // from the distance parser for all others.
                    measurementFormat = parameter is IAngleParameter ? this.angleParser.getFactory().newFormat() : this.distanceParser.getFactory().newFormat();
                    Double value = null;
                    try {
                        // If Double.valueOf accepts the internalized text, value holds the number.
                        // Otherwise the exception is swallowed, value stays null, and the text is
                        // treated as an equation below.
                        value = Double.valueOf(valueText);
                    }
                    catch (global::System.Exception throwable) {
                        java.lang.Throwable throwable2 = ThrowableWrapper.wrapThrowable(throwable);
                    }
                    if (value == null) {
                        DelimiterSet delimiters = null;
                        delimiters = !(parameter is IAngleParameter) ? this.distanceParser.getDelimiters() : this.angleParser.getDelimiters();
                        IEquationPreprocessor equationPreprocessor = designSession.getEquationPreprocessor(parameter.getType(), valueText, measurementFormat, delimiters);
                        // An equation that the preprocessor reports as illegal is dropped without
                        // an error. The parameter keeps the value it was created with, which is
                        // zero in every caller here, so the zero checks in the distance callers
                        // then reject it.
                        if (equationPreprocessor.isSyntaxLegal()) {
                            // A legal equation is stored as a Pair of its final normalized
                            // model-unit form and its unit-completed form.
                            Pair pair = new Pair(equationPreprocessor.getFinalNormalizedModelUnitForm(), equationPreprocessor.getUnitCompletedForm());
                                designSession.setParameterValue(parameter, pair);
                        }
                    }
                    else {
                        // Plain numbers from text follow the same rule as numeric variants:
                        // negated when isNegative is true, then stored as radians or as a Double.
                        if (parameter is IAngleParameter) {
                            AngleUV angleUV = null;
                            if (isNegative) {
                                angleUV = AngleUV.fromRadians(-1 * value.doubleValue());
                            }
                            else {
                                angleUV = AngleUV.fromRadians(value.doubleValue());
                            }
                                designSession.setParameterValue(parameter, angleUV);
                        }
                        else {
                            if (isNegative) {
                                value = new Double(-1 * value.doubleValue());
                            }
                                designSession.setParameterValue(parameter, value);
                        }
                    }
                    break;
                }
                default: {
                    // Single is handled in the default branch because the switch lists only Int16,
                    // Int32, Double and String. Int64, Decimal, bool and other types raise the
                    // mapped exception.
                    if (global::System.Type.GetTypeCode(type) == TypeCode.Single) {
                        float value2 = (float)paramVariant;
                        if (isNegative) {
                            value2 = -1 * value2;
                        }
                        doubleValue = value2;
                        if (parameter is IAngleParameter) {
                            AngleUV value3 = AngleUV.fromRadians((double)doubleValue);
                                designSession.setParameterValue(parameter, value3);
                        }
                        else {
                            Double value4 = new Double(doubleValue);
                                designSession.setParameterValue(parameter, value4);
                        }
                    }
                    else {
                        throw ExceptionMap.getSingleton().getCustomException(-2147220987);
                    }
                    break;
                }
            }
        }

        #endregion

        #region method: [private, static]getdoubleValueFromVariant
        /// <summary>
        /// Converts a variant to double without throwing. Null and unsupported types give 0, and so
        /// does a string that Double.parseDouble rejects. Examples: (short)3 gives 3.0, "2.5" gives
        /// 2.5, "abc" gives 0, and a long 7 gives 0 because isVariantValid rejects Int64.
        /// </summary>
        [JavaFlags(8)]
        public static double getdoubleValueFromVariant(object paramVariant) {
            double result;
            if (isVariantValid(paramVariant)) {
                global::System.Type type = paramVariant.GetType();
                int intValue = -1;
                double doubleValue = 0;
                switch (global::System.Type.GetTypeCode(type)) {
                    case TypeCode.Int16: {
                        intValue = (short) paramVariant;
                        doubleValue = intValue;
                        break;
                    }
                    case TypeCode.Int32: {
                        intValue = (int) paramVariant;
                        doubleValue = intValue;
                        break;
                    }
                    case TypeCode.Double: {
                        doubleValue = (double)paramVariant;
                        break;
                    }
                    default: {
                        // Only Single and String can reach this inner switch, because
                        // isVariantValid has already ruled out every other type. The inner default
                        // keeps 0.
                        switch (global::System.Type.GetTypeCode(type)) {
                            case TypeCode.Single: {
                                float value = (float)paramVariant;
                                doubleValue = value;
                                break;
                            }
                            case TypeCode.String: {
                                String valueText = __n214b0f1c28eed475ce67c68b.genCastToString(paramVariant);
                                try {
                                    doubleValue = Double.parseDouble(valueText);
                                }
                                catch (global::System.Exception throwable) {
                                    java.lang.Throwable throwable2;
                                    java.lang.Throwable throwable3 = (throwable2 = ThrowableWrapper.wrapThrowable(throwable));
                                }
                                break;
                            }
                            default: {
                                doubleValue = 0;
                                break;
                            }
                        }
                        break;
                    }
                }
                result = doubleValue;
            }
            else {
                result = 0;
            }
            return result;
        }

        #endregion

        #region method: [private, static]isVariantValid
        /// <summary>
        /// Accepts exactly five runtime types: Int16, Int32, Double, String and Single. Null and
        /// every other type, such as bool, Int64 or Decimal, are rejected. The value itself is not
        /// checked.
        /// </summary>
        [JavaFlags(8)]
        public static bool isVariantValid(object inputVariant) {
            bool result;
            if (inputVariant == null) {
                result = false;
            }
            else {
                global::System.Type type = inputVariant.GetType();
                switch (global::System.Type.GetTypeCode(type)) {
                    case TypeCode.Int16:
                    case TypeCode.Int32:
                    case TypeCode.Double:
                    case TypeCode.String:
                    case TypeCode.Single: {
                        result = true;
                        break;
                    }
                    default: {
                        result = false;
                        break;
                    }
                }
            }
            return result;
        }

        #endregion

        #region method: [private, static]checkForValidAngleFromVariant
        /// <summary>
        /// Returns true when the variant converts to a non-zero angle: fromRadians of the value is
        /// compared with AngleUV.ZERO, and the result is XORed with the constant true. Examples:
        /// 0.1 gives true and 0 gives false. An unparsable string or an unsupported type converts
        /// to 0 and gives false. paramVariant must be non-null, since GetType is called on it.
        /// </summary>
        [JavaFlags(8)]
        public static bool checkForValidAngleFromVariant(object paramVariant) {
            bool invertComparison = true;
            global::System.Type type = paramVariant.GetType();
            int intValue = -1;
            double doubleValue = 0;
            switch (global::System.Type.GetTypeCode(type)) {
                case TypeCode.Int16: {
                    intValue = (short) paramVariant;
                    doubleValue = intValue;
                    break;
                }
                case TypeCode.Int32: {
                    intValue = (int) paramVariant;
                    doubleValue = intValue;
                    break;
                }
                case TypeCode.Double: {
                    doubleValue = (double)paramVariant;
                    break;
                }
                default: {
                    switch (global::System.Type.GetTypeCode(type)) {
                        case TypeCode.Single: {
                            float value = (float)paramVariant;
                            doubleValue = value;
                            break;
                        }
                        case TypeCode.String: {
                            String valueText = __n214b0f1c28eed475ce67c68b.genCastToString(paramVariant);
                            try {
                                doubleValue = Double.parseDouble(valueText);
                            }
                            catch (global::System.Exception throwable) {
                                java.lang.Throwable throwable2;
                                java.lang.Throwable throwable3 = (throwable2 = ThrowableWrapper.wrapThrowable(throwable));
                            }
                            break;
                        }
                        default: {
                            doubleValue = 0;
                            break;
                        }
                    }
                    break;
                }
            }
            // Whether a very small value counts as zero depends on how AngleUV.Equals compares
            // angles.
            return AngleUV.fromRadians(doubleValue).Equals(AngleUV.ZERO) ^ invertComparison;
        }

        #endregion

        #region method: [private]isObjectValid
        /// <summary>
        /// Dispatches to the wrapper's own isObjectValid for seven known wrapper types. Null and
        /// any other type return false, so callers rely on it both as a validity check and as a
        /// type filter.
        /// </summary>
        private bool isObjectValid(object automationObject) {
            if (automationObject is RenvonixEdge) {
                return ((RenvonixEdge)automationObject).isObjectValid();
            }
            else {
                if (automationObject is RenvonixFace) {
                    return ((RenvonixFace)automationObject).isObjectValid();
                }
                else {
                    if (automationObject is RenvonixVertex) {
                        return ((RenvonixVertex)automationObject).isObjectValid();
                    }
                    else {
                        if (automationObject is ObnoFenAxis) {
                            return ((ObnoFenAxis)automationObject).isObjectValid();
                        }
                        else {
                            if (automationObject is ObnoFenPlane) {
                                return ((ObnoFenPlane)automationObject).isObjectValid();
                            }
                            else {
                                if (automationObject is RenvonixSketchLine) {
                                    return ((RenvonixSketchLine)automationObject).isObjectValid();
                                }
                                else {
                                    if (automationObject is RenvonixSketch) {
                                        return ((RenvonixSketch)automationObject).isObjectValid();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        #endregion

        #region method: MemberwiseClone
        /// <summary>
        /// Calls ObjectImpl.clone before returning base.MemberwiseClone's shallow copy. The copy
        /// shares session, features and both parsers, and the parsers' owner fields still refer to
        /// the original instance.
        /// </summary>
        [JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual Object MemberwiseClone() {
            @ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        #endregion

        #region method: ToString
        /// <summary>
        /// The text form comes from ObjectImpl.jloToString rather than the CLR default.
        /// </summary>
        [JavaFlags(4227073)]
        public override String ToString() {
            return @ObjectImpl.jloToString(this);
        }
        #endregion

        /// <summary>
        /// Distance parser bound to its owning collection. getFactory reads the distance factory
        /// through the owner's session on every call, so it always returns the workspace's current
        /// distance factory.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute()]
        public class DistanceParser : MeasurementParser {
            #region outer instance
            [JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
            private RenvonixPartFeatures owner;
            #endregion

            #region method:
            public DistanceParser(RenvonixPartFeatures owner) {
                this.owner = owner;
                if (owner == null) {
                    @ObjectImpl.getClass(owner);
                }
            }
            #endregion

            #region method: getFactory
            /// <summary>
            /// owner.session must be set before this is called. The owner's constructor assigns it
            /// right after creating this parser, and getFactory is not called before then.
            /// </summary>
            public override MeasurementFactory getFactory() {
                return owner.session.getEngineeringSession().getEngineeringWorkspace().getDistanceFactory();
            }

            #endregion

            #region method: MemberwiseClone
            [JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public override Object MemberwiseClone() {
                @ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            #endregion

            #region method: ToString
            [JavaFlags(4227073)]
            public override String ToString() {
                return @ObjectImpl.jloToString(this);
            }
            #endregion
        }

        /// <summary>
        /// Angle counterpart of DistanceParser; its getFactory returns the workspace's angle
        /// factory instead.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute()]
        public class AngleParser : MeasurementParser {
            #region outer instance
            [JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
            private RenvonixPartFeatures owner;
            #endregion

            #region method:
            public AngleParser(RenvonixPartFeatures owner) {
                this.owner = owner;
                if (owner == null) {
                    @ObjectImpl.getClass(owner);
                }
            }
            #endregion

            #region method: getFactory
            /// <summary>
            /// Read through owner.session on each call, like DistanceParser.getFactory.
            /// </summary>
            public override MeasurementFactory getFactory() {
                return owner.session.getEngineeringSession().getEngineeringWorkspace().getAngleFactory();
            }

            #endregion

            #region method: MemberwiseClone
            [JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public override Object MemberwiseClone() {
                @ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            #endregion

            #region method: ToString
            [JavaFlags(4227073)]
            public override String ToString() {
                return @ObjectImpl.jloToString(this);
            }
            #endregion
        }
        /// <summary>
        /// Explicit interface properties forward to the get_ and set_ methods above, so property
        /// access through IADPartFeatures and direct method calls share one implementation.
        /// </summary>
        int ValreVo.IADPartFeatures.Count { get { return get_Count(); } }
        ValreVo.IADPartFeature ValreVo.IADPartFeatures.CurrentFeature { get { return get_CurrentFeature(); } set { set_CurrentFeature(value); } }
        ValreVo.IADPartFeature ValreVo.IADPartFeatures.CurrentState { get { return get_CurrentState(); } set { set_CurrentState(value); } }
        ValreVo.DIEnum ValreVo.IADPartFeatures.Enum { get { return get_Enum(); } }
        ValreVo.IADPartSession ValreVo.IADPartFeatures.Session { get { return get_Session(); } }
    }
}
