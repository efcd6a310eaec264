/*
 * Exposes, as a COM-visible collection, the child occurrences held in one sequence under a parent
 * occurrence of an assembly session. Reads go straight to the stored sequence: Count, enumeration
 * through an array snapshot or an EnumVariant, and Item lookup by integer position or
 * case-insensitive name. Each Add method first requires the parent to be valid and to be the
 * session's active occurrence. It then checks the transform with
 * RenvonixOccurrence.isValidTransform, asks the session to create the sub-occurrence and marks it
 * unanchored. Failures, including custom exceptions raised inside the try blocks, are wrapped as
 * Java throwables and handed to the ExceptionMap singleton.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace com.renvonix.automation
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class RenvonixOccurrences : ValreVo.IADOccurrences, com.ms.vjsharp.com.ICOMAccessable
    {
        /// <summary>
        /// Marks "no problem yet" for Add's param_err; any other value is passed to
        /// getCustomException as an error code.
        /// </summary>
        private static int SUCCESS = 0;
        /// <summary>
        /// Child occurrences exposed by this collection; it may be null, which get_Count reports as
        /// 0.
        /// </summary>
        private com.fenvovio.jgl.Sequence occurrences;
        private RenvonixRoot root;
        private RenvonixAssemblySession session;
        /// <summary>
        /// Occurrence whose children these are; the Add methods only proceed while it is the
        /// session's active occurrence.
        /// </summary>
        private RenvonixOccurrence parentOccurrence;
        /// <summary>
        /// Lazily created .NET callable wrapper, excluded from serialization.
        /// </summary>
        [NonSerialized]
        private object _ncw_obj;
        // ** Constructors ************************************************************
        public RenvonixOccurrences(RenvonixRoot root, RenvonixAssemblySession session, com.fenvovio.jgl.Sequence occurrences, RenvonixOccurrence parentOccurrence)
        {
            // The sequence object itself is kept, so later changes to it show up in Count, Item
            // and new enumerators.
            this.occurrences = occurrences;
            this.root = root;
            this.session = session;
            this.parentOccurrence = parentOccurrence;
        }//RenvonixOccurrences()

        // ** Implement: IADOccurrences ************************************************
        public virtual com.ms.com.IUnknown get_NewEnum()
        {
            // Each call builds a fresh EnumVariant over the sequence, so separate callers do not
            // share a position.
            return (com.ms.com.IUnknown) (object) getAutoEnum();
        }//get_NewEnum
        public virtual System.Collections.IEnumerator GetEnumerator()
        {
            // Copies the current elements into an ArrayList first, so the returned enumerator
            // walks that snapshot and does not see later changes to the sequence.
            System.Collections.ArrayList tmp = new System.Collections.ArrayList(occurrences.size());

            for (java.util.Enumeration enumeration = occurrences.elements(); enumeration.hasMoreElements(); )
            {
                tmp.Add(enumeration.nextElement());
            }
            return tmp.GetEnumerator();
        }//get_Enumerator
        public virtual int get_Count()
        {
            if (occurrences == null)
                return 0;
            else
                return occurrences.size();
        }//get_Count
        public virtual ValreVo.DIEnum get_Enum()
        {
            return getAutoEnum();
        }
        /*
         * vIndex must be either Int16, Int32 or String. Could handle Byte and other integer
         * types as well.
         */
        public virtual ValreVo.IADOccurrence Item(object vIndex)
        {
            // Stays null when the session is not valid; in that case the method returns null
            // without looking at vIndex.
            ValreVo.IADOccurrence assemblyOCC = null;
            int index = -1;
            if (session.isSessionValid())
            {
                Type objType = vIndex.GetType();

                switch (Type.GetTypeCode(objType))
                {
                    case TypeCode.Int16:
                        // An Int16 index widens to int without loss, e.g. (short)2 becomes 2.
                        index = (System.Int16)vIndex;
                        break;
                    case TypeCode.Int32:
                        index = (System.Int32)vIndex;
                        break;
                    case TypeCode.String:
                        {
                            // The first occurrence whose get_Name matches ignoring case wins, so
                            // "Bolt" and "BOLT" find the same entry; no match leaves assemblyOCC
                            // null for the check below.
                            string name = (string) vIndex;
                            try
                            {
                                java.util.Enumeration Occs = occurrences.elements();
                                while (Occs.hasMoreElements())
                                {
                                    RenvonixOccurrence occ = (RenvonixOccurrence) Occs.nextElement();
                                    if (string.Equals(name, occ.get_Name(), StringComparison.OrdinalIgnoreCase))
                                    {
                                        assemblyOCC = occ;
                                        break;
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                java.lang.Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                                ExceptionMap.getSingleton().handleException(ex);
                            }
                        }
                        break;
                    // Any other index type, such as Byte, Int64 or Double, is rejected with a
                    // custom exception.
                    default:
                        throw ExceptionMap.getSingleton().getCustomException(-2147220987);
                }/*switch*/

                // Positional lookup for the integer cases; string keys were fully handled in the
                // switch.
                if (!Type.GetTypeCode(objType).Equals(TypeCode.String))
                {
                    if (Type.GetTypeCode(objType).Equals(TypeCode.Int32))
                        index = (System.Int32)vIndex;

                    // Valid positions run from 0 to size-1: with three occurrences, 0, 1 and 2 are
                    // accepted, and 3 or -1 raise the out-of-range exception.
                    if (index < 0 || (index >= occurrences.size()))
                        throw ExceptionMap.getSingleton().getCustomException(-2147220986);

                    try
                    {
                        assemblyOCC = (RenvonixOccurrence) occurrences.at(index);
                    }
                    catch (Exception e)
                    {
                        java.lang.Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                        ExceptionMap.getSingleton().handleException(ex);
                    }
                }
                // Reached for a name with no match or a position whose element came back null, and
                // turns either case into a custom exception.
                if (assemblyOCC == null)
                    throw ExceptionMap.getSingleton().getCustomException(-2147220982);
            }

            return assemblyOCC;
        }
        public virtual ValreVo.IADOccurrence AddEmptyPart(string name, bool isSheetMetal,
                                                   ValreVo.IADTransformation transform)
        {
            // Stays null when any check or the session call fails, so if handleException returns,
            // the caller gets null.
            ValreVo.IADOccurrence newOCC = null;
            try
            {
                // The parent must still exist and be the active occurrence; otherwise the else
                // branch raises a custom exception that the catch block below routes to the
                // exception map.
                if (isActiveOccurrenceValid())
                {
                    // Check SM license
                    if (isSheetMetal)
                        RenvonixAPIHelper.checkSMLicenseAndThrowEx();
                    // Check Transform to make sure scale is all uniformly '1.0'
                    com.renvonix.geometry.TransformXYZ transfromXYZ = ((RenvonixTransformation) (object) transform).getTransform();
                    if (!RenvonixOccurrence.isValidTransform(transfromXYZ))
                        throw ExceptionMap.getSingleton().getCustomException(-2147220725);
                    // The subtype passed to the session follows isSheetMetal: sheet-metal part
                    // when true, plain part otherwise.
                    newOCC = session.addNewSubOccurrence(parentOccurrence,
                                            isSheetMetal ? ValreVo.ADObjectSubType.adObjectSubPartSheetMetal : ValreVo.ADObjectSubType.adObjectSubPart, name, transfromXYZ);
                    // Every occurrence created here is explicitly set unanchored before it is
                    // returned.
                    newOCC.IsAnchored = false;
                }
                else
                    throw ExceptionMap.getSingleton().getCustomException(-2147220918);
            }
            catch (Exception e)
            {
                java.lang.Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                // The wrapped throwable lets the shared ExceptionMap translate the error; whether
                // the caller then sees an exception depends on that handler.
                ExceptionMap.getSingleton().handleException(ex);
            }
            return newOCC;
        }//AddEmptyPart
        /// <summary>
        /// Follows the same steps as AddEmptyPart, but always uses the assembly subtype and has no
        /// license check.
        /// </summary>
        public virtual ValreVo.IADOccurrence AddEmptyAssembly(string name,
                                                       ValreVo.IADTransformation transform)
        {
            ValreVo.IADOccurrence newOCC = null;
            try
            {
                if (isActiveOccurrenceValid())
                {
                    // Check Transform to make sure scale is all uniformly '1.0'
                    com.renvonix.geometry.TransformXYZ transfromXYZ = ((RenvonixTransformation) (object) transform).getTransform();
                    if (!RenvonixOccurrence.isValidTransform(transfromXYZ))
                        throw ExceptionMap.getSingleton().getCustomException(-2147220725);
                    newOCC = session.addNewSubOccurrence(parentOccurrence,
                            ValreVo.ADObjectSubType.adObjectSubAssembly, name, transfromXYZ);
                    newOCC.IsAnchored = false;
                }
                else
                    throw ExceptionMap.getSingleton().getCustomException(-2147220918);
            }
            catch (Exception e)
            {
                java.lang.Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                ExceptionMap.getSingleton().handleException(ex);
            }
            return newOCC;
        }//AddEmptyAssembly
        /// <summary>
        /// Adds an existing design as a sub-occurrence. designVariant may be a design session (its
        /// workspace's current version is used), a folder item (its stored version reference) or a
        /// file path resolved through the repository. Each route ends in a
        /// RepositoryVersionReference passed to session.addSubOccurrenceByRVR, and the ref
        /// parameter is only read.
        /// </summary>
        public virtual ValreVo.IADOccurrence Add(ref object designVariant, ValreVo.IADTransformation transform)
        {
            // A null designVariant makes GetType throw here, before the try block, so that
            // exception reaches the caller directly rather than through ExceptionMap.
            Type valType = designVariant.GetType();
            // Records the first parameter problem; it is checked once after the type dispatch, so
            // each branch only has to store a code.
            int param_err = SUCCESS;

            ValreVo.IADOccurrence newOCC = null;          //gets returned to Renvonix.
            com.renvonix.repository.RepositoryVersionReference rvr = null; // used to build 'newOCC'
            try
            {
                if (isActiveOccurrenceValid())
                {
                    //Get the RVR using the designVariant passed to us (the actual part/assy we need to add as sub-occ)
                    if (Type.GetTypeCode(valType).Equals(TypeCode.Object))
                    {
                        object varObj = designVariant;
                        if (varObj is ValreVo.IADDesignSession)
                        {
                            // A design session must be an ObnoFenSession whose engineering session
                            // is also an IDesignSession; a failing cast throws and is routed
                            // through the catch block.
                            com.renvonix.engineering.IEngineeringSession engSession = ((ObnoFenSession) varObj).getEngineeringSession();
                            rvr = ((com.renvonix.design.IDesignSession)(object)engSession).getWorkspace().getCurrentVersion();
                        }
                        else if (varObj is ValreVo.IADFolderItem)
                        {
                            rvr = ((RenvonixFolderItem) varObj).getRVR();
                        }
                        else
                            param_err = -2147024809;
                    }
                    else if (Type.GetTypeCode(valType).Equals(TypeCode.String))
                    {
                        //algorithm to get RVR from String: #1 check the extension to determine what
                        //kind of reference this is, #2 Make a reference, #3 check repository to get itemRef, #4 get RVR.
                        //All else failed - param_err
                        string assemblyPath = (string) designVariant;

                        com.renvonix.admin.UserContext userContext = com.renvonix.client.ClientContext.getSingleton().getUserContext();
                        // The extension keeps its leading dot, e.g. "parts\\plate.v2.dat" gives
                        // ".dat"; a path with no '.' makes LastIndexOf return -1 and Substring
                        // throw, which ends in the catch block.
                        string extension = assemblyPath.Substring(assemblyPath.LastIndexOf('.'));
                        int fileType = com.renvonix.repository.RepositoryReference.getRenvonixFileTypeFromExtension(extension);
                        int T = fileType;
                        // Only file types 1, 2 and 7 are looked up in the repository; any other
                        // code records a parameter error.
                        switch (T)
                        {
                            case 1:
                            case 2:
                            case 7:
                                {
                                    // Resolution steps: build a reference from the path, find the
                                    // repository for its identifier under the current user
                                    // context, split the item reference into folder and item name,
                                    // and ask whether such an item of this file type exists.
                                    com.renvonix.repository.RepositoryReference reference =
                                        com.renvonix.repository.RepositoryReference.createReferenceFromFilePath(assemblyPath);
                                    com.renvonix.repository.RepositoryIdentifier identifier = reference.getRepositoryIdentifier();
                                    com.renvonix.repository.IRepository repository = com.renvonix.repository.RepositoryProviderManager.getSingleton().getRepository(userContext, identifier);
                                    com.renvonix.repository.ReferenceParser parser = new com.renvonix.repository.ReferenceParser(reference.getItemReference());
                                    com.renvonix.repository.RepositoryReference itemRef = repository.doesItemExist(userContext, parser.getFolderReference(), parser.getItemName(), fileType);
                                    if (itemRef != null)
                                    {
                                        com.renvonix.repository.ItemThumbnail itemThumb = repository.getItem(userContext, itemRef);
                                        // The version reference pins the item to the current
                                        // version ID it has at the time of this call.
                                        rvr = new com.renvonix.repository.RepositoryVersionReference(itemRef, itemThumb.getCurrentVersionID());
                                    }
                                    else
                                        param_err = -2147220922;
                                }
                                break;
                            default:
                                param_err = -2147220922;
                                break;
                        }//switch
                    }//else
                    else
                        param_err = -2147220987;

                    // Raised inside the try, so this custom exception is also passed to
                    // handleException by the catch block.
                    if (param_err != SUCCESS)
                        throw ExceptionMap.getSingleton().getCustomException(param_err);

                    // if we got a valid RVR...
                    if (rvr != null)
                    {
                        // try to get new sub-occ by add based on rvr
                        // Check Transform to make sure scale is all uniformly '1.0'
                        com.renvonix.geometry.TransformXYZ transfromXYZ = ((RenvonixTransformation) (object) transform).getTransform();
                        if (!RenvonixOccurrence.isValidTransform(transfromXYZ))
                            throw ExceptionMap.getSingleton().getCustomException(-2147220725);
                        // The transform is checked only after the design resolves, so a bad path
                        // or design is reported ahead of a bad transform. A null rvr with no
                        // recorded parameter error skips this step and raises its own custom
                        // exception, for example a session whose workspace yields no current
                        // version.
                        newOCC = session.addSubOccurrenceByRVR(parentOccurrence, rvr, transfromXYZ);
                        newOCC.IsAnchored = false;
                    }
                    else
                        throw ExceptionMap.getSingleton().getCustomException(-2147220880);
                }//if ValidOccurence
                else
                    throw ExceptionMap.getSingleton().getCustomException(-2147220918);
            }
            catch (Exception e)
            {
                java.lang.Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                ExceptionMap.getSingleton().handleException(ex);
            }

            return newOCC;
        }//Add
        /// <summary>
        /// Returns the repository file-type code for the text after the last '.', dot included; a
        /// path with no dot makes Substring throw.
        /// </summary>
        private int getItemType(string filePath)
        {
            string extension = filePath.Substring(filePath.LastIndexOf('.'));
            return com.renvonix.repository.RepositoryReference.getRenvonixFileTypeFromExtension(extension);
        }
        /// <summary>
        /// Builds a new EnumVariant over the stored sequence on every call.
        /// </summary>
        private EnumVariant getAutoEnum()
        {
            return new EnumVariant(occurrences);
        }/*getAutoEnum(AutoEnum)*/
        /// <summary>
        /// Counts the root's sessions of one kind: 1 counts part sessions, 2 assembly sessions and
        /// 7 sheet-metal part sessions. Any other value, or a root with no sessions, gives 0, and
        /// each case walks the whole enumerator once.
        /// </summary>
        private int getNumberOfSessions(int sessionType)
        {
            int numSessions = 0;
            if (root.get_Sessions().Count > 0)
            {
                // The session enumerator is cast to EnumVariant so that its
                // HasMoreElements/NextElement walk can be used.
                EnumVariant numerator = (EnumVariant) (object) root.get_Sessions().Enum;
                switch (sessionType)
                {
                    case 1:
                        while (numerator.HasMoreElements())
                        {
                            RenvonixSession uSession = (RenvonixSession) numerator.NextElement();
                            if (uSession.get_SessionType().Equals(ValreVo.ADObjectSubType.adObjectSubPart))
                            {
                                numSessions++;
                            }
                        }
                        break;
                    case 2:
                        while (numerator.HasMoreElements())
                        {
                            RenvonixSession uSession = (RenvonixSession) numerator.NextElement();
                            if (uSession.get_SessionType().Equals(ValreVo.ADObjectSubType.adObjectSubAssembly))
                            {
                                numSessions++;
                            }
                        }
                        break;
                    case 7:
                        while (numerator.HasMoreElements())
                        {
                            RenvonixSession uSession = (RenvonixSession) numerator.NextElement();
                            if (uSession.get_SessionType().Equals(ValreVo.ADObjectSubType.adObjectSubPartSheetMetal))
                            {
                                numSessions++;
                            }
                        }
                        break;
                    default:
                        break;
                }//switch
            }//if (root.getRootSequence...)
            return numSessions;
        }
        private bool isActiveOccurrenceValid()
        {
            // Reference comparison: the parent must be the very object the session reports as
            // active, and it must also still be valid.
            return (parentOccurrence.isObjectValid() && (session.get_ActiveOccurrence()
                    == parentOccurrence));
        }//isActiveOccurrenecValid

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual object getNETCallableWrapper()
        {
            // Created on the first request and reused afterwards, so every caller gets the same
            // wrapper for this collection.
            if (_ncw_obj == null)
            {
                _ncw_obj = new RenvonixOccurrences_NCW(this);
            }
            return _ncw_obj;
        }//getNETCallableWrapper
        /// <summary>
        /// Interface properties forward to the get_ methods so COM and .NET callers see the same
        /// results.
        /// </summary>
        int ValreVo.IADOccurrences.Count { get { return get_Count(); } }
        ValreVo.DIEnum ValreVo.IADOccurrences.Enum { get { return get_Enum(); } }
    }//class RenvonixOccurrences
}
