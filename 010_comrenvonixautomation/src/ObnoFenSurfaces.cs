/*
 * Exposes a sequence of design surfaces as a COM collection: it counts them, enumerates them,
 * looks one up by index or name, and imports new surfaces from IGES, SAT or 3DM files. Elements
 * are stored as engineering objects and turned into automation wrappers through the part session
 * at access time. Each enumerator is therefore a fresh list of wrappers built when it is
 * requested. Lookup and import report errors through ExceptionMap custom exceptions. Import wraps
 * its edits in a change bracket and a parameter transaction, and its finally block closes both.
 * The surface sequence, root and session are fixed at construction.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using com.ms.com.JCW;
using com.ms.com;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.com;
using com.fenvovio.jgl;
using com.renvonix.utils;
using com.renvonix.net;
using com.renvonix.geometry;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.parametrics;
using com.renvonix.topology;
using com.renvonix.client;
using com.renvonix.engineering;
using com.renvonix.engineering.app;
using com.renvonix.engineering.client;
using com.renvonix.design;

namespace com.renvonix.automation {
    [ClassInterface(ClassInterfaceType.None)]
    [JavaInterfaces("1;ValreVo/IADDesignSurfaces;")]
    [ComVisible(true)]
    public class ObnoFenSurfaces : ValreVo.IADDesignSurfaces
    {
        public virtual IUnknown get_NewEnum()
        {
            ObnoFenSurfaces _this = this;
            // The COM enumerator comes from getAutoEnum and is then queried for IUnknown, so
            // NewEnum and the Enum property expose the same wrapped elements.
            return __IUnknown_Helper.AttemptQI(_this.getAutoEnum());
        }

        public virtual IEnumerator GetEnumerator()
        {
            // Builds a new ArrayList holding one automation wrapper per surface, in sequence
            // order. Changes made to the sequence after this call do not show in the returned
            // enumerator.
            ArrayList automationEnumerable = new ArrayList(surfaces.size());
            java.util.Enumeration enumeration = surfaces.elements();
            while (enumeration.hasMoreElements()) automationEnumerable.Add(session.getAutomationWrapper(
                enumeration.nextElement()));
            return automationEnumerable.GetEnumerator();
        }

        public virtual int get_Count()
        {
            // A null sequence counts as zero surfaces.
            return (surfaces != null) ? surfaces.size() : 0;
        }

        public virtual ValreVo.DIEnum get_Enum()
        {
            ObnoFenSurfaces _this = this;
            return _this.getAutoEnum();
        }

        public virtual ValreVo.IADDesignSurface Item(Object vIndex)
        {
            ObnoFenSurface retObj = default(ObnoFenSurface);
            int index = -1;
            // When the session is invalid no lookup runs, vIndex is not inspected, and null is
            // returned.
            if (session.isSessionValid()) {
                // Only Int16, Int32 and String keys are accepted. A 64-bit or floating-point index
                // falls to the default branch and throws.
                Type type = vIndex.GetType();
                switch (Type.GetTypeCode(type)) {
                case TypeCode.Int16:
                case TypeCode.Int32:
                    // The boxed integer is unboxed with the width chosen by its type code.
                    if (TypeCode.Int16.Equals(Type.GetTypeCode(type))) index = (short) vIndex;
                    if (TypeCode.Int32.Equals(Type.GetTypeCode(type))) index = (int) vIndex;
                    // Indexes are zero-based. With three surfaces, 0 to 2 are accepted, while 3 or
                    // -1 raise the out-of-range custom exception.
                    if (index < 0 || index >= surfaces.size()) throw ExceptionMap.getSingleton().getCustomException(
                        -2147220986);
                    try {
                        // If a wrapper cannot be produced or cast, the failure goes to the
                        // ExceptionMap handler and retObj stays null. The not-found exception
                        // below is then raised if the handler returns.
                        retObj = (ObnoFenSurface)session.getAutomationWrapper(surfaces.at(index));
                    } catch (System.Exception t) {
                        java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(t);
                        ExceptionMap.getSingleton().handleException(throwable);
                    }
                    if (retObj == null) throw ExceptionMap.getSingleton().getCustomException(-2147220976
                        );
                    break;
                case TypeCode.String:
                    String surfaceName = ((String)vIndex);
                    try {
                        java.util.Enumeration enumeration = surfaces.elements();
                        while (enumeration.hasMoreElements()) {
                            IDesignSurface surface = (IDesignSurface)enumeration.nextElement();
                            // Names match ignoring case, and the first match in sequence order
                            // wins, so duplicate names resolve to the earlier surface.
                            if (StringImpl.equalsIgnoreCase(surfaceName, surface.getName())) {
                                retObj = (ObnoFenSurface)session.getAutomationWrapper(surface);
                                break;
                            }
                        }
                    } catch (System.Exception t) {
                        java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(t);
                        ExceptionMap.getSingleton().handleException(throwable);
                    }
                    if (retObj == null) throw ExceptionMap.getSingleton().getCustomException(-2147220976
                        );
                    break;
                default:
                    throw ExceptionMap.getSingleton().getCustomException(-2147220987);
                }
            }
            return retObj;
        }

        public virtual ValreVo.IADPartSession get_Session()
        {
            return (!session.isSessionValid()) ? default(ValreVo.IADPartSession) : session;
        }

        public virtual ValreVo.IObjectCollector InsertFromFile(String fileName, ValreVo.ADFaceProcessingType faceProcessingType
            , bool healOption, bool makeTolerantOption, ValreVo.ADUnits overridingUnit)
        {
            // The advanced part modeling permission is checked before the session. A caller
            // without it gets the custom exception even when the session is invalid.
            if (!ClientContext.getSingleton().mayUseAdvancedPartModeling())
                throw ExceptionMap.getSingleton().getCustomException(-2147220705);
            // An invalid session returns null, not an empty collector.
            if (!session.isSessionValid()) return default(ValreVo.IObjectCollector);
            ObjectCollector collector = new ObjectCollector();
            Sequence insertSurfaces = default(Sequence);
            Object setIndicator = default(Object);
            IParameterTransaction param = default(IParameterTransaction);
            try {
                // Options start from the interoperability profile and are then overridden by the
                // file type, face processing, healing, tolerance and unit arguments.
                Profile profile = InsertSurfaceHelper.getInteroperabilityProfile();
                InsertSurfaceOperationOptions options = InsertSurfaceOptionsMediator.newInstanceInsertSurfaceOptions(
                    profile);
                String extension = FileHelper.getFileExtension(fileName);
                IgesOptions igesOptions = default(IgesOptions);
                // The extension picks the reader, compared ignoring case: igs sets file type 1 and
                // also needs IGES options. Those come from the user profile, or new defaults when
                // none are stored. sat sets 0 and 3dm sets 2. Any other extension throws inside
                // the try, so it reaches the ExceptionMap handler.
                if (StringImpl.equalsIgnoreCase(extension, "igs")) {
                    options.setFileType(1);
                    igesOptions = (IgesOptions)ClientContext.getSingleton().getUserProfile().getValue("IGES");
                    if (igesOptions == default(IgesOptions)) igesOptions = new IgesOptions();
                } else if (StringImpl.equalsIgnoreCase(extension, "sat")) options.setFileType(0
                    );
                 else if (StringImpl.equalsIgnoreCase(extension, "3dm")) options.setFileType(2
                    );
                 else throw new java.lang.Exception(LString.getLocalizedString(
                    "SERVER_INSERTSURFACE_INVALID_FILETYPE"));
                // Stitch maps to stitch code 0, Heal to 1, and any other face processing value to
                // 2.
                switch (faceProcessingType) {
                case ValreVo.ADFaceProcessingType.adFaceProcessingStitch:
                    options.setStitchOnInsert(0);
                    break;
                case ValreVo.ADFaceProcessingType.adFaceProcessingHeal:
                    options.setStitchOnInsert(1);
                    break;
                default:
                    options.setStitchOnInsert(2);
                    break;
                }
                options.setHealOnInsert(healOption);
                options.setMakeTolerantOnInsert(makeTolerantOption);
                options.setisTextFlag(true);
                // adNoUnits turns the unit override off. The five supported units turn it on with
                // codes 0 to 4: centimeters 0, feet 1, inches 2, meters 3, millimeters 4.
                switch (overridingUnit) {
                case ValreVo.ADUnits.adNoUnits:
                    options.setOverrideUnits(false);
                    break;
                case ValreVo.ADUnits.adCentimeters:
                    options.setOverrideUnits(true);
                    options.setOverrideUnitsCode(0);
                    break;
                case ValreVo.ADUnits.adFeet:
                    options.setOverrideUnits(true);
                    options.setOverrideUnitsCode(1);
                    break;
                case ValreVo.ADUnits.adInches:
                    options.setOverrideUnits(true);
                    options.setOverrideUnitsCode(2);
                    break;
                case ValreVo.ADUnits.adMeters:
                    options.setOverrideUnits(true);
                    options.setOverrideUnitsCode(3);
                    break;
                case ValreVo.ADUnits.adMillimeters:
                    options.setOverrideUnits(true);
                    options.setOverrideUnitsCode(4);
                    break;
                // Kilometers have no override code of their own, so a kilometer override is
                // rejected as an unsupported unit.
                default:
                    throw ExceptionMap.getSingleton().getCustomException(-2147220730);
                }
                // The file is wrapped as a RemoteFile, and its absolute path is what the reader
                // receives.
                RemoteFile file = new RemoteFile(new java.io.File(fileName), true, true);
                String filePath = file.getFile().getAbsolutePath();
                java.lang.StringBuffer debugInfo = new java.lang.StringBuffer();
                ImportFileOperationReport opReport = new ImportFileOperationReport();
                // The conversion factor of the workspace's distance format goes to the reader,
                // together with a debug buffer and an import report.
                double conversionFactor = session.getEngineeringSession().getEngineeringWorkspace().getDistanceFactory(
                    ).newFormat().getConversionFactor();
                insertSurfaces = session.getEngineeringSession().getHelperXYZ().getEntityStringWrappersFromFile(
                    filePath, options, igesOptions, conversionFactor, debugInfo, opReport);
                // A file that yields no entity strings is rejected before any change bracket or
                // transaction is opened, so the finally block has nothing to close.
                if (insertSurfaces.size() == 0) throw new java.lang.Exception(LString.getLocalizedString(
                    "SERVER_INSERTSURFACE_INVALID_DATA_FROM_FILE"));
                // All entity strings from the file are inserted under one change bracket and one
                // parameter transaction.
                setIndicator = session.startChanging();
                param = session.getEngineeringSession().openParameterTransaction();
                ForwardIterator fii = insertSurfaces.start();
                while (!fii.atEnd()) {
                    IEntityStringWrapper es = (IEntityStringWrapper)fii.nextElement();
                    // Each entity becomes a new surface through an insert-surface operation that
                    // has no existing surface and uses the identity transform.
                    com.renvonix.design.IInsertSurfaceOperation iso = (com.renvonix.design.IInsertSurfaceOperation)((IDesignSession)session.
                        getEngineeringSession()).getOperationFactory().newInsertSurfaceOperation(
                        default(IDesignSurface), es, TransformXYZ.IDENTITY_TRANSFORM);
                    // Each new state takes the next indexed name built from the localized surface
                    // label, so every imported surface gets its own numbered state.
                    String name = ((IDesignWorkspace)session.getEngineeringSession().getEngineeringWorkspace()).getOwnedDesign(
                        ).getIndexedNewStateName(LString.getLocalizedString("STR_SURFACE"));
                    ((IDesignSession)session.getEngineeringSession()).newCurrentState(
                        param, iso, name);
                    // The collector receives the automation wrapper for the surface this operation
                    // created.
                    collector.Add(session.getAutomationWrapper(iso.getSurface()));
                }
            } catch (System.Exception t) {
                // If the handler returns, the collector still holds any surfaces inserted before
                // the failure, and it is returned as is.
                java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(t);
                ExceptionMap.getSingleton().handleException(throwable);
            }
             finally {
                // stopChanging runs only when a bracket was started. The transaction is cancelled
                // only if it is still open after the loop.
                if (setIndicator != null) session.stopChanging(setIndicator);
                if (param != null) {
                    if (param.isOpen()) session.getEngineeringSession().cancelParameterTransaction(
                        );
                    param = default(IParameterTransaction);
                }
            }
            return collector;
        }

        private EnumVariant getAutoEnum()
        {
            // Uses the same per-surface wrapping as GetEnumerator, but collects into a jgl Array
            // that backs the COM EnumVariant.
            com.fenvovio.jgl.Array automationEnumerable = new com.fenvovio.jgl.Array();
            java.util.Enumeration enumeration = surfaces.elements();
            while (enumeration.hasMoreElements()) automationEnumerable.add(session.getAutomationWrapper(enumeration.
                nextElement()));
            return new EnumVariant(automationEnumerable);
        }

        private RenvonixRoot root;
        private RenvonixPartSession session;
        /// <summary>
        /// Raw engineering surfaces; automation wrappers are created from them on demand through
        /// the session.
        /// </summary>
        private Sequence surfaces;

        [JavaFlags(0)]
        public ObnoFenSurfaces(RenvonixRoot root, RenvonixPartSession session, Sequence surfaces) : base()
        {
            this.root = root;
            this.session = session;
            this.surfaces = surfaces;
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
        /// <summary>
        /// Explicit interface properties forward to the get_ methods.
        /// </summary>
        int ValreVo.IADDesignSurfaces.Count { get { return get_Count(); } }
        ValreVo.DIEnum ValreVo.IADDesignSurfaces.Enum { get { return get_Enum(); } }
        ValreVo.IADPartSession ValreVo.IADDesignSurfaces.Session { get { return get_Session(); } }
    }
}
