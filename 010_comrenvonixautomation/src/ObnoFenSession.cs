/*
 * Wraps an engine design session, for either a part or an assembly, as a COM automation object.
 * The constructor registers four factory sponsors with the adapter selector, so engine planes,
 * points, axes and configurations can be turned into automation wrappers on demand. The export
 * methods share one sequence: check that the session is valid, check licence and save permission,
 * add the file extension, write to a temporary file, then copy that file to the target. Getters
 * either load the full workspace and wrap the owned design's data, or read live view state only
 * while the GUI is visible. In most methods a failure is wrapped and passed to
 * ExceptionMap.handleException instead of leaving the catch block. startChanging and stopChanging
 * form a pair that swaps in and then restores the session's inclusion path.
 */
using com.renvonix.design;
using com.renvonix.client;
using com.fenvovio.jgl;
using com.renvonix.utils;
using com.renvonix.automation;
using com.renvonix.design.client;
using com.renvonix.design.ui;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.renvonix.design.app;
using com.renvonix.design.sketchXYZ;
using com.renvonix.net;
using com.renvonix.collaboration;
using com.renvonix.ui;
using com.renvonix.engineering.client;

namespace com.renvonix.automation
{
    [com.ms.vjsharp.cor.JavaInterfaces("2;ValreVo/IADDesignSession;com/renvonix/utils/IAdapter;")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComVisible(true)]
    public abstract class ObnoFenSession : RenvonixSession, ValreVo.IADDesignSession, com.renvonix.utils.IAdapter
    {
        /// <summary>
        /// Set once by the constructor and never changed afterwards. It picks AD_ASSEMBLY or
        /// AD_PART in get_DesignType, and it decides whether get_HasErrors counts error states or
        /// walks the assembly for mating errors.
        /// </summary>
        private bool isAssembly;
        /// <summary>
        /// The base constructor receives root and session, and the inherited session field used
        /// throughout this class comes from there. Each sponsor is given the engine interface type
        /// it builds wrappers for, so the adapter selector has one sponsor each for plane, point,
        /// axis and configuration objects.
        /// </summary>
        public ObnoFenSession(RenvonixRoot root, com.renvonix.engineering.IEngineeringSession session, bool isAssembly)
            : base(root, session)
        {
            this.isAssembly = isAssembly;
            // that refers to the same object as this. Every sponsor gets this session twice: once
            // as the outer session whose setObservation runs before each creation, and once as the
            // designSession handed to the wrapper it builds.
            ObnoFenSession that = this;
            getAdapterSelector().registerSponsor(new PlaneSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.design.IDesignPlane)), root, that));
            getAdapterSelector().registerSponsor(new PointSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.design.IDesignPoint)), root, that));
            getAdapterSelector().registerSponsor(new AxisSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.design.IDesignAxis)), root, that));
            // Unlike the other three sponsors, this one takes no RenvonixRoot, because
            // RenvonixConfiguration is constructed from the session and the engine configuration
            // alone.
            getAdapterSelector().registerSponsor(new ConfigurationSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.design.IDesignConfiguration)), that));
        }
        [com.ms.vjsharp.cor.InnerAttribute, com.ms.vjsharp.cor.JavaFlags(32)]
        public class PlaneSponsor : com.renvonix.utils.FactorySponsor
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), com.ms.vjsharp.cor.JavaFlags(32770)]
            private ObnoFenSession outer;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly ObnoFenSession designSession;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly RenvonixRoot root;
            /// <summary>
            /// Calls setObservation on the owning session first, then wraps the argument. The cast
            /// means an argument that is not an IDesignPlane throws InvalidCastException. The plane
            /// wrapper is the only one of the four wrappers built here that takes an extra null
            /// argument, placed between the session and the plane.
            /// </summary>
            public override object newInstance(object argument)
            {
                outer.setObservation();
                return new ObnoFenPlane(root, designSession, null, (IDesignPlane)argument);
            }

            /// <summary>
            /// sponsoredType goes to FactorySponsor. The other arguments are stored so that
            /// newInstance can pass them on to each wrapper it creates.
            /// </summary>
            public PlaneSponsor(ObnoFenSession outer, java.lang.Class sponsoredType, RenvonixRoot root, ObnoFenSession designSession)
                : base(sponsoredType)
            {
                this.outer = outer;
                if (outer == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(outer);
                }
                this.root = root;
                this.designSession = designSession;
            }

            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077), com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public override object MemberwiseClone()
            {
                // ObjectImpl.clone runs before the base copy. If it throws (the attribute declares
                // CloneNotSupportedException), no copy is returned.
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
        }

        [com.ms.vjsharp.cor.InnerAttribute, com.ms.vjsharp.cor.JavaFlags(32)]
        public class PointSponsor : com.renvonix.utils.FactorySponsor
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), com.ms.vjsharp.cor.JavaFlags(32770)]
            private ObnoFenSession outer;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly ObnoFenSession designSession;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly RenvonixRoot root;
            /// <summary>
            /// setObservation runs before construction, as in every sponsor here. A non-point
            /// argument fails the cast with InvalidCastException.
            /// </summary>
            public override object newInstance(object argument)
            {
                outer.setObservation();
                return new ObnoFenPoint(root, designSession, (IDesignPoint)argument);
            }

            public PointSponsor(ObnoFenSession outer, java.lang.Class sponsoredType, RenvonixRoot root, ObnoFenSession designSession)
                : base(sponsoredType)
            {
                this.outer = outer;
                if (outer == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(outer);
                }
                this.root = root;
                this.designSession = designSession;
            }

            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }

            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), com.ms.vjsharp.cor.JavaFlags(4227077)]
            public override object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
        }

        [com.ms.vjsharp.cor.JavaFlags(32), com.ms.vjsharp.cor.InnerAttribute]
        public class AxisSponsor : com.renvonix.utils.FactorySponsor
        {
            [com.ms.vjsharp.cor.JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ObnoFenSession outer;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly ObnoFenSession designSession;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly RenvonixRoot root;
            /// <summary>
            /// Casts the argument to IDesignAxis, so any other type throws, and wraps it with the
            /// stored root and design session.
            /// </summary>
            public override object newInstance(object argument)
            {
                outer.setObservation();
                return new ObnoFenAxis(root, designSession, (IDesignAxis)argument);
            }

            public AxisSponsor(ObnoFenSession outer, java.lang.Class sponsoredType, RenvonixRoot root, ObnoFenSession designSession)
                : base(sponsoredType)
            {
                this.outer = outer;
                if (outer == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(outer);
                }
                this.root = root;
                this.designSession = designSession;
            }

            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077), com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public override object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
        }

        [com.ms.vjsharp.cor.JavaFlags(32), com.ms.vjsharp.cor.InnerAttribute]
        public class ConfigurationSponsor : com.renvonix.utils.FactorySponsor
        {
            [com.ms.vjsharp.cor.JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ObnoFenSession outer;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly ObnoFenSession designSession;
            /// <summary>
            /// setObservation runs first. The configuration wrapper gets only the design session
            /// and the cast argument.
            /// </summary>
            public override object newInstance(object argument)
            {
                outer.setObservation();
                return new RenvonixConfiguration(designSession, (IDesignConfiguration)argument);
            }

            public ConfigurationSponsor(ObnoFenSession outer, java.lang.Class sponsoredType, ObnoFenSession designSession)
                : base(sponsoredType)
            {
                this.outer = outer;
                if (outer == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(outer);
                }
                this.designSession = designSession;
            }

            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077), com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public override object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
        }

        /// <summary>
        /// Writes the workspace as an AP203 STEP file. A session that is not valid makes the call
        /// return silently without writing anything. Both permission checks throw inside the try,
        /// so their exceptions reach the caller only through ExceptionMap.handleException.
        /// </summary>
        public virtual void ExportAP203(string targetFilename)
        {
            // Always true here. It is passed as the last copyFile argument.
            bool overwriteTarget = true;
            try
            {
                if (isSessionValid())
                {
                    // Gate on the client licence for 3D import and export. It uses the same custom
                    // exception code as the save check below.
                    if (!ClientContext.getSingleton().mayUse3DImportExport())
                    {
                        throw ExceptionMap.getSingleton().getCustomException(-2147220705);
                    }
                    // A design whose saving is disabled cannot be exported either.
                    if (RenvonixAPIHelper.disableSaveForDesign((com.renvonix.design.IDesignSession)this.session)) 
                    {
                        throw ExceptionMap.getSingleton().getCustomException(-2147220705);
                    }
                    // The check is for the three letters only, compared in lower case.
                    // "Bracket.STP" is kept as it is, and "Bracket" becomes "Bracket.stp". A name
                    // such as "Bracketstp", with no dot, also passes unchanged.
                    if (!com.ms.vjsharp.lang.StringImpl.endsWith(com.ms.vjsharp.lang.StringImpl.toLowerCase(targetFilename), "stp"))
                    {
                        targetFilename = new java.lang.StringBuffer().append(targetFilename).append(".stp").ToString();
                    }
                    // The exporter writes to a temporary name that has the same extension, and
                    // only a completed export is then copied to the chosen target. If
                    // exportToAP203 throws, copyFile is never reached.
                    string tempFileName = getTempFileNameWithSameExtn(targetFilename, null, "export");
                    ((IDesignSession)session).getWorkspace().exportToAP203(tempFileName);
                    copyFile(tempFileName, targetFilename, true, overwriteTarget);
                }
            }
            catch (System.Exception exception)
            {
                // Every exception, including the custom ones thrown above, is turned into a
                // java.lang.Throwable. Whether the caller then sees an error depends on
                // handleException.
                java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
            }
        }

        /// <summary>
        /// Same steps and checks as ExportAP203, also forcing the .stp extension. Only the
        /// workspace call differs: it is exportToAP214, which takes an extra true argument.
        /// </summary>
        public virtual void ExportAP214(string targetFilename)
        {
            bool overwriteTarget = true;
            try
            {
                if (isSessionValid())
                {
                    if (!ClientContext.getSingleton().mayUse3DImportExport())
                    {
                        throw ExceptionMap.getSingleton().getCustomException(-2147220705);
                    }
                    if (RenvonixAPIHelper.disableSaveForDesign((com.renvonix.design.IDesignSession)this.session))
                    {
                        throw ExceptionMap.getSingleton().getCustomException(-2147220705);
                    }
                    if (!com.ms.vjsharp.lang.StringImpl.endsWith(com.ms.vjsharp.lang.StringImpl.toLowerCase(targetFilename), "stp"))
                    {
                        targetFilename = new java.lang.StringBuffer().append(targetFilename).append(".stp").ToString();
                    }
                    string tempFileName = getTempFileNameWithSameExtn(targetFilename, null, "export");
                    ((IDesignSession)session).getWorkspace().exportToAP214(tempFileName, true);
                    copyFile(tempFileName, targetFilename, true, overwriteTarget);
                }
            }
            catch (System.Exception exception)
            {
                java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
            }
        }

        /// <summary>
        /// filename is ignored. The custom exception is thrown outside any try block, so it always
        /// reaches the caller directly instead of going through handleException.
        /// </summary>
        public virtual void ExportBOM(string filename)
        {
            throw ExceptionMap.getSingleton().getCustomException(-2147220729);
        }

        /// <summary>
        /// Writes an IGES file through the same validity, licence, save, temporary-file and copy
        /// steps as the STEP exports, adding ".igs" when the name does not end in "igs".
        /// </summary>
        public virtual void ExportIGES(string targetFilename)
        {
            bool overwriteTarget = true;
            try
            {
                if (isSessionValid())
                {
                    if (!ClientContext.getSingleton().mayUse3DImportExport())
                    {
                        throw ExceptionMap.getSingleton().getCustomException(-2147220705);
                    }
                    if (RenvonixAPIHelper.disableSaveForDesign((com.renvonix.design.IDesignSession)this.session))
                    {
                        throw ExceptionMap.getSingleton().getCustomException(-2147220705);
                    }
                    if (!com.ms.vjsharp.lang.StringImpl.endsWith(com.ms.vjsharp.lang.StringImpl.toLowerCase(targetFilename), "igs"))
                    {
                        targetFilename = new java.lang.StringBuffer().append(targetFilename).append(".igs").ToString();
                    }
                    string tempFileName = getTempFileNameWithSameExtn(targetFilename, null, "export");
                    // Export settings come from the user profile under the "IGES" key. When that
                    // key is empty, default IgesOptions are created and stored, so later exports
                    // and get_IGESOptions find the same object.
                    IgesOptions options = (IgesOptions)ClientContext.getSingleton().getUserProfile().getValue("IGES");
                    if (options == null)
                    {
                        options = new IgesOptions();
                        ClientContext.getSingleton().getUserProfile().setValue("IGES", options);
                    }
                    ((IDesignSession)session).getWorkspace().exportToIGESFile(tempFileName, options, false);
                    copyFile(tempFileName, targetFilename, true, overwriteTarget);
                }
            }
            catch (System.Exception exception)
            {
                java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
            }
        }

        /// <summary>
        /// Delegates with saveColorAttribute set to true.
        /// </summary>
        public virtual void ExportSAT(string filename, int satVersion)
        {
            ExportSAT2(filename, satVersion, true);
        }

        /// <summary>
        /// Unlike the other exports, this one writes straight to filename with no temporary file
        /// and no copy step. satVersion and saveColorAttribute are passed to the workspace
        /// unchanged.
        /// </summary>
        public virtual void ExportSAT2(string filename, int satVersion, bool saveColorAttribute)
        {
            bool overwriteTarget = true;
            try
            {
                if (isSessionValid())
                {
                    if (!ClientContext.getSingleton().mayUse3DImportExport())
                    {
                        throw ExceptionMap.getSingleton().getCustomException(-2147220705);
                    }
                    if (RenvonixAPIHelper.disableSaveForDesign((com.renvonix.design.IDesignSession)this.session))
                    {
                        throw ExceptionMap.getSingleton().getCustomException(-2147220705);
                    }
                    // The lower-case name must end in "sat", otherwise ".sat" is appended;
                    // "Model.SAT" is kept and "Model" becomes "Model.sat".
                    if (!com.ms.vjsharp.lang.StringImpl.endsWith(com.ms.vjsharp.lang.StringImpl.toLowerCase(filename), "sat"))
                    {
                        filename = new java.lang.StringBuffer().append(filename).append(".sat").ToString();
                    }
                    if (com.ms.wfc.io.File.exists(filename) && (!overwriteTarget))
                    {
                        throw ExceptionMap.getSingleton().getCustomException(-2147220712);
                    }
                    ((IDesignSession)session).getWorkspace().exportToSATFile(filename, satVersion, saveColorAttribute, false);
                }
            }
            catch (System.Exception exception)
            {
                java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
            }
        }

        /// <summary>
        /// Writes a STEP file with saveToSTEP. Unlike ExportAP203, it extends the save check only
        /// to workspaces that are IDesignWorkspace, and it adds a sheet-metal licence check.
        /// </summary>
        public virtual void ExportSTEP(string targetFilename)
        {
            bool overwriteTarget = true;
            try
            {
                if (isSessionValid())
                {
                    if (!ClientContext.getSingleton().mayUse3DImportExport())
                    {
                        throw ExceptionMap.getSingleton().getCustomException(-2147220705);
                    }
                    if (!com.ms.vjsharp.lang.StringImpl.endsWith(com.ms.vjsharp.lang.StringImpl.toLowerCase(targetFilename), "stp"))
                    {
                        targetFilename = new java.lang.StringBuffer().append(targetFilename).append(".stp").ToString();
                    }
                    // True only when the engineering workspace is an IDesignWorkspace. Both the
                    // sheet-metal check and the save-disabled check below are skipped when it is
                    // false.
                    bool workSpaceIsNotPlantModel = session.getEngineeringWorkspace() is IDesignWorkspace;
                    // Only an owned design that is an IDesignPart reporting isSheetMetalPart goes
                    // through the sheet-metal licence helper. Any exception that helper raises
                    // lands in the catch below.
                    if (workSpaceIsNotPlantModel && ((IDesignWorkspace)session.getEngineeringWorkspace()).getOwnedDesign() is IDesignPart && ((IDesignPart)((IDesignWorkspace)session.getEngineeringWorkspace()).getOwnedDesign()).isSheetMetalPart())
                    {
                        RenvonixAPIHelper.checkSMLicenseAndThrowEx();
                    }
                    if (workSpaceIsNotPlantModel && RenvonixAPIHelper.disableSaveForDesign((com.renvonix.design.IDesignSession)this.session)) 
                    {
                        throw ExceptionMap.getSingleton().getCustomException(-2147220705);
                    }
                    // The temporary file is still written through the session's own workspace cast
                    // to IDesignSession, whatever type the engineering workspace was found to be.
                    string tempFileName = getTempFileNameWithSameExtn(targetFilename, null, "export");
                    ((IDesignSession)session).getWorkspace().saveToSTEP(tempFileName, 0);
                    copyFile(tempFileName, targetFilename, true, overwriteTarget);
                }
            }
            catch (System.Exception exception)
            {
                java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
            }
        }

        /// <summary>
        /// Writes an STL mesh, passing the three tolerance arguments to the exporter unchanged. No
        /// licence or save-disabled check runs here, unlike the STEP and IGES exports.
        /// </summary>
        public virtual void ExportSTL(string targetFilename, double maxCellSize, double normalDeviation, double surfaceDeviation)
        {
            ObnoFenSession that = this;
            bool overwriteTarget = true;
            try
            {
                if (isSessionValid())
                {
                    // ".stl" is appended unless the lower-case name already ends in "stl".
                    if (!com.ms.vjsharp.lang.StringImpl.endsWith(com.ms.vjsharp.lang.StringImpl.toLowerCase(targetFilename), "stl"))
                    {
                        targetFilename = new java.lang.StringBuffer().append(targetFilename).append(".stl").ToString();
                    }
                    string tempFileName = getTempFileNameWithSameExtn(targetFilename, null, "export");
                    // When no solid body is found, the custom exception goes to the catch block.
                    // The temporary name has already been computed, but no file is written and
                    // nothing is copied.
                    if (that.isSolidBodyAvailable())
                    {
                        ((IDesignSession)session).getWorkspace().exportToSTLFile(tempFileName, maxCellSize, normalDeviation, surfaceDeviation);
                    }
                    else
                    {
                        throw ExceptionMap.getSingleton().getCustomException(-2147220731);
                    }
                    copyFile(tempFileName, targetFilename, true, overwriteTarget);
                }
            }
            catch (System.Exception exception)
            {
                java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
            }
        }

        /// <summary>
        /// Does the same as ExportSTL, except that the mesh tolerances come from the user's general
        /// options profile instead of from arguments.
        /// </summary>
        public virtual void ExportSTL2(string targetFilename)
        {
            ObnoFenSession that = this;
            bool overwriteTarget = true;
            try
            {
                if (isSessionValid())
                {
                    if (!com.ms.vjsharp.lang.StringImpl.endsWith(com.ms.vjsharp.lang.StringImpl.toLowerCase(targetFilename), "stl"))
                    {
                        targetFilename = new java.lang.StringBuffer().append(targetFilename).append(".stl").ToString();
                    }
                    string tempFileName = getTempFileNameWithSameExtn(targetFilename, null, "export");
                    // Defaults used when the profile or one of its keys is missing. Each key
                    // overrides its own default independently: a profile holding only "Normal
                    // Deviation" = 5.0 exports with 0.0, 5.0 and 0.0.
                    double mx_normalOption = 0.0;
                    double n_normalOption = 10.0;
                    double tol_normalOption = 0.0;
                    // The cast requires the stored value to be a Profile, and each entry read from
                    // it must be a java.lang.Double. A value of another type throws
                    // InvalidCastException, which the catch below handles.
                    Profile profile = (Profile)ClientContext.getSingleton().getUserProfile().getValue(com.renvonix.client.IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY);
                    if (profile != null)
                    {
                        java.lang.Double mx = (java.lang.Double)profile.getValue("Maximum Cell Size");
                        if (mx != null)
                        {
                            mx_normalOption = mx.doubleValue();
                        }
                        java.lang.Double n = (java.lang.Double)profile.getValue("Normal Deviation");
                        if (n != null)
                        {
                            n_normalOption = n.doubleValue();
                        }
                        java.lang.Double tol = (java.lang.Double)profile.getValue("Surface Deviation");
                        if (tol != null)
                        {
                            tol_normalOption = tol.doubleValue();
                        }
                    }
                    if (that.isSolidBodyAvailable())
                    {
                        ((IDesignSession)session).getWorkspace().exportToSTLFile(tempFileName, mx_normalOption, n_normalOption, tol_normalOption);
                    }
                    else
                    {
                        throw ExceptionMap.getSingleton().getCustomException(-2147220731);
                    }
                    copyFile(tempFileName, targetFilename, true, overwriteTarget);
                }
            }
            catch (System.Exception exception)
            {
                java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
            }
        }

        /// <summary>
        /// Regenerates the design after first making the last entry of getAllStates the current
        /// state. With an empty state list the current state is left as it is. deepRegenerate is
        /// passed through unchanged.
        /// </summary>
        public virtual void RegenerateDesign(bool deepRegenerate)
        {
            try
            {
                if (isSessionValid())
                {
                    IDesignSession designSession = (IDesignSession)getEngineeringSession();
                    // getAllStates is called a second time on the next line, and back() returns
                    // the final element. The size check comes first because it guards back() on an
                    // empty sequence.
                    if (designSession.getAllStates().size() > 0)
                    {
                        IDesignState lastState = (IDesignState)designSession.getAllStates().back();
                        designSession.setCurrentState(lastState);
                    }
                    ((IDesignSession)session).regenerateDesign(deepRegenerate);
                }
            }
            catch (System.Exception exception)
            {
                java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
            }
        }

        /// <summary>
        /// Loads the full workspace before reading the owned design. A DesignProperties object is
        /// returned in every case; when the session is invalid or loading fails, it wraps a null
        /// design.
        /// </summary>
        public virtual ValreVo.IADDesignProperties get_DesignProperties()
        {
            IDesign design = null;
            try
            {
                if (isSessionValid())
                {
                    ((IDesignSession)session).loadFullWorkspace();
                    design = ((IDesignSession)session).getWorkspace().getOwnedDesign();
                }
            }
            catch (System.Exception exception)
            {
                java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
            }
            return new DesignProperties(design);
        }

        /// <summary>
        /// The design is read as in get_DesignProperties, and the accuracy setting is passed to
        /// PhysicalProperties unchanged. When calculate returns false, the custom exception is
        /// thrown outside the try block, so it reaches the caller directly instead of through
        /// handleException.
        /// </summary>
        public virtual ValreVo.IADPhysicalProperties PhysicalProperties(ValreVo.ADAccuracySetting accuracy)
        {
            IDesign design = null;
            try
            {
                if (isSessionValid())
                {
                    ((IDesignSession)session).loadFullWorkspace();
                    design = ((IDesignSession)session).getWorkspace().getOwnedDesign();
                }
            }
            catch (System.Exception exception)
            {
                java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
            }
            PhysicalProperties props = new PhysicalProperties(design, accuracy);
            if (!props.calculate())
            {
                throw ExceptionMap.getSingleton().getCustomException(-2147220977);
            }
            return props;
        }

        /// <summary>
        /// For a part, the result is whether any state has errors. For an assembly, child part
        /// sessions are checked for error states first, then the child subassemblies for mating
        /// errors, then the assembly's own matings. Only lightweight workspaces are resolved here,
        /// not a full load. If design is still null after the try, false is returned.
        /// </summary>
        public virtual bool get_HasErrors()
        {
            IDesign design = null;
            try
            {
                if (isSessionValid())
                {
                    ((IDesignSession)session).resolveLightWeightWorkspaces(null);
                    design = ((IDesignSession)session).getWorkspace().getOwnedDesign();
                }
            }
            catch (System.Exception exception)
            {
                java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
            }
            if (design != null)
            {
                if (!this.isAssembly)
                {
                    return (design.getStateCountWithErrors() > 0);
                }
                // Example: children Part A with no error states, Assembly B with two mating
                // errors, and Part C with one error state. The first loop reaches C and logs "The
                // Part C has sick states". It returns true before B is examined, because
                // subassemblies are only checked once every child part has been checked.
                com.fenvovio.jgl.Sequence childSessions = session.getChildSessions();
                com.fenvovio.jgl.Sequence subAssemblies = new Array();
                // The explicit advance at the end of the body moves the iterator. A return inside
                // the body exits before that advance runs.
                for (com.fenvovio.jgl.ForwardIterator iter = childSessions.start(); iter.hasMoreElements(); )
                {
                    com.renvonix.engineering.IEngineeringSession ses = (com.renvonix.engineering.IEngineeringSession)iter.get();
                    // Child sessions that are not IDesignSession are skipped without being
                    // checked.
                    if (ses is IDesignSession)
                    {
                        IDesignSession ds = (IDesignSession)ses;
                        IDesign subDesign = ds.getWorkspace().getOwnedDesign();
                        if (subDesign is IDesignPart)
                        {
                            if (subDesign.getStateCountWithErrors() > 0)
                            {
                                ApplicationContext.getSingleton().getProblemReporter().log("The Part " + subDesign.getName() + " has sick states");
                                return true;
                            }
                        }
                        else if (subDesign is IDesignAssembly)
                        {
                            // A subassembly's lightweight workspaces are resolved before it is
                            // stored, so its matings can be counted in the second loop.
                            ds.resolveLightWeightWorkspaces(null);
                            subAssemblies.add(subDesign);
                        }
                    }
                    iter.advance();
                }
                for (com.fenvovio.jgl.ForwardIterator iter = subAssemblies.start(); iter.hasMoreElements(); )
                {
                    IDesignAssembly asm = (IDesignAssembly)iter.get();
                    if (asm.countMatingsWithErrors() > 0)
                    {
                        ApplicationContext.getSingleton().getProblemReporter().log("The subassembly " + asm.getName() + " has sick matings");
                        return true;
                    }
                    iter.advance();
                }
                // The cast relies on isAssembly matching the design's actual type, because the
                // assembly branch is chosen by the flag and not by testing the design.
                return (((IDesignAssembly)design).countMatingsWithErrors() > 0);
            }
            return false;
        }

        /// <summary>
        /// Returns null when the session is not valid. There is no try block, so a failure in the
        /// workspace calls reaches the caller.
        /// </summary>
        public override string get_Name()
        {
            return isSessionValid() ? ((IDesignSession)session).getWorkspace().getName() : null;
        }

        /// <summary>
        /// Loads the full workspace and wraps the design's parameters. null is returned when the
        /// session is not valid or when any step throws.
        /// </summary>
        public override ValreVo.IADParameters get_Parameters()
        {
            IDesign design = null;
            try
            {
                if (isSessionValid())
                {
                    ((IDesignSession)session).loadFullWorkspace();
                    design = ((IDesignSession)session).getWorkspace().getOwnedDesign();
                    return new RenvonixParameters((RenvonixRoot)get_Root(), this, design.getParameters());
                }
            }
            catch (System.Exception exception)
            {
                java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
            }
            return null;
        }

        /// <summary>
        /// Session type and design type always agree, because this returns get_DesignType.
        /// </summary>
        public override ValreVo.ADObjectSubType get_SessionType()
        {
            return this.get_DesignType();
        }

        public virtual ValreVo.ADObjectSubType get_DesignType()
        {
            return isAssembly ? ValreVo.ADObjectSubType.AD_ASSEMBLY : ValreVo.ADObjectSubType.AD_PART;
        }

        /// <summary>
        /// Loads the full workspace and wraps the design's point sequence with this session as
        /// owner. Returns null when the session is not valid or a step fails; get_DesignAxes and
        /// get_DesignPlanes follow the same pattern.
        /// </summary>
        public virtual ValreVo.IADDesignPoints get_DesignPoints()
        {
            IDesign design = null;
            Sequence points = null;
            try
            {
                if (isSessionValid())
                {
                    ((IDesignSession)session).loadFullWorkspace();
                    design = ((IDesignSession)session).getWorkspace().getOwnedDesign();
                    points = design.getPoints();
                    return new ObnoFenPoints((RenvonixRoot)get_Root(), this, points);
                }
            }
            catch (System.Exception exception)
            {
                java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
            }
            return null;
        }

        /// <summary>
        /// Same as get_DesignPoints, wrapping the design's axes sequence in ObnoFenAxes.
        /// </summary>
        public virtual ValreVo.IADDesignAxes get_DesignAxes()
        {
            IDesign design = null;
            Sequence axes = null;
            try
            {
                if (isSessionValid())
                {
                    ((IDesignSession)session).loadFullWorkspace();
                    design = ((IDesignSession)session).getWorkspace().getOwnedDesign();
                    axes = design.getAxes();
                    return new ObnoFenAxes((RenvonixRoot)get_Root(), this, axes);
                }
            }
            catch (System.Exception exception)
            {
                java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
            }
            return null;
        }

        /// <summary>
        /// Same as get_DesignPoints, wrapping the design's planes sequence in ObnoFenPlanes.
        /// </summary>
        public virtual ValreVo.IADDesignPlanes get_DesignPlanes()
        {
            IDesign design = null;
            Sequence planes = null;
            try
            {
                if (isSessionValid())
                {
                    ((IDesignSession)session).loadFullWorkspace();
                    design = ((IDesignSession)session).getWorkspace().getOwnedDesign();
                    planes = design.getPlanes();
                    return new ObnoFenPlanes((RenvonixRoot)get_Root(), this, planes);
                }
            }
            catch (System.Exception exception)
            {
                java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
            }
            return null;
        }

        /// <summary>
        /// Sources are tried in order: the active scene viewer's transform while the GUI is
        /// visible, then the workspace's stored "viewOrientation" property, then the identity
        /// transform. A null transform at any stage falls through to the next source. There is no
        /// try block, so errors reach the caller.
        /// </summary>
        public virtual ValreVo.IADTransformation get_ViewTransform()
        {
            TransformXYZ tx = null;
            if (get_IsGUIVisible())
            {
                StandardBrowser browser = getBrowswerForCurrentSession();
                if (browser != null && browser is DesignEditor)
                {
                    DesignSceneViewer dsv = ((DesignEditor)browser).getActiveSceneViewer();
                    if (dsv != null)
                    {
                        ViewPoint vp = dsv.getViewPoint();
                        tx = vp.transform;
                        if (tx != null)
                        {
                            return new RenvonixTransformation(tx);
                        }
                    }
                }
            }
            // The stored value must be a NameValuePair array whose first entry holds a Pair with a
            // TransformXYZ as its first element. An empty array throws IndexOutOfRangeException,
            // and a value of another shape throws InvalidCastException.
            object orientation = ((IDesignSession)this.session).getWorkspace().getProperty("viewOrientation");
            NameValuePair[] arrayUnitTransformAxis = null;
            if (orientation != null)
            {
                arrayUnitTransformAxis = (NameValuePair[])orientation;
                com.fenvovio.jgl.Pair arrayideal_view = (com.fenvovio.jgl.Pair)arrayUnitTransformAxis[0].getValue();
                tx = (TransformXYZ)arrayideal_view.first;
                if (tx != null)
                {
                    return new RenvonixTransformation(tx);
                }
            }
            return new RenvonixTransformation(TransformXYZ.IDENTITY_TRANSFORM);
        }

        /// <summary>
        /// The two ref points are replaced only when the GUI is visible, the browser is a
        /// DesignEditor and a viewpoint exists; otherwise they keep the values the caller passed
        /// in. The active scene viewer is not null-checked here, so a missing viewer throws inside
        /// the try and goes to handleException.
        /// </summary>
        public virtual void ViewExtents(ref ValreVo.IAD2DPoint pUpperLeft, ref ValreVo.IAD2DPoint pBottomRight)
        {
            try
            {
                if (get_IsGUIVisible())
                {
                    StandardBrowser browser = getBrowswerForCurrentSession();
                    if (browser != null && browser is DesignEditor)
                    {
                        ViewPoint vp = ((DesignEditor)browser).getActiveSceneViewer().getViewPoint();
                        if (vp != null)
                        {
                            ExtentUV extents = vp.extents;
                            // The upper-left point takes extents.upper and the bottom-right point
                            // takes extents.lower.
                            pUpperLeft = new Renvonix2DPoint(extents.upper);
                            pBottomRight = new Renvonix2DPoint(extents.lower);
                        }
                    }
                }
            }
            catch (System.Exception exception)
            {
                java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
            }
        }

        /// <summary>
        /// Reads the tolerance from the engineering session's helper without checking that the
        /// session is valid.
        /// </summary>
        public virtual double get_ModelTolerance()
        {
            return getEngineeringSession().getHelperXYZ().getTolerance();
        }

        /// <summary>
        /// Loads the full workspace and wraps the owned design's active configuration through
        /// getAutomationWrapper. Returns null when the session is not valid or a step fails.
        /// </summary>
        public virtual ValreVo.IADConfiguration get_ActiveConfiguration()
        {
            ValreVo.IADConfiguration auto = null;
            IDesignConfiguration config = null;
            try
            {
                if (isSessionValid())
                {
                    ((IDesignSession)session).loadFullWorkspace();
                    config = ((IDesignSession)session).getWorkspace().getOwnedDesign().getActiveConfiguration();
                    auto = (ValreVo.IADConfiguration)getAutomationWrapper(config);
                }
            }
            catch (System.Exception exception)
            {
                java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
            }
            return auto;
        }

        /// <summary>
        /// The configuration permission check is outside the try block, so its exception reaches
        /// the caller directly. The argument must be an IAdapter whose getSource returns an
        /// IDesignConfiguration; otherwise the casts throw inside the try.
        /// </summary>
        public virtual void set_ActiveConfiguration(ValreVo.IADConfiguration configuration)
        {
            if (!ClientContext.getSingleton().mayUseDesignConfigurations())
            {
                throw ExceptionMap.getSingleton().getCustomException(-2147220705);
            }
            try
            {
                if (isSessionValid())
                {
                    ((IDesignSession)session).loadFullWorkspace();
                    IDesignConfiguration config = (IDesignConfiguration)((IAdapter)configuration).getSource();
                    ((IDesignSession)session).setActiveDesignConfiguration(config);
                }
            }
            catch (System.Exception exception)
            {
                java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
            }
        }

        /// <summary>
        /// Loads the full workspace and wraps the design's configuration sequence. Returns null
        /// when the session is not valid or a step fails.
        /// </summary>
        public virtual ValreVo.IADConfigurations get_Configurations()
        {
            IDesign design = null;
            Sequence configurations = null;
            try
            {
                if (isSessionValid())
                {
                    ((IDesignSession)session).loadFullWorkspace();
                    design = ((IDesignSession)session).getWorkspace().getOwnedDesign();
                    configurations = design.getConfigurations();
                    return new RenvonixConfigurations(this, configurations);
                }
            }
            catch (System.Exception exception)
            {
                java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
            }
            return null;
        }

        /// <summary>
        /// Unlike the view getters, this does not check GUI visibility. A null browser makes the
        /// getContext call throw, and a browser that is not a DesignEditor fails the cast; either
        /// way the exception is handled and null is returned.
        /// </summary>
        public virtual ValreVo.IADSavedViews get_SavedViews()
        {
            try
            {
                if (isSessionValid())
                {
                    com.renvonix.design.client.CustomOrientationMediator cm = ((DesignEditor)this.getBrowswerForCurrentSession()).getContext().getCustomOrientationMediator();
                    com.fenvovio.jgl.Sequence data = cm.getAllOrientations();
                    return new RenvonixSavedViews(this, data);
                }
            }
            catch (System.Exception exception)
            {
                java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
            }
            return null;
        }

        /// <summary>
        /// No try block: an invalid session gives false, and errors from the workspace reach the
        /// caller.
        /// </summary>
        public virtual bool get_IsSectioning()
        {
            if (isSessionValid())
            {
                IDesign design = ((IDesignSession)session).getWorkspace().getOwnedDesign();
                return design.getIsSectioning();
            }
            return false;
        }

        /// <summary>
        /// Makes sure the user profile holds IgesOptions under "IGES", storing defaults if it does
        /// not, the same way ExportIGES does. Each call returns a newly constructed
        /// RenvonixIGESOptions, and null when the session is not valid.
        /// </summary>
        public virtual ValreVo.IADIGESOptions get_IGESOptions()
        {
            IgesOptions options;
            RenvonixIGESOptions o;
            try
            {
                if (isSessionValid())
                {
                    options = (IgesOptions)ClientContext.getSingleton().getUserProfile().getValue("IGES");
                    if (options == null)
                    {
                        options = new IgesOptions();
                        ClientContext.getSingleton().getUserProfile().setValue("IGES", options);
                    }
                    o = new RenvonixIGESOptions();
                    return o;
                }
            }
            catch (System.Exception exception)
            {
                java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
            }
            return null;
        }

        /// <summary>
        /// Returns the active canvas's camera position while the GUI is visible and a DesignEditor
        /// with an active viewer exists; otherwise it returns null.
        /// </summary>
        public virtual ValreVo.IADPoint get_CameraPosition()
        {
            try
            {
                if (get_IsGUIVisible())
                {
                    StandardBrowser browser = getBrowswerForCurrentSession();
                    if (browser != null && browser is DesignEditor)
                    {
                        DesignSceneViewer dsv = ((DesignEditor)browser).getActiveSceneViewer();
                        if (dsv != null)
                        {
                            PointXYZ p = dsv.getActiveCanvas().getCameraPosition();
                            if (p != null)
                            {
                                return new RenvonixPoint(p);
                            }
                        }
                    }
                }
            }
            catch (System.Exception exception)
            {
                java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
            }
            return null;
        }

        /// <summary>
        /// Reads segments per circle from the editor's unit options. Returns 0 when the GUI is
        /// hidden, no editor or mediator is found, or a call throws.
        /// </summary>
        public virtual int get_CircularFacets()
        {
            try
            {
                if (get_IsGUIVisible())
                {
                    StandardBrowser browser = getBrowswerForCurrentSession();
                    if (browser != null && browser is DesignEditor)
                    {
                        UnitOptionsMediator options = ((DesignEditor)browser).getContext().getUnitOptionsMediator();
                        if (options != null)
                        {
                            return options.getSegmentsPerCircle();
                        }
                    }
                }
            }
            catch (System.Exception exception)
            {
                java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
            }
            return 0;
        }

        /// <summary>
        /// Returns false when no viewpoint is available. The active scene viewer is not
        /// null-checked, so a missing viewer throws and is handled inside the try.
        /// </summary>
        public virtual bool get_IsPerspective()
        {
            try
            {
                if (get_IsGUIVisible())
                {
                    StandardBrowser browser = getBrowswerForCurrentSession();
                    if (browser != null && browser is DesignEditor)
                    {
                        ViewPoint vp = ((DesignEditor)browser).getActiveSceneViewer().getViewPoint();
                        if (vp != null)
                        {
                            return vp.isPerspective;
                        }
                    }
                }
            }
            catch (System.Exception exception)
            {
                java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
            }
            return false;
        }

        /// <summary>
        /// Builds a new filter on every call. If the constructor throws, the exception is handled
        /// and null is returned.
        /// </summary>
        public virtual ValreVo.IADDesignSelectionFilter get_SelectionFilter()
        {
            ObnoFenSelectionFilter selectionFilter = null;
            try
            {
                selectionFilter = new ObnoFenSelectionFilter(this);
            }
            catch (System.Exception exception)
            {
                java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                ExceptionMap.getSingleton().handleException(throwable);
            }
            return selectionFilter;
        }

        /// <summary>
        /// Part of IAdapter. It returns the engine session, the same unwrapping
        /// set_ActiveConfiguration applies to a configuration through getSource.
        /// </summary>
        public override object getSource()
        {
            return getEngineeringSession();
        }

        public override string getText()
        {
            return null;
        }

        /// <summary>
        /// The base class is consulted first, and any non-null result it gives wins. Otherwise the
        /// result is a Pair of the automation target and its owning occurrence, the owner being
        /// null outside an occurrence. Selections of any kind not listed below give null.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override com.fenvovio.jgl.Pair getSelectionWrapper(object selection)
        {
            com.fenvovio.jgl.Pair p = base.getSelectionWrapper(selection);
            if (p != null)
            {
                return p;
            }
            IAdapter target = null;
            IAdapter owner = null;
            if (selection is com.renvonix.design.client.TopologyInstance || selection is com.renvonix.design.client.ReferenceGeometryInstance)
            {
                MatingInstance mInst = (MatingInstance)selection;
                IMember member = mInst.getMember(true);
                if (member != null)
                {
                    // With a member, the owning occurrence is looked up and its own design session
                    // wraps the target. The wrapper then belongs to the sub-design's session
                    // rather than to this one.
                    com.renvonix.net.IRemote targetTop = mInst.getTarget();
                    // This cast assumes this wrapper is a RenvonixAssemblySession. A member is only
                    // expected when the selection lives inside an assembly occurrence.
                    owner = ((RenvonixAssemblySession)this).getOccurrenceForMember(member);
                    ObnoFenSession subSession = (ObnoFenSession)((RenvonixOccurrence)owner).get_DesignSession();
                    target = subSession.getAutomationWrapper(targetTop);
                }
                else
                {
                    // Without a member, the target is wrapped by this session and the owner stays
                    // null.
                    target = getAutomationWrapper(mInst.getTarget());
                }
                return new com.fenvovio.jgl.Pair(target, owner);
            }
            else if (selection is com.renvonix.design.client.DesignInstance)
            {
                DesignInstance di = (DesignInstance)selection;
                // The root instance maps to the wrapper of the root session with no owner. A
                // non-root instance with a member maps to its occurrence, which serves as both
                // target and owner; one without a member gives a Pair of two nulls.
                if (di.isRoot())
                {
                    IDesignSession ds = (IDesignSession)session.getRootSession();
                    target = root.getSessionWrapper(ds);
                }
                else
                {
                    IMember member = di.getMember(true);
                    if (member != null)
                    {
                        IDesignSession ds = di.getContext().getCurrentSession();
                        RenvonixAssemblySession aasm = (RenvonixAssemblySession)root.getSessionWrapper(ds);
                        target = aasm.getOccurrenceForMember(member);
                        owner = target;
                    }
                }
                return new com.fenvovio.jgl.Pair(target, owner);
            }
            else if (selection is IDesignSketch || selection is IDesignSketchXYZ || selection is IDesignState)
            {
                // Sketches, 3D sketches and states are wrapped by this session and have no owner.
                return new com.fenvovio.jgl.Pair(getAutomationWrapper(selection), null);
            }
            return null;
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void updateAutomationWrappers(com.renvonix.net.IRemoteObservable observable, object argument)
        {
            // The base update runs first. After it, for notes of type 2 about points, axes or
            // planes, the adapter the selector holds for that object is removed if one exists.
            // Other note types and objects are left to the base class.
            base.updateAutomationWrappers(observable, argument);
            if (argument is ObservationSummary)
            {
                ObservationSummary oS = (ObservationSummary)argument;
                // There is no separate advance step: the loop relies on nextElement to move the
                // iterator forward until atEnd.
                for (com.fenvovio.jgl.ForwardIterator e = oS.getAllNotes().start(); !e.atEnd(); )
                {
                    ObservationNote n = (ObservationNote)e.nextElement();
                    object noteObject = n.getObject();
                    switch (n.type)
                    {
                        case 2:
                            {
                                if (noteObject is IDesignPoint || noteObject is IDesignAxis || noteObject is IDesignPlane)
                                {
                                    IAdapter adapter = getAdapterSelector().findAdapter(noteObject);
                                    if (adapter != null)
                                    {
                                        getAdapterSelector().removeAdapter(adapter);
                                    }
                                }
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Must be paired with stopChanging, which is given this method's result. When the root is
        /// an assembly session whose active occurrence's design session is this session, the
        /// occurrence's inclusion path is set on this session and the previous path is returned as
        /// the token. In every other case, including an empty occurrence path, nothing changes and
        /// null is returned.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual object startChanging()
        {
            if (isSessionValid())
            {
                RenvonixSession rootSession = getRootSession();
                if (rootSession is RenvonixAssemblySession)
                {
                    RenvonixOccurrence aOcc = (RenvonixOccurrence)((RenvonixAssemblySession)rootSession).get_ActiveOccurrence();
                    if (Equals(aOcc.get_DesignSession()))
                    {
                        com.fenvovio.jgl.Sequence occInclusionPath = aOcc.getSession().getOccurrenceInclusionPath(aOcc);
                        if (occInclusionPath.size() > 0)
                        {
                            com.fenvovio.jgl.Sequence savedOccInclusionPath = ((IDesignSession)session).getInclusionPath();
                            ((IDesignSession)session).setInclusionPath(occInclusionPath);
                            return savedOccInclusionPath;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Restores the inclusion path saved by startChanging, but only when the token is a
        /// Sequence and the root's active occurrence still belongs to this session. If the active
        /// occurrence changed in between, the path is left as startChanging set it.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual void stopChanging(object result)
        {
            if (isSessionValid() && result != null && result is com.fenvovio.jgl.Sequence)
            {
                com.fenvovio.jgl.Sequence savedOccInclusionPath = (com.fenvovio.jgl.Sequence)result;
                RenvonixSession rootSession = getRootSession();
                if (rootSession is RenvonixAssemblySession)
                {
                    RenvonixOccurrence aOcc = (RenvonixOccurrence)((RenvonixAssemblySession)rootSession).get_ActiveOccurrence();
                    if (Equals(aOcc.get_DesignSession()))
                    {
                        ((IDesignSession)session).setInclusionPath(savedOccInclusionPath);
                    }
                }
            }
        }

        /// <summary>
        /// Without a member, the proxy has no occurrence and this session wraps the target. With a
        /// member, the parent assembly session is found from the member's owner, and that
        /// assembly's sub-session for the member's occurrence wraps the target, so the wrapper
        /// matches the occurrence it is paired with.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual RenvonixTargetProxy getRenvonixTargetProxy(IMember member, object target)
        {
            RenvonixTargetProxy proxy = null;
            if (member == null)
            {
                proxy = new RenvonixTargetProxy(null, getAutomationWrapper(target));
            }
            else
            {
                RenvonixAssemblySession parentAssembly = (RenvonixAssemblySession)root.getSessionWrapper(member.getOwner().getDesignSession());
                RenvonixOccurrence occ = parentAssembly.getOccurrenceForMember(member);
                ObnoFenSession subDesignSession = parentAssembly.getSubSession(occ);
                proxy = new RenvonixTargetProxy(occ, subDesignSession.getAutomationWrapper(target));
            }
            return proxy;
        }

        /// <summary>
        /// Primary planes are always accepted. Any other plane is cast to
        /// IDesignAssociatedGeometry, which throws if the cast fails, and is accepted only for
        /// three-point, offset or axis-angle producers.
        /// </summary>
        private bool isPlaneSupported(com.renvonix.design.IDesignPlane plane)
        {
            if (plane is IDesignPrimaryPlane)
            {
                return true;
            }
            else
            {
                IDesignAssociatedGeometry dag = (IDesignAssociatedGeometry)plane;
                IGeometryProducer gp = dag.getGeometryProducer();
                if (gp is IThreePointPlaneProducer || gp is IOffsetPlaneProducer || gp is IAxisAnglePlaneProducer)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// For an assembly, the result is true as soon as one member's part has a solid body, and
        /// the loop stops there; an assembly with no members gives false. An owned design that is
        /// neither a part nor an assembly also gives false.
        /// </summary>
        private bool isSolidBodyAvailable()
        {
            bool solidBodyAvailable = false;
            IDesign owner = ((IDesignSession)session).getWorkspace().getOwnedDesign();
            if (owner is IDesignAssembly)
            {
                IDesignAssembly assy = (IDesignAssembly)owner;
                Sequence members = assy.getAllMembers();
                for (com.fenvovio.jgl.ForwardIterator assyIter = members.start(); !assyIter.atEnd(); )
                {
                    IDesignMember member = (IDesignMember)assyIter.nextElement();
                    solidBodyAvailable = member.getPart().isSolidBodyAvailable();
                    if (solidBodyAvailable)
                    {
                        break;
                    }
                }
            }
            else if (owner is IDesignPart)
            {
                solidBodyAvailable = ((IDesignPart)owner).isSolidBodyAvailable();
            }
            return solidBodyAvailable;
        }

        /// <summary>
        /// Primary points are always accepted. Other points must be associated geometry produced by
        /// direct entry or as a centre point.
        /// </summary>
        private bool isPointSupported(IDesignPoint point)
        {
            if (point is IDesignPrimaryPoint)
            {
                return true;
            }
            else
            {
                IDesignAssociatedGeometry dag = (IDesignAssociatedGeometry)point;
                IGeometryProducer gp = dag.getGeometryProducer();
                if (gp is IDirectEntryPointProducer || gp is ICenterPointProducer)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Primary axes are always accepted. Other axes must be associated geometry from two
        /// points, a revolved face or two planes.
        /// </summary>
        private bool isAxisSupported(IDesignAxis axis)
        {
            if (axis is IDesignPrimaryAxis)
            {
                return true;
            }
            else
            {
                IDesignAssociatedGeometry dag = (IDesignAssociatedGeometry)axis;
                IGeometryProducer gp = dag.getGeometryProducer();
                if (gp is ITwoPointAxisProducer || gp is IRevolvedFaceAxisProducer || gp is ITwoPlaneAxisProducer)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// A design colour int holds the RGB part in its low 24 bits and the opacity in its top byte
        /// (ColorScheme.convertWFCColorToABGRInt); the automation Transparency is the rest to 100 percent.
        /// </summary>
        public virtual int getTransparency(int colorRef)
        {
            // Example: a colour whose opacity percentage is 60 yields a transparency of 40.
            return 100 - com.renvonix.utils.ColorScheme.getPercentOpacity(colorRef);
        }

        /// <summary> The design colour int of an RGB value and a transparency in percent. </summary>
        public virtual int getColorRef(int rgb, int transparency)
        {
            // The division truncates. With rgb 0x336699 and transparency 25, (75 * 255) / 100 =
            // 191 (0xBF), giving 0xBF336699, which is negative as an int. Transparency 0 gives
            // 0xFF in the top byte, and 100 gives 0 there.
            return (((100 - transparency) * 255 / 100) << 24) | (rgb & 0xFFFFFF);
        }

        /// <summary>
        /// Each COM property forwards to the matching virtual get_ or set_ method, so overriding
        /// one of those methods in a subclass also changes what COM clients see.
        /// </summary>
        ValreVo.IADConfiguration ValreVo.IADDesignSession.ActiveConfiguration { get { return get_ActiveConfiguration(); } set { set_ActiveConfiguration(value); } }
        ValreVo.IADPoint ValreVo.IADDesignSession.CameraPosition { get { return get_CameraPosition(); } }
        int ValreVo.IADDesignSession.CircularFacets { get { return get_CircularFacets(); } }
        ValreVo.IADConfigurations ValreVo.IADDesignSession.Configurations { get { return get_Configurations(); } }
        ValreVo.IADDesignAxes ValreVo.IADDesignSession.DesignAxes { get { return get_DesignAxes(); } }
        ValreVo.IADDesignPlanes ValreVo.IADDesignSession.DesignPlanes { get { return get_DesignPlanes(); } }
        ValreVo.IADDesignPoints ValreVo.IADDesignSession.DesignPoints { get { return get_DesignPoints(); } }
        ValreVo.IADDesignProperties ValreVo.IADDesignSession.DesignProperties { get { return get_DesignProperties(); } }
        bool ValreVo.IADDesignSession.HasErrors { get { return get_HasErrors(); } }
        ValreVo.IADIGESOptions ValreVo.IADDesignSession.IGESOptions { get { return get_IGESOptions(); } }
        bool ValreVo.IADDesignSession.IsPerspective { get { return get_IsPerspective(); } }
        bool ValreVo.IADDesignSession.IsSectioning { get { return get_IsSectioning(); } }
        double ValreVo.IADDesignSession.ModelTolerance { get { return get_ModelTolerance(); } }
        ValreVo.IADSavedViews ValreVo.IADDesignSession.SavedViews { get { return get_SavedViews(); } }
        ValreVo.IADDesignSelectionFilter ValreVo.IADDesignSession.SelectionFilter { get { return get_SelectionFilter(); } }
        ValreVo.IADTransformation ValreVo.IADDesignSession.ViewTransform { get { return get_ViewTransform(); } }
        string ValreVo.IADSession.Name { get { return get_Name(); } }
        ValreVo.IADParameters ValreVo.IADSession.Parameters { get { return get_Parameters(); } }
        ValreVo.ADObjectSubType ValreVo.IADSession.SessionType { get { return get_SessionType(); } }
    }
}
