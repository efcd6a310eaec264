/*
 * Exposes a 3D sketch (an IDesignSketchXYZ) to COM automation and maps automation calls onto the
 * part session's engineering session. The constructor registers two factory sponsors with the
 * session's AdapterSelector, so getAutomationWrapper can turn reference points and figure
 * primitives into automation wrappers. The figure sponsor picks a point, line, arc, spline or
 * generic figure class from the primitive's figure type. Most members first check isObjectValid,
 * which asks the session, and pass caught exceptions through ThrowableWrapper to the ExceptionMap
 * singleton. Editing is bracketed: BeginChange opens a sketch XYZ session for this sketch, and
 * EndChange commits whichever session is current.
 */
namespace com.renvonix.automation {
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using ValreVo;
    using com.renvonix.constraint;
    using com.renvonix.design;
    using com.renvonix.design.sketchXYZ;
    using com.renvonix.engineering;
    using com.renvonix.executive.locale;
    using com.renvonix.geometry;
    using com.renvonix.utils;
    using com.ms.com;
    using com.ms.com.JCW;
    using com.ms.vjsharp.com;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using com.fenvovio.jgl;
    using java.util;
    
    [ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class Renvonix3DSketch : IUnknown, IAD3DSketch, IAdapter, ICOMAccessable {
        public Renvonix3DSketch(RenvonixRoot root, RenvonixPartSession session, IDesignSketchXYZ sketchXYZ) {
            this.root = root;
            this.session = session;
            this.sketchXYZ = sketchXYZ;
            // The selector comes from the session and is shared, so every construction of a
            // Renvonix3DSketch calls registerSponsor on it again.
            this.selector = session.getAdapterSelector();
            // Class.FromType gives the interface type each sponsor serves: reference points go to
            // Renvonix3DSketchPointSponsor and figure primitives go to
            // Renvonix3DSketchFigureSponsor.
            this.selector.registerSponsor(new Renvonix3DSketchPointSponsor(this, java.lang.Class.FromType(typeof(IReferencePointXYZ)), root, session));
            this.selector.registerSponsor(new Renvonix3DSketchFigureSponsor(this, java.lang.Class.FromType(typeof(IFigurePrimitiveXYZ)), session, root));
        }
        
        /// <summary>  This method get automation object type.
        ///  </summary>
        public virtual ADObjectType Type {
            get {
                return ADObjectType.adPart3DSketch;
            }
        }

        /// <summary>  Gets the displayed name for this object
        ///  
        /// </summary>
        public virtual string Name {
            get {
                string name;
                // Returns null rather than throwing when the session no longer regards this sketch
                // as valid.
                if (isObjectValid()) {
                    name = sketchXYZ.getName();
                }
                else {
                    name = null;
                }
                return name;
            }
            [param: MarshalAs(UnmanagedType.BStr)]
            set {
                try {
                    // Renaming goes through the engineering session using the state of the
                    // sketch's define operation, not through sketchXYZ itself; an invalid object
                    // is left unchanged without any error.
                    if (isObjectValid())
                        session.getEngineeringSession().setName
                        (sketchXYZ.getDefineSketchOperation().getState
                        (), value);
                }
                catch (Exception exception) {
                    // The exception is wrapped as a Throwable and handed to the ExceptionMap
                    // singleton; if handleException does not throw, the setter returns normally.
                    java.lang.Throwable mapped = ThrowableWrapper.wrapThrowable(exception);
                    ExceptionMap.getSingleton().handleException(mapped);
                }
            }

        }

        /// <summary>  Deletes feature.
        ///  </summary>
        public virtual void Delete() {
            // Both checks must pass; a sketch that is invalid or cannot be deleted goes to the
            // else branch.
            if (isObjectValid() && sketchXYZ.canDelete()) {
                try {
                    // deleteObjects takes a collection, so the single sketch is put into a
                    // one-element jgl Array.
                    com.fenvovio.jgl.Array objectsToDelete = new com.fenvovio.jgl.Array();
                    objectsToDelete.add(sketchXYZ);
                    session.getEngineeringSession().deleteObjects(objectsToDelete);
                }
                catch (Exception exception) {
                    java.lang.Throwable mapped = ThrowableWrapper.wrapThrowable(exception);
                    ExceptionMap.getSingleton().handleException(mapped);
                }
            }
            else {
                
                // This throw sits outside the try, so the custom exception reaches the caller
                // directly instead of passing through handleException.
                throw ExceptionMap.getSingleton().getCustomException(-2147220950);
            }
        }

        /// <summary>  This method get <code>Root</code>.
        ///  </summary>
        public virtual IADRoot Root {
            get {
                return root;
            }
        }

        /// <summary>  This method get <code>Session</code>.
        ///  </summary>
        public virtual IADDesignSession Session {
            get {
                return session;
            }
        }

        /// <summary>  This method get property consumed.
        ///  </summary>
        public virtual bool IsConsumed {
            get {
                return isConsumedSketch();
            }

        }

        /// <summary>  This method gets consumming feature.
        ///  </summary>
        public virtual IADPartFeature ConsumingFeature {
            get {
                try {
                    // Only a consumed sketch has a consuming feature; in every other case the
                    // getter falls through to return null.
                    if (isConsumedSketch()) {
                        ITopologyOperation tfo = sketchXYZ.getOperation();
                        // The consuming operation must be a sweep sketch operation; its state is
                        // wrapped by the session and cast to IADPartFeature.
                        if (tfo is ISweepSketchOperation) {
                            return (IADPartFeature)
                            session.getAutomationWrapper
                            (tfo.getState());
                        }
                        else {
                            
                            // This throw is inside the try, so the catch below receives it and
                            // passes it to handleException like any other failure.
                            throw ExceptionMap.getSingleton().getCustomException(-2147220945);
                        }
                    }
                }
                catch (Exception exception) {
                    java.lang.Throwable mapped = ThrowableWrapper.wrapThrowable(exception);
                    ExceptionMap.getSingleton().handleException(mapped);
                }
                return null;
            }
        }

        /// <summary>  This method get sketch figures collection.
        ///  </summary>
        public virtual IAD3DSketchFigures Figures {
            get {
                try {
                    if (isObjectValid()) {
                        ISketchXYZ curSketch = sketchXYZ.getSketchXYZ();
                        // Construction primitives are appended to the normal primitives, so the
                        // collection lists normal figures first; for example, 3 normal and 2
                        // construction primitives give 5 figures in that order.
                        Sequence allPrimitives = curSketch.getNormalPrimitives();
                        Sequence constrPrims = curSketch.getConstructionPrimitives();
                        ForwardIterator iter = constrPrims.start();
                        while (iter.hasMoreElements()) {
                            Object curElem = iter.nextElement();
                            allPrimitives.add(curElem);
                        }
                        // The collection receives this sketch so that figure wrappers can refer
                        // back to it.
                        return new Renvonix3DSketchFigures
                        (root, session, 
                        this, allPrimitives);
                    }
                }
                catch (Exception exception) {
                    java.lang.Throwable mapped = ThrowableWrapper.wrapThrowable(exception);
                    ExceptionMap.getSingleton().handleException(mapped);
                }
                return null;
            }
        }

        /// <summary>  This method get object key.
        ///  </summary>
        public virtual System.Array Key {
            get {
                try {
                    System.Array arr = null;
                    if (isObjectValid()) {
                        // Appending an empty string converts the sketch ID to its string form,
                        // which is then packed into an ItemKey built with 22.
                        string sketchKey = sketchXYZ.
                        getSketchID() + "";
                        ItemKey key = new ItemKey(22, sketchKey);
                        // The compressed signed bytes are converted to unsigned bytes for the
                        // automation array; an invalid object or a handled failure yields null.
                        sbyte[] sarr = key.toCompressedByteArray();
                        byte[] barr = null;
                        barr = FileHelper.byteToUbyte(sarr);
                        arr = barr;
                        return arr;
                    }
                }
                catch (Exception exception) {
                    java.lang.Throwable mapped = ThrowableWrapper.wrapThrowable(exception);
                    ExceptionMap.getSingleton().handleException(mapped);
                }
                return null;
            }
        }

        /// <summary>  Marks object as changing.
        ///  </summary>
        public virtual void BeginChange() {
            try {
                if (isObjectValid()) {
                    IDesignSession session = (IDesignSession) this.session.getEngineeringSession();
                    // Only one sketch XYZ session may be open at a time. If any session is
                    // current, even one for another sketch, a custom exception is raised inside
                    // the try and goes through handleException.
                    if (session.getCurrentSketchXYZSession() != null)
                        throw ExceptionMap.getSingleton().getCustomException(-2147220963);
                    // Opens a modify session on this sketch; EndChange later commits it.
                    session.modifySketchXYZSession(sketchXYZ);
                }
            }
            catch (Exception exception) {
                java.lang.Throwable mapped = ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(mapped);
            }
        }

        /// <summary>  End change of feature. Operation will be recalculated if any changes were done.
        ///  </summary>
        public virtual void EndChange() {
            try {
                if (isObjectValid()) {
                    ISketchXYZSession currentSketchXYZSession = ((IDesignSession) session.
                    getEngineeringSession()).getCurrentSketchXYZSession();
                    // Commits whichever sketch XYZ session is current, or does nothing when none
                    // is open, so calling EndChange without BeginChange has no effect.
                    if (currentSketchXYZSession != null)
                        currentSketchXYZSession.commit();
                }
            }
            catch (Exception exception) {
                java.lang.Throwable mapped = ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(mapped);
            }
        }

        /// <summary>  This method gets automation wrapper for specified source, using AdapterSelector.
        ///  </summary>
        public virtual IAdapter getAutomationWrapper(Object source) {
            // Figure primitives receive a back-reference to this sketch after creation, because
            // the figure sponsor builds them with a null local sketch when no sketch session is
            // current.
            if (source is IFigurePrimitiveXYZ) {
                // The cast requires the selector's adapter for a figure primitive to be a
                // Renvonix3DSketchFigure.
                Renvonix3DSketchFigure sketchFigure = (Renvonix3DSketchFigure) selector.
                forceAdapter((source));
                sketchFigure.setSketch(this);
                return sketchFigure;
            }
            else {
                
                // Other sources, such as reference points, are wrapped by whichever sponsor the
                // selector holds for their type.
                return selector.forceAdapter(source);
            }
        }

        /// <summary>  This method get adapter selector.
        ///  </summary>
        [JavaFlags(4)]
        public virtual AdapterSelector getAdapterSelector() {
            return selector;
        }

        /// <summary>
        /// Returns the wrapped design sketch; getText always returns null.
        /// </summary>
        public virtual Object getSource() {
            return sketchXYZ;
        }

        public virtual string getText() {
            return null;
        }
        
        [JavaFlags(0)]
        public virtual bool isObjectValid() {
            // Validity is decided by the session, not by this object.
            return session.isObjectValid(this);
        }

        [JavaFlags(0)]
        public virtual ISketchXYZ getSketchXYZ() {
            // Returns the design sketch's underlying ISketchXYZ, the same object that Figures
            // reads its primitives from.
            return sketchXYZ.getSketchXYZ();
        }

        /// <summary>
        /// A sketch counts as consumed when its current operation is anything other than its define
        /// operation; an invalid object is also reported as consumed.
        /// </summary>
        private bool isConsumedSketch() {
            ITopologyOperation curOper;
            if (isObjectValid()) {
                curOper = sketchXYZ.getOperation();
                if (curOper is IDefineSketchXYZOperation)
                    return false;
                else {
                    
                    return true;
                }
            }
            else {
                
                return true;
            }
        }
        
        
        /// <summary>
        /// root and session are passed to every wrapper this sketch or its sponsors create;
        /// selector is the session's shared adapter selector.
        /// </summary>
        private RenvonixRoot root;
        private RenvonixPartSession session;
        private IDesignSketchXYZ sketchXYZ;
        private AdapterSelector selector;


    [EditorBrowsable(EditorBrowsableState.Never)]
    [JavaFlags(32769)]
    public virtual object getNETCallableWrapper()	{
      // The wrapper is created once on the first request and reused afterwards.
      if (_ncw_obj == null)
      {
        _ncw_obj = new com.renvonix.automation.Renvonix3DSketch_NCW(this);
      }

      return _ncw_obj;
    }


  [JavaFlags(4227077)]
  [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
  public new virtual object MemberwiseClone()
  {
    ObjectImpl.clone(this);
    return base.MemberwiseClone();
  }

  [JavaFlags(4227073)]
  public override String ToString()
  {
    return ObjectImpl.jloToString(this);
  }


    [EditorBrowsable(EditorBrowsableState.Never)]
    [JavaFlags(32898)]
    [NonSerialized]
    private object _ncw_obj;
    
    
    /// <summary>
    /// Builds a Renvonix3DSketchPoint for an IReferencePointXYZ, using the root and session
    /// captured when the sketch registered this sponsor.
    /// </summary>
    [JavaFlags(32), InnerAttribute]
    public class Renvonix3DSketchPointSponsor : FactorySponsor {
        [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
        private Renvonix3DSketch outer;
        [JavaFlags(16)]
        public readonly RenvonixRoot root;
        [JavaFlags(16)]
        public readonly RenvonixPartSession session;

        public override object newInstance(Object argument) {
            // The argument must be an IReferencePointXYZ; the cast fails for any other type.
            return new Renvonix3DSketchPoint(root, session, 
            (IReferencePointXYZ) (argument));
        }

        public Renvonix3DSketchPointSponsor(Renvonix3DSketch outer, java.lang.Class dummy0, RenvonixRoot root, 
        RenvonixPartSession session) : 
                base(dummy0) {
            this.outer = outer;
            if (outer == null)
                ObjectImpl.getClass(outer);
            this.root = root;
            this.session = session;
        }

        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public override object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override String ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
    
    
    /// <summary>
    /// Registered for IFigurePrimitiveXYZ; it picks the wrapper class from the primitive's figure
    /// type.
    /// </summary>
    [JavaFlags(32), InnerAttribute]
    public class Renvonix3DSketchFigureSponsor : FactorySponsor {
        [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
        private Renvonix3DSketch outer;
        [JavaFlags(16)]
        public readonly RenvonixRoot root;
        [JavaFlags(16)]
        public readonly RenvonixPartSession session;

        public override object newInstance(Object argument) {
            Renvonix3DSketch localSketch = null;
            // The local sketch is the wrapper of the design sketch in the current sketch session,
            // or null when no such session is open.
            IDesignSketchSession ss = ((IDesignSession) session.getEngineeringSession()).
            getCurrentSketchSession();
            if (ss != null)
                localSketch = (Renvonix3DSketch) (session.getAutomationWrapper
                (ss.getDesignSketch()));
            IFigurePrimitiveXYZ figurePrimitive = (IFigurePrimitiveXYZ) (argument);
            FigureXYZ figureXYZ = figurePrimitive.getFigure();
            // Types are tested in the order NodeXYZ, LineXYZ, CircularArcXYZ, BSplineCurveXYZ, and
            // any other figure gets the generic Renvonix3DSketchFigure; for example, a
            // CircularArcXYZ figure yields a Renvonix3DSketchCircularArc.
            if (figureXYZ is NodeXYZ)
                return new Renvonix3DSketchPoint(root, session, localSketch, 
                (IFigurePrimitiveXYZ) (argument));
            if (figureXYZ is LineXYZ)
                return new Renvonix3DSketchLine(root, session, localSketch, 
                (IFigurePrimitiveXYZ) (argument));
            if (figureXYZ is CircularArcXYZ)
                return new Renvonix3DSketchCircularArc(root, session, localSketch, 
                (IFigurePrimitiveXYZ) (argument));
            if (figureXYZ is BSplineCurveXYZ)
                return new Renvonix3DSketchBspline(root, session, localSketch, 
                (IFigurePrimitiveXYZ) (argument));
            return 
            new Renvonix3DSketchFigure(root, session, localSketch, 
            (IFigurePrimitiveXYZ) (argument));
        }

        public Renvonix3DSketchFigureSponsor(Renvonix3DSketch outer, java.lang.Class dummy0, 
        RenvonixPartSession session, RenvonixRoot root) : 
                base(dummy0) {
            this.outer = outer;
            if (outer == null)
                ObjectImpl.getClass(outer);
            this.session = session;
            this.root = root;
        }

        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public override object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override String ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
        /// <summary> A sketch is suppressed with the state of its define operation. </summary>
        public virtual bool get_IsSuppressed()
        {
            // An invalid sketch is reported as not suppressed; otherwise the result is the
            // suppressed flag of the define operation's state.
            return isObjectValid() && sketchXYZ.getDefineSketchOperation().getState().isSuppressed();
        }

        /// <summary>
        /// The interface property forwards to get_IsSuppressed.
        /// </summary>
        bool ValreVo.IAD3DSketch.IsSuppressed { get { return get_IsSuppressed(); } }
    }
}
