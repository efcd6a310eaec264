/*
 * Presents a sequence of design planes held by a session to automation clients as a collection,
 * and builds new planes from three points, from an angle to a face or plane about an axis, or from
 * an offset to a face or plane. Reads such as Item, Count and enumeration wrap each underlying
 * plane through the session's getAutomationWrapper before handing it out. Each create method turns
 * automation inputs into remote geometry and member references and fills a geometry info holder.
 * It then works inside a startChanging/stopChanging bracket and an open parameter transaction,
 * asking the design session for a geometry producer, checking the resulting PlaneXYZ and recording
 * a new current state. Numeric or text inputs for angles and offsets reach their parameters
 * through processVariant, which takes unit formats from the two nested measurement parsers, and
 * failures are passed to the ExceptionMap singleton's handleException.
 */
namespace com.renvonix.automation{
    using System;
    using System.ComponentModel;
    using System.Collections;
    
    using System.Runtime.InteropServices;using com.ms.vjsharp.cor;using java.lang;
    
    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated for COM, so COM clients reach
    /// this object only through the IADDesignPlanes interface it implements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [JavaInterfaces(@"1;ValreVo/IADDesignPlanes;")]
    [ComVisible(true)]
    public class ObnoFenPlanes : ValreVo.IADDesignPlanes
    {
        /// <summary>
        /// Both parsers receive this instance so that their getFactory calls can later reach the
        /// session; they only read it at processVariant time, after the constructor has stored the
        /// session. SUCCESS is set to zero here and is the value that errorCode is compared against
        /// in the create methods.
        /// </summary>
        [JavaFlags(0)]
        public ObnoFenPlanes(RenvonixRoot root, RenvonixSession session, com.fenvovio.jgl.Sequence designPlanes): base()
        {
            this.designPlanes = null;
            SUCCESS = 0x0000;
            this.distanceParser = new DistanceParser(this);
            this.angleParser = new AngleParser(this);
            this.root = root;
            this.session = session;
            this.designPlanes = designPlanes;
        }//ObnoFenPlanes;
        
