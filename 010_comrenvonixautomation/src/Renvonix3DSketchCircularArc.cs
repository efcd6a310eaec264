/*
 * Defines two automation classes: a circular-arc figure of a 3D sketch, and a collection of 3D
 * sketches. The arc wrapper reads the radius, included angle and center, start and end coordinates
 * from its primitive's CircularArcXYZ. It turns each coordinate into one of the primitive's
 * reference points and asks the owning sketch's wrapper for the matching point wrapper. The
 * collection keeps a Sequence of IDesignSketchXYZ and wraps each sketch through the session on
 * demand: by index, by exact name, or through enumerators. Add3DSketch creates and commits a new
 * sketch inside a session change bracket. Caught failures go to the ExceptionMap singleton, and if
 * that returns, the member returns null or -1.
 */
namespace com.renvonix.automation {
    using System;
    using System.Runtime.InteropServices;
    using ValreVo;
    using com.renvonix.constraint;
    using com.renvonix.design;
    using com.renvonix.design.sketchXYZ;
    using com.renvonix.executive.locale;
    using com.renvonix.geometry;
    using com.renvonix.utils;
    using com.ms.com;
    using com.ms.com.JCW;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using com.fenvovio.jgl;
    using java.util;
    
    [ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class Renvonix3DSketchCircularArc : Renvonix3DSketchFigure, IAD3DSketchCircularArc {
        public Renvonix3DSketchCircularArc(RenvonixRoot root, RenvonixSession session, Renvonix3DSketch sketch, 
        IFigurePrimitiveXYZ sketchCircularArc) : 
                base(root, session, sketch, 
                sketchCircularArc) {
            // Keeps its own references to the constructor arguments as well as passing them to the
            // base class; the getters below read sketchCircularArc from this class.
            this.root = root;
            this.session = session;
            this.sketch = sketch;
            this.sketchCircularArc = sketchCircularArc;
        }
        
        /// <summary>  This method gets circle radius.
        ///  </summary>
        public virtual double Radius {
            get {
                try {
                    // -1 stands for no value: it is returned both when the object is invalid and
                    // when a caught failure has been handled.
                    if (isObjectValid()) {
                        return getArcFigure().
                        getRadius();
                    }
                }
                catch (Exception exception) {
                    java.lang.Throwable mapped = ThrowableWrapper.wrapThrowable(exception);
                    ExceptionMap.getSingleton().handleException(mapped);
                }
                return -1;
            }
        }

        /// <summary>  This method gets circle center point.
        ///  </summary>
        public virtual IAD3DSketchPoint Center {
            get {
                try {
                    if (isObjectValid()) {
                        // The centroid coordinate is mapped to the reference point the primitive
                        // keeps for it, and that point is wrapped through the sketch wrapper
                        // returned by getLocalSketch; the result must be a Renvonix3DSketchPoint.
                        PointXYZ coordinate = getArcFigure().getCentroid();
                        IReferencePointXYZ referencePointXYZ = sketchCircularArc.
                        getReferencePoint(coordinate);
                        return (Renvonix3DSketchPoint)
                        (getLocalSketch().getAutomationWrapper
                        (referencePointXYZ));
                    }
                }
                catch (Exception exception) {
                    java.lang.Throwable mapped = ThrowableWrapper.wrapThrowable(exception);
                    ExceptionMap.getSingleton().handleException(mapped);
                }
                return null;
            }
        }

        /// <summary>  This method gets start point of arc.
        ///  </summary>
        public virtual IAD3DSketchPoint Start {
            get {
                try {
                    if (isObjectValid()) {
                        // Follows the same path as Center but uses the arc's start coordinate; End
                        // does the same with the end coordinate.
                        PointXYZ coordinate = getArcFigure().getStart();
                        IReferencePointXYZ referencePointXYZ = sketchCircularArc.
                        getReferencePoint(coordinate);
                        return (Renvonix3DSketchPoint)
                        (getLocalSketch().getAutomationWrapper
                        (referencePointXYZ));
                    }
                }
                catch (Exception exception) {
                    java.lang.Throwable mapped = ThrowableWrapper.wrapThrowable(exception);
                    ExceptionMap.getSingleton().handleException(mapped);
                }
                return null;
            }
        }

        /// <summary>  This method gets end point of arc.
        ///  </summary>
        public virtual IAD3DSketchPoint End {
            get {
                try {
                    if (isObjectValid()) {
                        PointXYZ coordinate = getArcFigure().getEnd();
                        IReferencePointXYZ referencePointXYZ = sketchCircularArc.
                        getReferencePoint(coordinate);
                        return (Renvonix3DSketchPoint)
                        (getLocalSketch().getAutomationWrapper
                        (referencePointXYZ));
                    }
                }
                catch (Exception exception) {
                    java.lang.Throwable mapped = ThrowableWrapper.wrapThrowable(exception);
                    ExceptionMap.getSingleton().handleException(mapped);
                }
                return null;
            }
        }

        /// <summary>  This method gets included angle of arc.
        ///  </summary>
        public virtual double IncludedAngle {
            get {
                try {
                    if (isObjectValid()) {
                        // The angle is returned in radians; -1 again marks an invalid object or a
                        // handled failure.
                        return getArcFigure().
                        getIncludedAngle().getRadians();
                    }
                }
                catch (Exception exception) {
                    java.lang.Throwable mapped = ThrowableWrapper.wrapThrowable(exception);
                    ExceptionMap.getSingleton().handleException(mapped);
                }
                return -1;
            }
        }

        /// <summary>  This method get figure type.
        ///  </summary>
        public virtual ADGeometryType FigureType {
            get {
                // Reported as adGeomCircle for every arc, whatever its included angle.
                return ADGeometryType.adGeomCircle;
            }
        }

        private CircularArcXYZ getArcFigure() {
            // The cast relies on the primitive's figure being a CircularArcXYZ, which the figure
            // sponsor checks before it creates this class.
            CircularArcXYZ result = (CircularArcXYZ)
            sketchCircularArc.getFigure();
            return result;
        }

        private RenvonixSession session;
        private RenvonixRoot root;
        private Renvonix3DSketch sketch;
        private IFigurePrimitiveXYZ sketchCircularArc;
    }
    
    /// <summary>
    /// Automation collection over a Sequence of IDesignSketchXYZ supplied by the caller; wrappers
    /// are requested from the session on each access rather than stored.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class Renvonix3DSketches : IAD3DSketches {
        [JavaFlags(0)]
        public Renvonix3DSketches(RenvonixRoot root, RenvonixSession session, 
        Sequence sketches) {
            this.root = root;
            this.session = session;
            this.sketches = sketches;
        }

        /// <summary>  Support IEnumVARIANT
        ///  
        /// </summary>
        public virtual IUnknown NewEnum {
            get {
                // NewEnum and Enum both build a fresh EnumVariant through getAutoEnum; NewEnum
                // passes it through AttemptQI to expose it as IUnknown.
                return __IUnknown_Helper.AttemptQI(getAutoEnum());
            }
        }

        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public new virtual object MemberwiseClone() {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override String ToString() {
            return ObjectImpl.jloToString(this);
        }

        /// <summary>  Support IEnumerable.
        ///  
        /// </summary>
        public virtual System.Collections.IEnumerator GetEnumerator() {
            // Builds the full list of wrappers up front, so the enumerator sees the sequence as it
            // was at this call; there is no try here, so failures propagate to the caller.
            System.Collections.ArrayList sketchList = new System.Collections.ArrayList(sketches.size());
            Enumeration enum_Renamed = sketches.elements();
            while (enum_Renamed.hasMoreElements()) {
                IDesignSketchXYZ curSketch = (IDesignSketchXYZ) enum_Renamed.
                nextElement();
                sketchList.Add(session.getAutomationWrapper(curSketch));
            }
            return sketchList.GetEnumerator();
        }

        /// <summary>  This method provides item access.
        ///  </summary>
        public virtual IAD3DSketch Item(object vIndex) {
            int index = -1;
            // vIndex must not be null, because GetType is called on it before any check; when the
            // session is invalid, nothing is looked up and null is returned.
            System.Type type = vIndex.GetType();
            if (session.isSessionValid()) {
                IDesignSketchXYZ sketch;
                switch (System.Type.GetTypeCode(type)) {
                    case System.TypeCode.Int16:
                    case System.TypeCode.Int32:
                        // Both 16-bit and 32-bit integers are accepted, and each is unboxed as its
                        // own exact type, since unboxing a boxed short as int would fail.
                        if (System.Type.GetTypeCode(type).
                        Equals(System.TypeCode.Int32))
                            index = (int) vIndex;
                        else
                            index = (short) vIndex;
                        // Indexes are zero-based: with 3 sketches, 0 to 2 are valid, while 3 or -1
                        // throws a custom exception straight to the caller because this check is
                        // outside the try.
                        if (index < 0 || index >= sketches.size())
                            throw ExceptionMap.getSingleton().getCustomException(-2147220986);
                        try {
                            sketch = (IDesignSketchXYZ) sketches.at(index);
                            return (Renvonix3DSketch) (session.getAutomationWrapper
                            (sketch));
                        }
                        catch (Exception exception) {
                            java.lang.Throwable mapped = ThrowableWrapper.wrapThrowable(exception);
                            ExceptionMap.getSingleton().handleException(mapped);
                        }
                        break;
                    case System.TypeCode.String:
                        // Matching uses String.CompareOrdinal, so it is exact and case-sensitive;
                        // the first sketch with that name is returned, and if none matches the
                        // method returns null.
                        string sketchName = vIndex + "";
                        try {
                            Enumeration enum_Renamed = sketches.elements();
                            while (enum_Renamed.hasMoreElements()) {
                                sketch = (IDesignSketchXYZ) enum_Renamed.nextElement();
                                int res = String.CompareOrdinal(sketchName,
                                sketch.getName());
                                if (res == 0)
                                    return (Renvonix3DSketch) (session.getAutomationWrapper
                                    (sketch));
                            }
                        }
                        catch (Exception exception) {
                            java.lang.Throwable mapped = ThrowableWrapper.wrapThrowable(exception);
                            ExceptionMap.getSingleton().handleException(mapped);
                        }
                        break;
                    default:
                        // Any other argument type, for example a double or a 64-bit integer,
                        // throws a custom exception.
                        throw ExceptionMap.getSingleton().getCustomException(-2147220987);
                }
            }
            return null;
        }

        /// <summary>  This method get sketch count.
        ///  </summary>
        public virtual int Count {
            get {
                // A null sequence counts as empty.
                return sketches != null ? sketches.size() : 0;
            }
        }

        public virtual DIEnum Enum {
            get {
                return getAutoEnum();
            }
        }

        public virtual IADDesignSession Session {
            get {
                return (IADDesignSession) session;
            }
        }

        public virtual IAD3DSketch Add3DSketch(string name) {
            IDesignSession sess = (IDesignSession) session.
            getEngineeringSession();
            IDesignSketchXYZ sketchXYZ = null;
            Object changeToken = null;
            // A null name becomes empty and surrounding whitespace is trimmed; if the result is
            // empty, it is replaced by a generated unique name.
            string sketchName = name == null?"":StringImpl.trim(name);
            try {
                if (sketchName.Length == 0)
                    sketchName = getNewName();
                // The change bracket opens after the name is chosen, and the finally block hands
                // its token back to stopChanging on every path.
                changeToken = ((ObnoFenSession) session).startChanging();
                // Any open sketch XYZ session, including one started by BeginChange on another
                // sketch, is cancelled before the new session starts.
                if (sess.getCurrentSketchXYZSession() != null)
                    sess.getCurrentSketchXYZSession().cancel();
                // A null session raises a custom exception, which the catch below passes to
                // handleException.
                ISketchXYZSession newSession = sess.newSketchXYZSession(sketchName, 
                false);
                if (newSession == null)
                    throw ExceptionMap.getSingleton().getCustomException(-2147220949);
                // Committing with true returns the new design sketch; if it returns null, the
                // method returns null instead of a wrapper.
                sketchXYZ = sess.commitSketchXYZSession(true);
                IAD3DSketch result = sketchXYZ == null?null:(Renvonix3DSketch) 
                session.getAutomationWrapper(sketchXYZ);
                return result;
            }
            catch (Exception exception) {
                java.lang.Throwable mapped = ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(mapped);
            }
            finally {
                ((ObnoFenSession) session).stopChanging(changeToken);
            }
            return null;
        }

        private EnumVariant getAutoEnum() {
            try {
                // Collects one session wrapper per sketch, in sequence order, into a jgl Array for
                // the COM enumerator; on failure the error is handled and null is returned.
                com.fenvovio.jgl.Array autoColl = new com.fenvovio.jgl.Array();
                Enumeration enum_Renamed = sketches.elements();
                while (enum_Renamed.hasMoreElements()) {
                    IDesignSketchXYZ curSketch = (IDesignSketchXYZ) enum_Renamed.
                    nextElement();
                    autoColl.add(session.getAutomationWrapper(curSketch));
                }
                return new EnumVariant(autoColl);
            }
            catch (Exception exception) {
                java.lang.Throwable mapped = ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(mapped);
            }
            return null;
        }

        private string getNewName() {
            IDesignSession sess = (IDesignSession) this.session.getEngineeringSession();
            Sequence sketchXYZs = sess.getWorkspace().getOwnedDesign().getSketchXYZs();
            // The unique name is built against all sketch XYZs of the workspace's owned design,
            // using the localized base name, not only against the sketches in this collection.
            string name = ObjectDomainNames.createUniqueIndexedName(sketchXYZs, 
            LString.getLocalizedString("SERVER_SKETCHXYZCONTEXT_3D_SKETCH_NAME"));
            return name;
        }


        private RenvonixRoot root;
        private RenvonixSession session;
        /// <summary>
        /// The caller's Sequence is stored as given; Count and Item read it at each call.
        /// </summary>
        private Sequence sketches;
    }
}
