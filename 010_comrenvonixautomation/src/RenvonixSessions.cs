/*
 * Exposes the open engineering sessions to automation clients as one collection that joins three
 * lists in a fixed order: design sessions, then drawing sessions, then parts-list sessions. Every
 * member reads the lists in place and turns each element's session into an automation wrapper
 * through the root object, so no wrappers are stored here. The lists are held by reference, so
 * later changes to them show up in Count and Item. Item takes either a flat position across all
 * three lists or a name or identifier string, and the enumeration members each build a fresh
 * snapshot in the same order.
 */
namespace com.renvonix.automation
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [com.ms.vjsharp.cor.JavaInterfaces("3;com/ms/com/IUnknown;ValreVo/IADSessions;com/ms/vjsharp/com/ICOMAccessable;")]
    public class RenvonixSessions : com.ms.com.IUnknown, ValreVo.IADSessions, com.ms.vjsharp.com.ICOMAccessable
    {        
        /// <summary>
        /// Source of automation wrappers; every list element's session is passed to its
        /// getSessionWrapper.
        /// </summary>
        private RenvonixRoot root;
        /// <summary>
        /// Holds EngineeringSessionThumbnail elements, as every reader in this class casts them to
        /// that type.
        /// </summary>
        private com.fenvovio.jgl.Sequence designSessionList;
        private com.fenvovio.jgl.Sequence drawingSessionList;
        /// <summary>
        /// Never null after construction, so readers call size and elements on it directly.
        /// </summary>
        private com.fenvovio.jgl.Sequence bomSessionList;

        /// <summary>
        /// For callers with no parts-list sessions; it passes null, which the full constructor
        /// replaces with an empty list.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public RenvonixSessions(RenvonixRoot root, com.fenvovio.jgl.Sequence designSessionList, com.fenvovio.jgl.Sequence drawingSessionList)
            : this(root, designSessionList, drawingSessionList, null)
        {
        }
        
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public RenvonixSessions(RenvonixRoot root, com.fenvovio.jgl.Sequence designSessionList, com.fenvovio.jgl.Sequence drawingSessionList, com.fenvovio.jgl.Sequence bomSessionList)
        {
            this.root = root;
            this.designSessionList = designSessionList;
            this.drawingSessionList = drawingSessionList;
            // The parts-list list is optional; a missing one is kept as an empty list.
            this.bomSessionList = (bomSessionList != null) ? bomSessionList : new com.fenvovio.jgl.Array();
        }

        /// <summary>
        /// Returns the same kind of snapshot as get_Enum, passed through AttemptQI so COM callers
        /// receive it as an IUnknown.
        /// </summary>
        public virtual com.ms.com.IUnknown get_NewEnum()
        {
            RenvonixSessions _this = this;
            return com.ms.com.JCW.__IUnknown_Helper.AttemptQI(_this.getAutoEnum());
        }
        
        /// <summary>
        /// Gives .NET callers foreach support; each call builds a new list of wrappers, so later
        /// changes to the session lists do not affect an enumerator already returned.
        /// </summary>
        public virtual System.Collections.IEnumerator GetEnumerator()
        {
            // The list is sized for design and drawing sessions; parts-list sessions, when that list
            // exists, are appended after them.
            System.Collections.ArrayList list = new System.Collections.ArrayList(((com.fenvovio.jgl.Container) this.designSessionList).size() + ((com.fenvovio.jgl.Container) this.drawingSessionList).size());
            // Design sessions go in first, then drawing sessions, so a position in this list
            // equals the one Item accepts.
            java.util.Enumeration enumerator = ((com.fenvovio.jgl.Container) this.designSessionList).elements();
            while (enumerator.hasMoreElements())
            {
                // An element that is not an EngineeringSessionThumbnail throws
                // InvalidCastException here; the same cast appears in every loop of this class.
                com.renvonix.engineering.IEngineeringSession engineeringSession = ((com.renvonix.engineering.EngineeringSessionThumbnail) enumerator.nextElement()).session;
                System.Collections.ArrayList wrappers = list;
                RenvonixRoot owner = this.root;
                wrappers.Add(owner.getSessionWrapper(engineeringSession));
            }
            enumerator = ((com.fenvovio.jgl.Container) this.drawingSessionList).elements();
            while (enumerator.hasMoreElements())
            {
                com.renvonix.engineering.IEngineeringSession engineeringSession2 = ((com.renvonix.engineering.EngineeringSessionThumbnail) enumerator.nextElement()).session;
                System.Collections.ArrayList wrappers = list;
                RenvonixRoot owner = this.root;
                wrappers.Add(owner.getSessionWrapper(engineeringSession2));
            }
            enumerator = ((com.fenvovio.jgl.Container) this.bomSessionList).elements();
            while (enumerator.hasMoreElements())
            {
                com.renvonix.engineering.IEngineeringSession engineeringSession3 = ((com.renvonix.engineering.EngineeringSessionThumbnail) enumerator.nextElement()).session;
                System.Collections.ArrayList wrappers = list;
                RenvonixRoot owner = this.root;
                wrappers.Add(owner.getSessionWrapper(engineeringSession3));
            }
            return list.GetEnumerator();
        }
        
        public virtual int get_Count()
        {
            // The parts-list list is optional and counts as zero when it was not given. The design
            // and drawing lists must not be null.
            return designSessionList.size() + drawingSessionList.size() + bomSessionList.size();
        }

        /// <summary>
        /// Returns the snapshot directly as DIEnum, without the IUnknown query done by get_NewEnum.
        /// </summary>
        public virtual ValreVo.DIEnum get_Enum()
        {
            RenvonixSessions _this = this;
            return _this.getAutoEnum();
        }
        
        /// <summary>
        /// Accepts a 16- or 32-bit integer position or a string. A null argument fails at GetType
        /// before any list is read.
        /// </summary>
        public virtual ValreVo.IADSession Item(object vIndex)
        {
            // Stays -1 for string arguments; the position branch below is skipped for them, so
            // this value is never read then.
            int index = -1;
            System.Type type = vIndex.GetType();
            ValreVo.IADSession session = null;
            com.renvonix.engineering.IEngineeringSession thumbnailSession;

            switch (System.Type.GetTypeCode(type))
            {
                // Unboxing needs the exact boxed type: a boxed short cannot be unboxed straight to
                // int.
                case System.TypeCode.Int16: index = (short) vIndex;
                    break;
                case System.TypeCode.Int32: index = (int) vIndex;
                    break;
                case System.TypeCode.String:
                    // Strings are matched with compareTo, where zero means an exact,
                    // case-sensitive match.
                    string variant = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(vIndex);
                    try
                    {
                        // Each list is scanned first by session name and then, only while no
                        // session has been found yet, by the identifier's string form; the first
                        // hit ends that scan.
                        java.util.Enumeration enumerator = ((com.fenvovio.jgl.Container) this.designSessionList).elements();
                        while (enumerator.hasMoreElements())
                        {
                            com.renvonix.engineering.IEngineeringSession engineeringSession = ((com.renvonix.engineering.EngineeringSessionThumbnail) enumerator.nextElement()).session;
                            int comparison = com.ms.vjsharp.lang.StringImpl.compareTo(variant, engineeringSession.getName());
                            if (comparison == 0)
                            {
                                RenvonixRoot owner = this.root;
                                session = owner.getSessionWrapper(engineeringSession);
                                break;
                            }
                        }
                        if (session == null)
                        {
                            enumerator = ((com.fenvovio.jgl.Container) this.designSessionList).elements();
                            while (enumerator.hasMoreElements())
                            {
                                com.renvonix.engineering.IEngineeringSession engineeringSession2 = ((com.renvonix.engineering.EngineeringSessionThumbnail) enumerator.nextElement()).session;
                                // The identifier text comes from getIdentifier().ToString(), so
                                // the caller must pass exactly that text.
                                int comparison = com.ms.vjsharp.lang.StringImpl.compareTo(variant, engineeringSession2.getIdentifier().ToString());
                                if (comparison == 0)
                                {
                                    RenvonixRoot owner = this.root;
                                    session = owner.getSessionWrapper(engineeringSession2);
                                    break;
                                }
                            }
                        }
                        enumerator = ((com.fenvovio.jgl.Container) this.drawingSessionList).elements();
                        while (enumerator.hasMoreElements())
                        {
                            com.renvonix.engineering.IEngineeringSession engineeringSession3 = ((com.renvonix.engineering.EngineeringSessionThumbnail) enumerator.nextElement()).session;
                            int comparison = com.ms.vjsharp.lang.StringImpl.compareTo(variant, engineeringSession3.getName());
                            if (comparison == 0)
                            {
                                RenvonixRoot owner = this.root;
                                session = owner.getSessionWrapper(engineeringSession3);
                                break;
                            }
                        }
                        if (session == null)
                        {
                            enumerator = ((com.fenvovio.jgl.Container) this.drawingSessionList).elements();
                            while (enumerator.hasMoreElements())
                            {
                                com.renvonix.engineering.IEngineeringSession engineeringSession4 = ((com.renvonix.engineering.EngineeringSessionThumbnail) enumerator.nextElement()).session;
                                int comparison = com.ms.vjsharp.lang.StringImpl.compareTo(variant, engineeringSession4.getIdentifier().ToString());
                                if (comparison == 0)
                                {
                                    RenvonixRoot owner = this.root;
                                    session = owner.getSessionWrapper(engineeringSession4);
                                    break;
                                }
                            }
                        }
                        enumerator = ((com.fenvovio.jgl.Container) this.bomSessionList).elements();
                        while (enumerator.hasMoreElements())
                        {
                            com.renvonix.engineering.IEngineeringSession engineeringSession5 = ((com.renvonix.engineering.EngineeringSessionThumbnail) enumerator.nextElement()).session;
                            int comparison = com.ms.vjsharp.lang.StringImpl.compareTo(variant, engineeringSession5.getName());
                            if (comparison == 0)
                            {
                                RenvonixRoot owner = this.root;
                                session = owner.getSessionWrapper(engineeringSession5);
                                break;
                            }
                        }
                        if (session == null)
                        {
                            enumerator = ((com.fenvovio.jgl.Container) this.bomSessionList).elements();
                            while (enumerator.hasMoreElements())
                            {
                                com.renvonix.engineering.IEngineeringSession engineeringSession6 = ((com.renvonix.engineering.EngineeringSessionThumbnail) enumerator.nextElement()).session;
                                int comparison = com.ms.vjsharp.lang.StringImpl.compareTo(variant, engineeringSession6.getIdentifier().ToString());
                                if (comparison == 0)
                                {
                                    RenvonixRoot owner = this.root;
                                    session = owner.getSessionWrapper(engineeringSession6);
                                    break;
                                }
                            }
                        }
                    }
                    catch (System.Exception throwable)
                    {
                        // Failures while reading sessions or names are converted to a Java
                        // throwable and given to the shared ExceptionMap; if that returns, the
                        // lookup goes on with whatever session was found so far.
                        java.lang.Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(throwable);
                        ExceptionMap.getSingleton().handleException(ex);
                    }
                    break;
                // Any other type code, such as a 64-bit integer or a double, is rejected here with
                // a custom error before any list is read.
                default: throw ExceptionMap.getSingleton().getCustomException(-2147220987);
            }
            // Only numeric arguments reach the position lookup; the string path goes straight to
            // the not-found check below.
            if (!System.Type.GetTypeCode(type).Equals(System.TypeCode.String))
            {
                // Valid positions run from 0 to the combined size minus 1; with 3 design, 2
                // drawing and 1 parts-list session, 6 and -1 are both out of range.
                if ((index < 0) || (index >= ((com.fenvovio.jgl.Container) this.designSessionList).size() + ((com.fenvovio.jgl.Container) this.drawingSessionList).size() + ((com.fenvovio.jgl.Container) this.bomSessionList).size()))
                {
                    throw ExceptionMap.getSingleton().getCustomException(-2147220986);
                }
                try
                {
                    // The flat position is mapped onto one list by subtracting the sizes of the
                    // lists before it. With 3 design and 2 drawing sessions, position 4 becomes
                    // drawing index 1 and position 5 becomes parts-list index 0.
                    if (index < designSessionList.size())
                    {
                        com.renvonix.engineering.IEngineeringSession engineeringSession7 = ((com.renvonix.engineering.EngineeringSessionThumbnail) this.designSessionList.at(index)).session;
                        RenvonixRoot owner = this.root;
                        session = owner.getSessionWrapper(engineeringSession7);
                    }
                    else if (index < designSessionList.size() + drawingSessionList.size())
                    {
                        index -= designSessionList.size();
                        com.renvonix.engineering.IEngineeringSession engineeringSession8 = ((com.renvonix.engineering.EngineeringSessionThumbnail) this.drawingSessionList.at(index)).session;
                        RenvonixRoot owner = this.root;
                        session = owner.getSessionWrapper(engineeringSession8);
                    }
                    else
                    {
                        // Both earlier sizes are subtracted; the bounds check above keeps the
                        // result inside the parts-list list.
                        index = index - designSessionList.size() - drawingSessionList.size();
                        thumbnailSession = ((com.renvonix.engineering.EngineeringSessionThumbnail) this.bomSessionList.at(index)).session;
                        RenvonixRoot owner = this.root;
                        session = owner.getSessionWrapper(thumbnailSession);
                    }
                }
                catch (System.Exception throwable2)
                {
                    java.lang.Throwable throwable3 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(throwable2);
                    ExceptionMap.getSingleton().handleException(throwable3);
                }
            }
            // Reached when no string matched or a handled failure left session unset; both report
            // the same custom not-found error.
            if (session == null)
            {
                throw ExceptionMap.getSingleton().getCustomException(-2147220979);
            }
            return session;
        }
        
        /// <summary>
        /// Builds a snapshot of wrappers in design, drawing, then parts-list order. Sessions opened or closed
        /// later do not change an enumerator that was already handed out.
        /// </summary>
        private EnumVariant getAutoEnum()
        {
            com.fenvovio.jgl.Array collection = new com.fenvovio.jgl.Array();
            java.util.Enumeration enumerator = ((com.fenvovio.jgl.Container) this.designSessionList).elements();
            while (enumerator.hasMoreElements())
            {
                com.renvonix.engineering.IEngineeringSession engineeringSession = ((com.renvonix.engineering.EngineeringSessionThumbnail) enumerator.nextElement()).session;
                com.fenvovio.jgl.Array items = collection;
                RenvonixRoot owner = this.root;
                items.add(owner.getSessionWrapper(engineeringSession));
            }
            enumerator = ((com.fenvovio.jgl.Container) this.drawingSessionList).elements();
            while (enumerator.hasMoreElements())
            {
                com.renvonix.engineering.IEngineeringSession engineeringSession2 = ((com.renvonix.engineering.EngineeringSessionThumbnail) enumerator.nextElement()).session;
                com.fenvovio.jgl.Array items = collection;
                RenvonixRoot owner = this.root;
                items.add(owner.getSessionWrapper(engineeringSession2));
            }
            enumerator = ((com.fenvovio.jgl.Container) this.bomSessionList).elements();
            while (enumerator.hasMoreElements())
            {
                com.renvonix.engineering.IEngineeringSession engineeringSession3 = ((com.renvonix.engineering.EngineeringSessionThumbnail) enumerator.nextElement()).session;
                com.fenvovio.jgl.Array items = collection;
                RenvonixRoot owner = this.root;
                items.add(owner.getSessionWrapper(engineeringSession3));
            }
            // Each call returns a new EnumVariant over a new array.
            return new EnumVariant(collection);
        }

        /// <summary>
        /// Hides the inherited MemberwiseClone and returns the .NET shallow copy, which shares the
        /// root and all three lists with this object.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            // The value is discarded; the call runs before the shallow copy, and the attribute
            // declares that CloneNotSupportedException may escape this method.
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
                
        /// <summary>
        /// Gives the Java-style text form from ObjectImpl instead of the .NET default.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
        
        /// <summary>
        /// Caches the wrapper built by getNETCallableWrapper; NonSerialized keeps it out of
        /// serialized copies.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.NonSerialized]
        [com.ms.vjsharp.cor.JavaFlags(32898)]
        private object _ncw_obj;
        
        /// <summary>
        /// Creates the wrapper on the first call and returns that same instance afterwards.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public virtual object getNETCallableWrapper()
        {
            if (_ncw_obj == null)
            {
                _ncw_obj = new RenvonixSessions_NCW(this);
            }
            return _ncw_obj;
        }
        /// <summary>
        /// The interface properties forward to the get_ methods so both call styles share one
        /// implementation.
        /// </summary>
        int ValreVo.IADSessions.Count { get { return get_Count(); } }
        ValreVo.DIEnum ValreVo.IADSessions.Enum { get { return get_Enum(); } }
    }
}