        /// <summary>
        /// Measurement parser for distances whose factory is looked up through the enclosing
        /// collection's session on every call, so it follows whatever engineering workspace the
        /// session reports at that moment.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        public class DistanceParser : com.renvonix.engineering.MeasurementParser
        {
            /// <summary>
            /// Enclosing collection; read only to reach its session.
            /// </summary>
            [JavaFlags(32770)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            private ObnoFenPlanes outer;
            
            /// <seealso cref="com.renvonix.engineering.MeasurementParser.getFactory"/>
            public override com.renvonix.engineering.MeasurementFactory getFactory()
            {
                // The whole chain is resolved at call time rather than cached, so a session
                // without an engineering session or workspace fails here instead of in the
                // constructor.
                return this.outer.session.getEngineeringSession().getEngineeringWorkspace().getDistanceFactory();
            }//getFactory;
            
            public DistanceParser(ObnoFenPlanes planes) 
            {
                this.outer = planes;
                if (planes == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(planes);
                }
            }
            
            /// <summary>
            /// ObjectImpl.clone runs first and, as the attribute declares, may raise
            /// CloneNotSupportedException; in that case the shallow copy below is never made.
            /// </summary>
            [JavaThrownExceptions(@"1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public override global::System.Object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                global::System.Object __result = base.MemberwiseClone();
                return __result;
            }//MemberwiseClone;
            
            [JavaFlags(4227073)]
            public override global::System.String ToString()
            {
                // Produces the Java-style text form of the object rather than the default .NET
                // type name.
                global::System.String __result = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
                return __result;
            }//ToString;
        }
        
        /// <summary>
        /// Measurement parser for angles; it mirrors DistanceParser except that its factory is the
        /// workspace's angle factory.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        public class AngleParser : com.renvonix.engineering.MeasurementParser
        {
            [JavaFlags(32770)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            private ObnoFenPlanes outer;
            
            /// <seealso cref="com.renvonix.engineering.MeasurementParser.getFactory"/>
            public override com.renvonix.engineering.MeasurementFactory getFactory()
            {
                // Resolved on each call through the session, like the distance parser.
                return this.outer.session.getEngineeringSession().getEngineeringWorkspace().getAngleFactory();
            }//getFactory;
            
            public AngleParser(ObnoFenPlanes planes) 
            {
                this.outer = planes;
                if (planes == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(planes);
                }
            }
            
            /// <summary>
            /// Same clone order as in DistanceParser: the clone check comes before the shallow
            /// copy.
            /// </summary>
            [JavaThrownExceptions(@"1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public override global::System.Object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                global::System.Object __result = base.MemberwiseClone();
                return __result;
            }//MemberwiseClone;
            
            [JavaFlags(4227073)]
            public override global::System.String ToString()
            {
                global::System.String __result = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
                return __result;
            }//ToString;
        }
        
        /// <summary>
        /// Builds the same fresh EnumVariant that get_Enum returns and queries it for IUnknown,
        /// which is the form COM enumeration expects.
        /// </summary>
        public virtual com.ms.com.IUnknown get_NewEnum()
        {
            ObnoFenPlanes self = this;
            return com.ms.com.JCW.__IUnknown_Helper.AttemptQI(self.getAutoEnum());
        }//get_NewEnum;
        
        /// <summary>
        /// Takes a snapshot: every plane is wrapped once into a list presized to the sequence's
        /// size, so later changes to the sequence do not reach an enumerator already handed out.
        /// Unlike Count and Item, it does not consult isSessionValid.
        /// </summary>
        public virtual IEnumerator GetEnumerator()
        {
            ArrayList designPlanes = new ArrayList(this.designPlanes.size());
            java.util.Enumeration enumerator = this.designPlanes.elements();
            while (enumerator.hasMoreElements())
            {
                com.renvonix.design.IDesignPlane tempPlane = ((com.renvonix.design.IDesignPlane)(enumerator.nextElement()));
                designPlanes.Add(this.session.getAutomationWrapper(tempPlane));
            }
            return designPlanes.GetEnumerator();
        }//GetEnumerator;
        
        /// <seealso cref="ValreVo.IADDesignPlanes.Item"/>
        public virtual ValreVo.IADDesignPlane Item(global::System.Object vIndex)
        {
            // Accepts a zero-based position or a plane name. A null vIndex fails at GetType before
            // the session is checked, and an invalid session skips the lookup and returns null.
            int index = -1;
            global::System.Type type = vIndex.GetType();
            if (this.session.isSessionValid())
            {
                // Only Int16 and Int32 count as positions and String as a name; any other boxed
                // type, such as Int64 or Double, raises the type-mismatch custom error from the
                // default branch.
                switch (global::System.Type.GetTypeCode(type))
                {
                    case TypeCode.Int16:
                    case TypeCode.Int32:
                    {
                        // A boxed value can only be unboxed to its exact type, because unboxing a
                        // boxed short as int throws InvalidCastException; hence the separate
                        // branches.
                        if (global::System.Type.GetTypeCode(type) == TypeCode.Int16)
                        {
                            index = (short) vIndex;
                        }
                        else
                        {
                            index = (int) vIndex;
                        }
                        // With three planes, index 2 returns the third plane, while 3 or -1 raises
                        // the out-of-range custom error before the sequence is touched.
                        if (index < 0 || index >= this.designPlanes.size())
                        {
                            throw com.renvonix.automation.ExceptionMap.getSingleton().getCustomException(-2147220986);
                        } //if
                        else
                        {
                            // Errors from the lookup or the wrapping go to handleException; if
                            // that returns, the break leads to the final return null.
                            try
                            {
                                com.renvonix.design.IDesignPlane designPlane = ((com.renvonix.design.IDesignPlane)(this.designPlanes.at(index)));
                                return ((ValreVo.IADDesignPlane)(this.session.getAutomationWrapper(designPlane)));
                            } //try
                            catch (global::System.Exception e)
                            {
                                Throwable e1 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                                com.renvonix.automation.ExceptionMap.getSingleton().handleException(e1);
                            } //catch
                            break;
                        } //if
                    } //case
                    
                    
                    case TypeCode.String:
                    {
                        global::System.String name = ((global::System.String)(vIndex));
                        try
                        {
                            java.util.Enumeration enumerator = this.designPlanes.elements();
                            while (enumerator.hasMoreElements())
                            {
                                com.renvonix.design.IDesignPlane nextPlane = ((com.renvonix.design.IDesignPlane)(enumerator.nextElement()));
                                // Java-style compareTo is a case-sensitive lexical comparison, and
                                // zero means the strings are equal. With duplicate names the first
                                // plane in sequence order wins, and no match falls through to
                                // return null.
                                int nameCompare = com.ms.vjsharp.lang.StringImpl.compareTo(name, nextPlane.getName());
                                if (nameCompare == 0x0000)
                                {
                                    // The wrapper is cast to ObnoFenPlane, so a wrapper of any
                                    // other type raises InvalidCastException, which the catch
                                    // below then passes to handleException.
                                    return ((ObnoFenPlane)(this.session.getAutomationWrapper(nextPlane)));
                                } //if
                            } //while
                        } //try
                        catch (global::System.Exception e)
                        {
                            Throwable e1 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                            com.renvonix.automation.ExceptionMap.getSingleton().handleException(e1);
                        } //catch
                        break;
                    } //case
                    
                    
                    default:
                    {
                        throw com.renvonix.automation.ExceptionMap.getSingleton().getCustomException(-2147220987);
                    }
                } //switch
            } //if
            // Reached when the session is invalid, when no name matched, or when handleException
            // returned without throwing.
            return null;
        }//IADDesignPlanes.Item;
        
        /// <seealso cref="ValreVo.IADDesignPlanes.Count"/>
        public virtual int get_Count()
        {
            // Returns -1 rather than 0 for an invalid session, so callers can tell a dead session
            // apart from an empty collection.
            if (this.session.isSessionValid())
            {
                return this.designPlanes.size();
            } //if
            else
            {
                return -1;
            } //if
        }//IADDesignPlanes.Count;
        
        /// <seealso cref="ValreVo.IADDesignPlanes.Enum"/>
        public virtual ValreVo.DIEnum get_Enum()
        {
            // No session check is made here; each call builds a new enumerator over the current
            // planes.
            ObnoFenPlanes self = this;
            return self.getAutoEnum();
        }//IADDesignPlanes.Enum;
        
        /// <seealso cref="ValreVo.IADDesignPlanes.Session"/>
        public virtual ValreVo.IADDesignSession get_Session()
        {
            // The session object itself serves as the automation session; null is returned when it
            // is no longer valid.
            if (this.session.isSessionValid())
            {
                return ((ValreVo.IADDesignSession)(this.session));
            } //if
            else
            {
                return null;
            } //if
        }//IADDesignPlanes.Session;
        
        /// <seealso cref="ValreVo.IADDesignPlanes.CreateBy3Points"/>
        public virtual ValreVo.IADDesignPlane CreateBy3Points(ValreVo.IADOccurrence occurrence1, object pnt1, ValreVo.IADOccurrence occurrence2, object pnt2, ValreVo.IADOccurrence occurrence3, object pnt3, global::System.String name)
        {
            // All three points must be non-null, or the missing-argument custom error is raised
            // before any state changes. The occurrences are optional, and a null occurrence leaves
            // its member null.
            ObnoFenPlanes self = this;
            com.renvonix.design.GeometryInfoHolder pih = null;
            com.renvonix.design.IGeometryProducer gp = null;
            com.renvonix.design.IDesignGeometryOperation operation = null;
            com.renvonix.parametrics.IParameterTransaction currentTransaction = null;
            com.renvonix.design.IDesignPlane plane = null;
            global::System.Object marker = null;
            if (pnt1 != null && pnt2 != null && pnt3 != null)
            {
                // getRemotePoint returns null for invalid or unsupported objects, and those nulls
                // are passed on unchanged to the info holder.
                com.renvonix.net.IRemote remote1 = self.getRemotePoint(pnt1);
                com.renvonix.net.IRemote remote2 = self.getRemotePoint(pnt2);
                com.renvonix.net.IRemote remote3 = self.getRemotePoint(pnt3);
                com.renvonix.design.IMember member1 = null;
                com.renvonix.design.IMember member2 = null;
                com.renvonix.design.IMember member3 = null;
                try
                {
                    // Each occurrence must in fact be a RenvonixOccurrence; any other
                    // implementation raises InvalidCastException, which the catch below handles.
                    if (occurrence1 != null)
                    {
                        member1 = ((RenvonixOccurrence)occurrence1).getMember();
                    } //if
                    if (occurrence2 != null)
                    {
                        member2 = ((RenvonixOccurrence)occurrence2).getMember();
                    } //if
                    if (occurrence3 != null)
                    {
                        member3 = ((RenvonixOccurrence)occurrence3).getMember();
                    } //if
                    com.renvonix.design.IDesignSession engSession = ((com.renvonix.design.IDesignSession)(self.session.getEngineeringSession()));
                    // A null or empty name is replaced by the design's next indexed state name
                    // built from the localized SERVER_PLANE string.
                    if (name == null || name.Equals(""))
                    {
                        name = engSession.getWorkspace().getOwnedDesign().getIndexedNewStateName(com.renvonix.executive.locale.LString.getLocalizedString("SERVER_PLANE"));
                    } //if
                    // The marker from startChanging must be handed back to stopChanging, which the
                    // finally block does whether or not creation succeeds.
                    marker = ((ObnoFenSession)(self.session)).startChanging();
                    currentTransaction = engSession.openParameterTransaction();
                    pih = new com.renvonix.design.ThreePointPlaneInfoHolder(member1, remote1, member2, remote2, member3, remote3);
                    // canCommit false means the info holder cannot define a plane from these
                    // inputs, and a custom error is raised inside the try.
                    if (pih.canCommit())
                    {
                        gp = engSession.getGeometryProducer(pih);
                        // The producer computes the plane geometry before anything is recorded, so
                        // a null or invalid PlaneXYZ raises an error while the transaction is
                        // still open and the finally block cancels it.
                        com.renvonix.geometry.PlaneXYZ xyz = ((com.renvonix.geometry.PlaneXYZ)(gp.calculateValidGeometry()));
                        if (xyz != null && xyz.isValid())
                        {
                            operation = engSession.getOperationFactory().newDesignGeometryOperation(null, gp);
                            operation.setGeometryName(name);
                            // Records the operation as the new current state under the
                            // transaction; the created plane is then taken from the operation.
                            engSession.newCurrentState(currentTransaction, operation, name);
                            plane = ((com.renvonix.design.IDesignPlane)operation.getGeometry());
                        } //if
                        else
                        {
                            throw com.renvonix.automation.ExceptionMap.getSingleton().getCustomException(-2147220966);
                        } //if
                    } //if
                    else
                    {
                        throw com.renvonix.automation.ExceptionMap.getSingleton().getCustomException(-2147220965);
                    } //if
                    // Clearing the reference on success tells the finally block not to cancel the
                    // transaction. When an exception skips this line, the still-open transaction
                    // is cancelled there.
                    currentTransaction = null;
                } //try
                catch (global::System.Exception e)
                {
                    // Any failure, including the custom errors thrown above, is wrapped as a
                    // Throwable and passed to handleException. If that returns, plane stays null
                    // and the method returns null.
                    Throwable e1 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                    com.renvonix.automation.ExceptionMap.getSingleton().handleException(e1);
                } //catch
                finally
                {
                    ((ObnoFenSession)(self.session)).stopChanging(marker);
                    // Cancellation goes through the engineering session rather than the
                    // transaction object, and only while the transaction still reports itself
                    // open.
                    if (currentTransaction != null)
                    {
                        if (currentTransaction.isOpen())
                        {
                            self.session.getEngineeringSession().cancelParameterTransaction();
                        } //if
                        currentTransaction = null;
                    } //if
                } //finally
            } //if
            else
            {
                throw com.renvonix.automation.ExceptionMap.getSingleton().getCustomException(-2147220930);
            } //if
            // Returns the plane's automation wrapper, or null when no plane was created.
            return (plane == null) ? null:((ObnoFenPlane)(self.session.getAutomationWrapper(plane)));
        }//IADDesignPlanes.CreateBy3Points;
        
        /// <seealso cref="ValreVo.IADDesignPlanes.CreateAtAngleToPlane"/>
        public virtual ValreVo.IADDesignPlane CreateAtAngleToPlane(ValreVo.IADOccurrence planeOcc, global::System.Object planeObject, ValreVo.IADOccurrence axisOcc, global::System.Object axisObject, global::System.Object angleVariant, global::System.String name)
        {
            // Unlike CreateBy3Points, an invalid plane or axis object is not reported: nothing is
            // created and null is returned. Checks store the first failure in errorCode, and every
            // later check is skipped until the single throw near the end.
            ObnoFenPlanes self = this;
            com.renvonix.design.GeometryInfoHolder pih = null;
            com.renvonix.parametrics.IParameterTransaction currentTransaction = null;
            com.renvonix.net.IRemote face = null;
            com.renvonix.net.IRemote axis = null;
            com.renvonix.design.IMember planeMember = null;
            com.renvonix.design.IMember axisMember = null;
            com.renvonix.design.IDesignPlane plane = null;
            global::System.Object marker = null;
            int errorCode = this.SUCCESS;
            com.renvonix.design.IDesignSession engSession = ((com.renvonix.design.IDesignSession)(this.session.getEngineeringSession()));
            if (name == null || name.Equals(""))
            {
                name = engSession.getWorkspace().getOwnedDesign().getIndexedNewStateName(com.renvonix.executive.locale.LString.getLocalizedString("SERVER_PLANE"));
            } //if
            try
            {
                marker = ((ObnoFenSession)(this.session)).startChanging();
                // isObjectValid accepts any of six wrapper types, so a valid point still passes
                // here and is rejected only by the type checks below.
                if (this.isObjectValid(planeObject) && this.isObjectValid(axisObject))
                {
                    // The transaction is opened before the face and axis types are checked; an
                    // errorCode found afterwards is thrown, caught, and the open transaction is
                    // cancelled in the finally block.
                    currentTransaction = engSession.openParameterTransaction();
                    RenvonixFace renvonixFace;
                    //Retrieve face
                    if (planeObject is RenvonixFace)
                    {
                        renvonixFace = ((RenvonixFace)planeObject);
                        face = renvonixFace.getFace();
                        // Faces with a symmetry axis are refused as reference planes.
                        if (this.isCurvedFace(renvonixFace))
                        {
                            errorCode = -2147220957;
                        } //if
                    } //if
                    else if (planeObject is ObnoFenPlane)
                    {
                        ObnoFenPlane designPlane = ((ObnoFenPlane)planeObject);
                        face = designPlane.get_Plane();
                    } //if
                    else
                    {
                        // The object is neither a face nor a design plane, for example a valid
                        // edge passed in the plane argument.
                        errorCode = -2147220962;
                    } //if
                    if (errorCode == SUCCESS)
                    {
                        if (planeOcc != null)
                        {
                            planeMember = ((RenvonixOccurrence)planeOcc).getMember();
                        } //if
                        if (axisOcc != null)
                        {
                            axisMember = ((RenvonixOccurrence)axisOcc).getMember();
                        } //if
                        // The axis may be a design axis or a model edge; anything else sets its
                        // own error code.
                        if (axisObject is ObnoFenAxis)
                        {
                            axis = ((ObnoFenAxis)axisObject).get_Axis();
                        } //if
                        else if (axisObject is RenvonixEdge)
                        {
                            axis = ((RenvonixEdge)axisObject).getEdge();
                        } //if
                        else
                        {
                            errorCode = -2147220931;
                        } //if
                        if (errorCode == SUCCESS)
                        {
                            pih = new com.renvonix.design.AxisAnglePlaneInfoHolder(planeMember, face, axisMember, axis);
                            if (pih.canCommit())
                            {
                                // The angle parameter starts at zero and is then set from
                                // angleVariant. With isNegative false, the value keeps its sign,
                                // and numbers are taken as radians.
                                com.renvonix.parametrics.IAngleParameter angle = engSession.newAngleParameter(null, com.renvonix.geometry.AngleUV.ZERO);
                                this.processVariant(angleVariant, angle, engSession, false);
                                pih.setAngle(angle);
                                // generatePlane repeats canCommit, builds and records the plane,
                                // and on failure returns null after handling the error itself, so
                                // no exception reaches this method from it.
                                plane = this.generatePlane(pih, currentTransaction, name, engSession);
                            } //if
                            else
                            {
                                throw com.renvonix.automation.ExceptionMap.getSingleton().getCustomException(-2147220958);
                            } //if
                        } //if
                    } //if
                    // Single throw point for whichever check failed first, so the caller sees
                    // exactly one error code.
                    if (errorCode != SUCCESS)
                    {
                        throw com.renvonix.automation.ExceptionMap.getSingleton().getCustomException(errorCode);
                    } //if
                } //if
            } //try
            catch (global::System.Exception e)
            {
                Throwable e1 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                com.renvonix.automation.ExceptionMap.getSingleton().handleException(e1);
            } //catch
            finally
            {
                ((ObnoFenSession)(this.session)).stopChanging(marker);
                if (currentTransaction != null)
                {
                    if (currentTransaction.isOpen())
                    {
                        this.session.getEngineeringSession().cancelParameterTransaction();
                    } //if
                    currentTransaction = null;
                } //if
            } //finally
            // Null here means either silent rejection of invalid inputs or a failure already
            // passed to handleException.
            return (plane == null) ? null:((ObnoFenPlane)(self.session.getAutomationWrapper(plane)));
        }//IADDesignPlanes.CreateAtAngleToPlane;
        
        /// <seealso cref="ValreVo.IADDesignPlanes.CreateAtOffsetToPlane"/>
        public virtual ValreVo.IADDesignPlane CreateAtOffsetToPlane(ValreVo.IADOccurrence occurrence, global::System.Object planeObject, global::System.Object offsetVariant, global::System.String name)
        {
            // Same flow as CreateAtAngleToPlane with a distance parameter in place of an angle and
            // axis. startChanging runs only for a valid plane object; otherwise the marker stays
            // null and finally still calls stopChanging with it.
            ObnoFenPlanes self = this;
            com.renvonix.design.GeometryInfoHolder pih = null;
            com.renvonix.design.IGeometryProducer gp = null;
            com.renvonix.design.IDesignGeometryOperation operation = null;
            com.renvonix.parametrics.IParameterTransaction currentTransaction = null;
            com.renvonix.design.IMember member = null;
            com.renvonix.net.IRemote face = null;
            com.renvonix.design.IDesignPlane plane = null;
            global::System.Object marker = null;
            // Zero, the same value as SUCCESS.
            int errorCode = 0x0000;
            com.renvonix.design.IDesignSession engSession = ((com.renvonix.design.IDesignSession)(self.session.getEngineeringSession()));
            if (name == null || name.Equals(""))
            {
                name = engSession.getWorkspace().getOwnedDesign().getIndexedNewStateName(com.renvonix.executive.locale.LString.getLocalizedString("SERVER_PLANE"));
            } //if
            try
            {
                if (self.isObjectValid(planeObject))
                {
                    marker = ((ObnoFenSession)(self.session)).startChanging();
                    RenvonixFace renvonixFace;
                    //Retrieve face
                    if (planeObject is RenvonixFace)
                    {
                        renvonixFace = ((RenvonixFace)planeObject);
                        face = renvonixFace.getFace();
                        if (self.isCurvedFace(renvonixFace))
                        {
                            errorCode = -2147220957;
                        } //if
                    } //if
                    else if (planeObject is ObnoFenPlane)
                    {
                        ObnoFenPlane designPlane = ((ObnoFenPlane)planeObject);
                        face = designPlane.get_Plane();
                    } //if
                    else
                    {
                        errorCode = -2147220962;
                    } //if
                    if (errorCode == SUCCESS)
                    {
                        // Here the transaction opens only after the face has been accepted, so a
                        // rejected plane object leaves no transaction to cancel.
                        currentTransaction = engSession.openParameterTransaction();
                        if (occurrence != null)
                        {
                            member = ((RenvonixOccurrence)occurrence).getMember();
                        } //if
                        pih = new com.renvonix.design.OffsetPlaneInfoHolder(member, face);
                        if (pih.canCommit())
                        {
                            // The offset starts at 0.0 and is then replaced through
                            // processVariant; numeric input is used as given, with no unit
                            // conversion in this method.
                            com.renvonix.parametrics.IDoubleParameter offset = engSession.newDoubleParameter(null, new java.lang.Double((double)(0.000000)));
                            self.processVariant(offsetVariant, offset, engSession, false);
                            pih.setDistanceOffset(offset);
                            gp = engSession.getGeometryProducer(pih);
                            com.renvonix.geometry.PlaneXYZ xyz = ((com.renvonix.geometry.PlaneXYZ)(gp.calculateValidGeometry()));
                            if (xyz != null && xyz.isValid())
                            {
                                operation = engSession.getOperationFactory().newDesignGeometryOperation(null, gp);
                                operation.setGeometryName(name);
                                engSession.newCurrentState(currentTransaction, operation, name);
                                plane = ((com.renvonix.design.IDesignPlane)operation.getGeometry());
                            } //if
                            else
                            {
                                throw com.renvonix.automation.ExceptionMap.getSingleton().getCustomException(-2147220966);
                            } //if
                        } //if
                        else
                        {
                            // A holder that cannot commit raises the same code as an unsupported
                            // plane object.
                            throw com.renvonix.automation.ExceptionMap.getSingleton().getCustomException(-2147220962);
                        } //if
                        // Success: the finally block must not cancel this transaction.
                        currentTransaction = null;
                    } //if
                    if (errorCode != SUCCESS)
                    {
                        throw com.renvonix.automation.ExceptionMap.getSingleton().getCustomException(errorCode);
                    } //if
                } //if
            } //try
            catch (global::System.Exception e)
            {
                Throwable e1 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                com.renvonix.automation.ExceptionMap.getSingleton().handleException(e1);
            } //catch
            finally
            {
                ((ObnoFenSession)(self.session)).stopChanging(marker);
                if (currentTransaction != null)
                {
                    if (currentTransaction.isOpen())
                    {
                        self.session.getEngineeringSession().cancelParameterTransaction();
                    } //if
                    currentTransaction = null;
                } //if
            } //finally
            return (plane == null) ? null:((ObnoFenPlane)(self.session.getAutomationWrapper(plane)));
        }//IADDesignPlanes.CreateAtOffsetToPlane;
        
        /// <summary>
        /// A face counts as curved when its underlying face has a symmetry axis.
        /// </summary>
        private bool isCurvedFace(RenvonixFace face)
        {
            return face.getFace().hasSymmetryAxis();
        }//isCurvedFace;
        
        /// <summary>
        /// Turns an automation point into its remote geometry: a design point gives its point and a
        /// vertex gives its source as an IVertex. Invalid objects and any other type yield null
        /// without an error.
        /// </summary>
        private com.renvonix.net.IRemote getRemotePoint(global::System.Object pnt)
        {
            ObnoFenPlanes self = this;
            com.renvonix.net.IRemote remote = null;
            if (self.isObjectValid(pnt))
            {
                if (pnt is ObnoFenPoint)
                {
                    remote = ((ObnoFenPoint)pnt).get_Point();
                } //if
                else if (pnt is RenvonixVertex)
                {
                    remote = ((com.renvonix.topology.IVertex)((RenvonixVertex)pnt).getSource());
                } //if
                else
                {
                    remote = null;
                } //if
            } //if
            return remote;
        }//getRemotePoint;
        
        /// <summary>
        /// Shared tail of plane creation: a holder that cannot commit returns null with no error,
        /// and any failure is passed to handleException, after which null is returned as well. On
        /// success the plane is named on the operation and recorded under the caller's transaction.
        /// </summary>
        private com.renvonix.design.IDesignPlane generatePlane(com.renvonix.design.GeometryInfoHolder planeInfoHolder, com.renvonix.parametrics.IParameterTransaction currentTransaction, global::System.String name, com.renvonix.design.IDesignSession designSession)
        {
            com.renvonix.design.IGeometryProducer gp = null;
            com.renvonix.design.IDesignGeometryOperation operation = null;
            com.renvonix.design.IDesignPlane plane = null;
            try
            {
                if (planeInfoHolder.canCommit())
                {
                    gp = designSession.getGeometryProducer(planeInfoHolder);
                    com.renvonix.geometry.PlaneXYZ xyz = ((com.renvonix.geometry.PlaneXYZ)(gp.calculateValidGeometry()));
                    if (xyz != null && xyz.isValid())
                    {
                        operation = designSession.getOperationFactory().newDesignGeometryOperation(null, gp);
                        operation.setGeometryName(name);
                        designSession.newCurrentState(currentTransaction, operation, name);
                        plane = ((com.renvonix.design.IDesignPlane)operation.getGeometry());
                    } //if
                    else
                    {
                        throw com.renvonix.automation.ExceptionMap.getSingleton().getCustomException(-2147220966);
                    } //if
                } //if
            } //try
            catch (global::System.Exception e)
            {
                Throwable e1 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                com.renvonix.automation.ExceptionMap.getSingleton().handleException(e1);
            } //catch
            return plane;
        }//generatePlane;
        
        /// <summary>
        /// Writes a boxed number or text into parameter, converting by the parameter's kind: angle
        /// parameters take radians via AngleUV.fromRadians, while others take a java.lang.Double.
        /// For example, Int32 2 on an angle parameter sets 2.0 radians, and with isNegative true it
        /// sets -2.0. A null paramVariant fails at GetType.
        /// </summary>
        private void processVariant(global::System.Object paramVariant, com.renvonix.parametrics.IParameter parameter, com.renvonix.design.IDesignSession designSession, bool isNegative)
        {
            com.renvonix.engineering.MeasurementFormat format = null;
            global::System.Type type = paramVariant.GetType();
            int intValue = -1;
            switch (global::System.Type.GetTypeCode(type))
            {
                // Short and int values are unboxed by exact type and then widened to double for
                // either kind of parameter.
                case TypeCode.Int16:
                case TypeCode.Int32:
                {
                    if (global::System.Type.GetTypeCode(type) == TypeCode.Int16)
                    {
                        intValue = (short) paramVariant;
                    }
                    else
                    {
                        intValue = (int) paramVariant;
                    }
                    if (isNegative)
                    {
                        intValue *= -1;
                    } //if
                    double value = intValue;
                    if (parameter is com.renvonix.parametrics.IAngleParameter)
                    {
                        com.renvonix.geometry.AngleUV ang = com.renvonix.geometry.AngleUV.fromRadians(value);
                            designSession.setParameterValue(parameter, ang);
                    } //if
                    else
                    {
                        java.lang.Double doubleVal = new java.lang.Double(value);
                            designSession.setParameterValue(parameter, doubleVal);
                    } //if
                    break;
                } //case
                
                
                case TypeCode.String:
                {
                    // Text is first internalized. If Double.valueOf accepts it, it is treated like
                    // a number; otherwise it goes through the equation preprocessor with the unit
                    // format matching the parameter's kind.
                    global::System.String equation = ((global::System.String)(paramVariant));
                    equation = com.renvonix.parametrics.ParametricsHelper.internalizeEquation(equation);
                    if (parameter is com.renvonix.parametrics.IAngleParameter)
                    {
                        format = this.angleParser.getFactory().newFormat();
                    } //if
                    else
                    {
                        format = this.distanceParser.getFactory().newFormat();
                    } //if
                    java.lang.Double doubleVal = null;
                    try
                    {
                        // The parse failure is swallowed on purpose: a null doubleVal is the
                        // signal to take the equation path below.
                        doubleVal = java.lang.Double.valueOf(equation);
                    } //try
                    catch (global::System.Exception e)
                    {
                        Throwable e1 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                    } //catch
                    if (doubleVal == null)
                    {
                        // The delimiter set always comes from the distance parser, even when the
                        // parameter is an angle.
                        com.renvonix.engineering.DelimiterSet delimiterSet = this.distanceParser.getDelimiters();
                        com.renvonix.parametrics.IEquationPreprocessor preprocessor = designSession.getEquationPreprocessor(parameter.getType(), equation, format, delimiterSet);
                        // When the syntax is not legal, the parameter keeps its previous value and
                        // no error is raised here.
                        if (preprocessor.isSyntaxLegal())
                        {
                            // The parameter receives a pair: the equation normalized to model
                            // units and the form with units filled in.
                            com.fenvovio.jgl.Pair equPair = new com.fenvovio.jgl.Pair(preprocessor.getFinalNormalizedModelUnitForm(), preprocessor.getUnitCompletedForm());
                                designSession.setParameterValue(parameter, equPair);
                        } //if
                    } //if
                    else if (parameter is com.renvonix.parametrics.IAngleParameter)
                    {
                        com.renvonix.geometry.AngleUV doubleVal1 = null;
                        if (isNegative)
                        {
                            // Same radian rule as the numeric branches; for example "0.5" becomes
                            // 0.5 radians, or -0.5 radians with isNegative.
                            doubleVal1 = com.renvonix.geometry.AngleUV.fromRadians(1.000000 * -1.000000 * ((double)(doubleVal.doubleValue())));
                        } //if
                        else
                        {
                            doubleVal1 = com.renvonix.geometry.AngleUV.fromRadians(1.000000 * ((double)(doubleVal.doubleValue())));
                        } //if
                            designSession.setParameterValue(parameter, doubleVal1);
                    } //if
                    else
                    {
                        if (isNegative)
                        {
                            doubleVal = new java.lang.Double(1.000000 * -1.000000 * ((double)(doubleVal.doubleValue())));
                        } //if
                            designSession.setParameterValue(parameter, doubleVal);
                    } //if
                    break;
                } //case
                
                
                case TypeCode.Double:
                {
                    double value = ((double)(paramVariant));
                    if (isNegative)
                    {
                        value *= -1;
                    } //if
                    if (parameter is com.renvonix.parametrics.IAngleParameter)
                    {
                        com.renvonix.geometry.AngleUV ang = com.renvonix.geometry.AngleUV.fromRadians(value);
                            designSession.setParameterValue(parameter, ang);
                    } //if
                    else
                    {
                        java.lang.Double doubleVal = new java.lang.Double(value);
                            designSession.setParameterValue(parameter, doubleVal);
                    } //if
                    break;
                } //case
                
                
                case TypeCode.Single:
                {
                    // A float is widened to double before the same sign and kind handling as the
                    // Double case.
                    double value = ((double)(((float)(paramVariant))));
                    if (isNegative)
                    {
                        value *= -1;
                    } //if
                    if (parameter is com.renvonix.parametrics.IAngleParameter)
                    {
                        com.renvonix.geometry.AngleUV ang = com.renvonix.geometry.AngleUV.fromRadians(value);
                            designSession.setParameterValue(parameter, ang);
                    } //if
                    else
                    {
                        java.lang.Double doubleVal = new java.lang.Double(value);
                            designSession.setParameterValue(parameter, doubleVal);
                    } //if
                    break;
                } //case
                
                
                default:
                {
                    // Any other boxed type, such as Int64, Decimal or Boolean, raises the
                    // type-mismatch custom error. The create methods call this inside their try,
                    // so the error reaches their catch.
                    throw com.renvonix.automation.ExceptionMap.getSingleton().getCustomException(-2147220987);
                }
            } //switch
        }//processVariant;
        
        /// <summary>
        /// Wraps every plane through the session into a jgl Array and hands that to EnumVariant. On
        /// failure the error goes to handleException, and null is returned if that does not throw.
        /// </summary>
        private EnumVariant getAutoEnum()
        {
            com.fenvovio.jgl.Array autoDesignPlanes;
            try
            {
                autoDesignPlanes = new com.fenvovio.jgl.Array();
                com.renvonix.design.IDesignPlane designPlane;
                java.util.Enumeration enumerator = this.designPlanes.elements();
                while (enumerator.hasMoreElements())
                {
                    designPlane = ((com.renvonix.design.IDesignPlane)(enumerator.nextElement()));
                    autoDesignPlanes.add(this.session.getAutomationWrapper(designPlane));
                } //while
                return new EnumVariant(autoDesignPlanes);
            } //try
            catch (global::System.Exception e)
            {
                Throwable e1 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                com.renvonix.automation.ExceptionMap.getSingleton().handleException(e1);
            } //catch
            return null;
        }//getAutoEnum;
        
        /// <summary>
        /// Delegates to the wrapper's own isObjectValid for the six supported types. Any other
        /// type, including null, for which every is test is false, is reported as not valid.
        /// </summary>
        private bool isObjectValid(global::System.Object automationObject)
        {
            if (automationObject is RenvonixFace)
            {
                return ((RenvonixFace)automationObject).isObjectValid();
            } //if
            else if (automationObject is ObnoFenPlane)
            {
                return ((ObnoFenPlane)automationObject).isObjectValid();
            } //if
            else if (automationObject is ObnoFenAxis)
            {
                return ((ObnoFenAxis)automationObject).isObjectValid();
            } //if
            else if (automationObject is RenvonixEdge)
            {
                return ((RenvonixEdge)automationObject).isObjectValid();
            } //if
            else if (automationObject is ObnoFenPoint)
            {
                return ((ObnoFenPoint)automationObject).isObjectValid();
            } //if
            else if (automationObject is RenvonixVertex)
            {
                return ((RenvonixVertex)automationObject).isObjectValid();
            } //if
            return false;
        }//isObjectValid;
        
        /// <summary>
        /// Declared new rather than override, so it hides the base member; it keeps the same
        /// clone-check-then-copy order as the nested parsers.
        /// </summary>
        [JavaThrownExceptions(@"1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public new virtual global::System.Object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            global::System.Object __result = base.MemberwiseClone();
            return __result;
        }//MemberwiseClone;
        
        [JavaFlags(4227073)]
        public override global::System.String ToString()
        {
            global::System.String __result = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            return __result;
        }//ToString;
        
        private RenvonixRoot root;
        
        /// <summary>
        /// Supplies validity checks, the engineering session and wrappers. The create methods cast
        /// it to ObnoFenSession for startChanging and stopChanging, so it must be one at runtime
        /// for those calls.
        /// </summary>
        private RenvonixSession session;
        
        /// <summary>
        /// Underlying IDesignPlane elements; this class only reads it through size, elements and
        /// at.
        /// </summary>
        private com.fenvovio.jgl.Sequence designPlanes;
        
        /// <summary>
        /// Zero; the no-error value for errorCode in the create methods.
        /// </summary>
        private int SUCCESS;
        
        /// <summary>
        /// Supplies the distance format and, for every equation, the delimiter set.
        /// </summary>
        private com.renvonix.engineering.MeasurementParser distanceParser;
        
        /// <summary>
        /// Supplies the angle format for equations on angle parameters.
        /// </summary>
        private com.renvonix.engineering.MeasurementParser angleParser;
        /// <summary>
        /// Explicit interface properties forward to the get_ methods, so interface callers get the
        /// same session checks.
        /// </summary>
        int ValreVo.IADDesignPlanes.Count { get { return get_Count(); } }
        ValreVo.DIEnum ValreVo.IADDesignPlanes.Enum { get { return get_Enum(); } }
        ValreVo.IADDesignSession ValreVo.IADDesignPlanes.Session { get { return get_Session(); } }
    }
}
