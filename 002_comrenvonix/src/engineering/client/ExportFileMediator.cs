/*
 * Exports an engineering session to foreign file formats chosen in a save dialog. A session type
 * (1001, 1002, 1003 or 10) picks the list of labels from getExportOptions. The index the user
 * picks goes through getSaveFormatIdentifier to a format number, getExtensionForFormat maps that
 * number to an extension, and export dispatches it to the matching workspace writer. The
 * constructor seeds IGES options, STL tolerances and the save-mass flag from the user profile, and
 * the setters may replace them before export. Assemblies have their leaf child sessions loaded in
 * full before any write.
 */
using com.renvonix.client;
using com.renvonix.design;
using com.renvonix.topology;
using com.renvonix.utils;
using com.fenvovio.jgl;
using java.io;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using System;
namespace com.renvonix.engineering.client
{
    using Object = System.Object;

    public partial class ExportFileMediator
    {
        /// <summary>The save format of the program's own files, the session type a new session starts with.</summary>
        public const int NATIVE = 1;
        /// <summary>
        /// Extensions returned by getExtensionForFormat and checked, through the extensions array,
        /// by doesNameHaveKnownExtension.
        /// </summary>
        public const String EXTENSION_SAT = ".sat";
        public const String EXTENSION_STP = ".stp";
        public const String EXTENSION_IGS = ".igs";
        public const String EXTENSION_STL = ".stl";
        public const String EXTENSION_CSV = ".csv";
        public const String EXTENSION_DWG = ".dwg";
        public const String EXTENSION_DXF = ".dxf";
        public const String EXTENSION_3DM = ".3dm";
        public const String EXTENSION_STEP = ".step";
        public const String EXTENSION_STE = ".ste";
        public const String EXTENSION_CGM = ".cgm";
        public const String EXTENSION_JPG = ".jpg";
        public const String EXTENSION_BMP = ".bmp";
        public const String EXTENSION_PNG = ".png";
        public const String EXTENSION_TIFF = ".tiff";
        public const String EXTENSION_GIF = ".gif";
        public const String EXTENSION_EMF = ".emf";
        /// <summary>
        /// Default STL tolerances, used when the user profile holds no value and whenever
        /// setSTLParameters gets a sequence that is not three long.
        /// </summary>
        public const double STL_MAX_CELL_SIZE = 0d;
        public const double STL_NORMAL_DEVIATION = 10d;
        public const double STL_SURFACE_DEVIATION = 0d;
        /// <summary>
        /// AutoCAD version codes passed as the version argument of exportToAutoCadFile; export
        /// picks one from the format number.
        /// </summary>
        private const int AUTOCAD13 = 5;
        private const int AUTOCAD14 = 6;
        private const int AUTOCAD2000 = 7;
        private const int AUTOCAD2004 = 8;
        private const int AUTOCAD2007 = 9;
        /// <summary>
        /// File type codes for exportToAutoCadFile; export passes AD_DWG for formats whose
        /// extension is .dwg and AD_DXF otherwise.
        /// </summary>
        private const int AD_DWG = 0;
        private const int AD_DXF = 1;
        private const int AD_BDXF = 2;
        public static readonly String EMPTY_BOM;
        /// <summary>
        /// True only when the machine-level environment variable holds exactly "true", compared
        /// case-sensitively; read once when the class is initialized.
        /// </summary>
        public static readonly bool onlyDWGAllowed = Environment.GetEnvironmentVariable("RENVONIX_ONLY_DWG", EnvironmentVariableTarget.Machine) == "true";
        /// <summary>
        /// Dialog labels; getExportOptions places them in the order that getSaveFormatIdentifier's
        /// index cases expect.
        /// </summary>
        private static readonly String renvonix = "Renvonix Design file";
        private static readonly String ap203 = "STEP AP203 file (*.stp)";
        private static readonly String ap214 = "STEP AP214 file (*.stp)";
        private static readonly String iges = "IGES file (*.igs)";
        private const String acisR19 = "ACIS R19 file (*.sat)";
        private static readonly String acisR18 = "ACIS R18 file (*.sat)";
        private static readonly String acisR17 = "ACIS R17 file (*.sat)";
        private static readonly String acisR16 = "ACIS R16 file (*.sat)";
        private static readonly String acisR15 = "ACIS R15 file (*.sat)";
        private static readonly String acisR14 = "ACIS R14 file (*.sat)";
        private static readonly String acisR13 = "ACIS R13 file (*.sat)";
        private static readonly String acisR12;
        private static readonly String acisR11;
        private static readonly String acisR10 = "ACIS R10 file (*.sat)";
        private static readonly String acis80;
        private static readonly String acis70 = "ACIS 7.0 file (*.sat)";
        private static readonly String acis60;
        private static readonly String acis50 = "ACIS 5.0 file (*.sat)";
        private static readonly String acis40;
        private static readonly String acis30;
        private static readonly String stl = "STL file (*.stl)";
        private static readonly String bom;
        private static readonly String autocad14Dwg = "AutoCAD R14 DWG file (*.dwg)";
        private static readonly String autocad14Dxf = "AutoCAD R14 DXF file (*.dxf)";
        private static readonly String autocad2000Dwg = "AutoCAD 2000 DWG file (*.dwg)";
        private static readonly String autocad2000Dxf = "AutoCAD 2000 DXF file (*.dxf)";
        private static readonly String autocad2004Dwg = "AutoCAD 2004 DWG file (*.dwg)";
        private static readonly String autocad2004Dxf = "AutoCAD 2004 DXF file (*.dxf)";
        private static readonly String autocad2007Dwg = "AutoCAD 2007 DWG file (*.dwg)";
        private static readonly String autocad2007Dxf = "AutoCAD 2007 DXF file (*.dxf)";
        /// <summary>
        /// Also holds extensions such as .3dm, .step, .ste and .cgm that getExtensionForFormat
        /// never returns, so doesNameHaveKnownExtension accepts names ending in any of them.
        /// </summary>
        private static readonly String[] extensions = {EXTENSION_SAT, EXTENSION_STP, EXTENSION_IGS, EXTENSION_STL, EXTENSION_CSV, EXTENSION_DWG, EXTENSION_DXF, EXTENSION_3DM, EXTENSION_STEP, EXTENSION_STE, EXTENSION_CGM, EXTENSION_JPG, EXTENSION_BMP, EXTENSION_PNG, EXTENSION_TIFF, EXTENSION_GIF, EXTENSION_EMF};
        /// <summary>
        /// The session being exported; export casts its workspace to the design, drawing or BOM
        /// table type each format needs.
        /// </summary>
        private IEngineeringSession session;
        private static int filterIndex;
        /// <summary>
        /// Null until the constructor loads it; a profile without an IGES entry leaves it null, and
        /// export hands that to the IGES writer.
        /// </summary>
        private IgesOptions igesOptions;
        private bool saveMassOnExport;
        /// <summary>
        /// STL tessellation tolerances in the order maxCellSize, normalDeviation, surfaceDeviation,
        /// matching positions 0 to 2 of the sequence setSTLParameters reads.
        /// </summary>
        private double maxCellSize;
        private double normalDeviation;
        private double surfaceDeviation;
        /// <summary>
        /// Passed to the BOM table's CSV writer; starts true and is changed only by setBOMOptions.
        /// </summary>
        private bool includeBOMHiddenRows;

        public ExportFileMediator(IEngineeringSession session)
        {
            // Defaults are set before the profile is read, so each field has a value even if a
            // later step leaves it untouched.
            igesOptions = null;
            saveMassOnExport = false;
            maxCellSize = 0d;
            normalDeviation = ExportFileMediator.STL_NORMAL_DEVIATION;
            surfaceDeviation = 0d;
            includeBOMHiddenRows = true;
            this.session = session;
            Profile userProfile;
            userProfile = ClientContext.getSingleton().getUserProfile();
            // IGES options come from the user profile's IGES entry; the cast means that entry must
            // hold IgesOptions or nothing.
            setIgesOptions((IgesOptions)userProfile.getValue("IGES"));
            // getSTLParameters always yields three values, so this replaces the defaults just set.
            setSTLParameters(getSTLParameters(userProfile));
            Object saveMassValue;
            // The save-mass flag lives under the general options key followed by a backslash.
            saveMassValue = userProfile.getValue(IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY + '\\' + "Save Mass Properties on Export");
            // Comparing against Boolean.TRUE makes a missing or non-Boolean entry mean false.
            setSaveMassProperties(java.lang.Boolean.TRUE.Equals(saveMassValue));
        }

        [JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual void export(int exportFormat, String targetFilename)
        {
            // Includes surfaces by default.
            export(exportFormat, targetFilename, true);
        }

        /// <summary>
        /// Writes the session as the save format's file kind (see getExtensionForFormat): STEP
        /// AP203 (2) or AP214 (3), IGES (8), STL (9), the bill of materials as CSV (10), AutoCAD
        /// DWG or DXF of 14, 2000, 2004 or 2007, or ACIS SAT of the format's version, numbered as
        /// ACIS does (major * 100). Assemblies load all their parts first. includeSurfaces adds a
        /// part's surfaces to SAT and IGES. Other formats write nothing.
        /// </summary>
        [JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual void export(int exportFormat, String targetFilename, bool includeSurfaces)
        {
            // Loading happens before the switch, so it runs for every format, including numbers
            // the switch ignores.
            if (isAssembly())
            {
                loadFullWorkspaces(session);
            }
            switch (exportFormat)
            {
                case 2:
                    ((IDesignWorkspace)session.getEngineeringWorkspace()).exportToAP203(targetFilename);
                    break;
                // AP214 also carries mass properties when saveMassOnExport is set; AP203 takes no
                // such option.
                case 3:
                    ((IDesignWorkspace)session.getEngineeringWorkspace()).exportToAP214(targetFilename, saveMassOnExport);
                    break;
                case 8:
                    ((IDesignWorkspace)session.getEngineeringWorkspace()).exportToIGESFile(targetFilename, igesOptions, includeSurfaces);
                    break;
                // STL uses the three tolerances from the constructor or setSTLParameters.
                case 9:
                    ((IDesignWorkspace)session.getEngineeringWorkspace()).exportToSTLFile(targetFilename, maxCellSize, normalDeviation, surfaceDeviation);
                    break;
                case 10:
                    // A BOM table session writes its own table, honoring includeBOMHiddenRows; any
                    // other session asks its design workspace for BOM data, which does not receive
                    // that option.
                    if (session is com.renvonix.BOM.IBOMTableSession)
                    {
                        ((com.renvonix.BOM.IBOMTableSession)session).getBOMTableWorkspace().exportToCSVFile(targetFilename, includeBOMHiddenRows);
                    }
                    else
                    {
                        ((IDesignWorkspace)session.getEngineeringWorkspace()).exportBOMData(targetFilename);
                    }
                    break;
                // The drawing workspace receives the annotation setting from the user profile and
                // the session's busy-body context.
                case 32: case 33: case 24: case 31: case 11: case 12: case 13: case 14:
                    // Pairs share a version: 32 and 33 give AUTOCAD2007, 24 and 31 AUTOCAD2004, 11
                    // and 12 AUTOCAD2000, and 13 or 14 fall through to AUTOCAD14.
                    int version = (exportFormat == 32 || exportFormat == 33) ? AUTOCAD2007 : (exportFormat == 24 || exportFormat == 31) ? AUTOCAD2004 : (exportFormat == 11 || exportFormat == 12) ? AUTOCAD2000 : AUTOCAD14;
                    // Example: format 31 maps to .dxf, so type is AD_DXF and the call writes an
                    // AutoCAD 2004 DXF file; string == compares values in C#.
                    int type = (getExtensionForFormat(exportFormat) == EXTENSION_DWG) ? AD_DWG : AD_DXF;
                    ((com.renvonix.drawing.IDrawingWorkspace)session.getEngineeringWorkspace()).exportToAutoCadFile(targetFilename, version, type, isShowingAnnotations(), session.getBusyBodyContext());
                    break;
                // Ten ACIS formats, each written through exportSAT, which also appends .sat to the
                // name when needed.
                case 36: case 35: case 34: case 23: case 22: case 21: case 20: case 17: case 15: case 5:
                    // Parallel arrays: the format's position picks its SAT version, for example 22
                    // sits at index 4 and gives 1500; because the arrays list exactly the case
                    // labels, IndexOf cannot return -1 here.
                    int[] formats = {36, 35, 34, 23, 22, 21, 20, 17, 15, 5};
                    int[] satVersions = {1900, 1800, 1700, 1600, 1500, 1400, 1300, 1000, 700, 500};
                    exportSAT(targetFilename, satVersions[System.Array.IndexOf(formats, exportFormat)], includeSurfaces);
                    break;
            }
        }

        /// <summary>
        /// Affects only the CSV export of a BOM table session.
        /// </summary>
        public virtual void setBOMOptions(bool includeHiddenRows)
        {
            includeBOMHiddenRows = includeHiddenRows;
        }

        public virtual void setIgesOptions(IgesOptions igesOptions)
        {
            this.igesOptions = igesOptions;
        }

        public virtual void setSaveMassProperties(bool saveMassOnExport)
        {
            this.saveMassOnExport = saveMassOnExport;
        }

        /// <summary>
        /// Resets all three to defaults first, so a sequence of any length other than three leaves
        /// the defaults; for example, a two-element sequence changes nothing. Each element must be
        /// a java.lang.Double, since each is cast.
        /// </summary>
        public virtual void setSTLParameters(Sequence stlParameters)
        {
            maxCellSize = 0d;
            normalDeviation = ExportFileMediator.STL_NORMAL_DEVIATION;
            surfaceDeviation = 0d;
            if (stlParameters.size() != 3)
            {
                return;
            }
            maxCellSize = ((java.lang.Double)stlParameters.at(0)).doubleValue();
            normalDeviation = ((java.lang.Double)stlParameters.at(1)).doubleValue();
            surfaceDeviation = ((java.lang.Double)stlParameters.at(2)).doubleValue();
        }

        /// <summary>
        /// Matches suffixes ordinally and case-sensitively, so "part.sat" matches but "part.SAT"
        /// does not.
        /// </summary>
        public static bool doesNameHaveKnownExtension(String filename)
        {
            int i;
            // Stops at the first matching extension.
            for (i = 0; i < extensions.Length; i++)
            {
                if (filename.EndsWith(extensions[i], StringComparison.Ordinal))
                {
                    bool retBl;
                    retBl = true;
                    return retBl;
                }
            }
            bool retBln;
            retBln = false;
            return retBln;
        }

        /// <summary>
        /// Returns dialog labels for a session type, or null for any type other than 1001, 1002,
        /// 1003 and 10; positions in each list are the indexes getSaveFormatIdentifier takes.
        /// </summary>
        public static Object[] getExportOptions(int exportedObject)
        {
            Object[] saveNames;
            if (exportedObject == 1001)
            {
                // 1001 lists native, both STEP variants, IGES, ten ACIS versions from R19 down to
                // 5.0, and STL.
                saveNames = new Object[15];
                saveNames[0] = renvonix;
                saveNames[1] = ap203;
                saveNames[2] = ap214;
                saveNames[3] = iges;
                saveNames[4] = acisR19;
                saveNames[5] = acisR18;
                saveNames[6] = acisR17;
                saveNames[7] = acisR16;
                saveNames[8] = acisR15;
                saveNames[9] = acisR14;
                saveNames[10] = acisR13;
                saveNames[11] = acisR10;
                saveNames[12] = acis70;
                saveNames[13] = acis50;
                saveNames[14] = stl;
            }
            else if (exportedObject == 1002)
            {
                // 1002 is the same list without IGES, so every entry after position 2 sits one
                // index lower than for 1001.
                saveNames = new Object[14];
                saveNames[0] = renvonix;
                saveNames[1] = ap203;
                saveNames[2] = ap214;
                saveNames[3] = acisR19;
                saveNames[4] = acisR18;
                saveNames[5] = acisR17;
                saveNames[6] = acisR16;
                saveNames[7] = acisR15;
                saveNames[8] = acisR14;
                saveNames[9] = acisR13;
                saveNames[10] = acisR10;
                saveNames[11] = acis70;
                saveNames[12] = acis50;
                saveNames[13] = stl;
            }
            else if (exportedObject == 1003)
            {
                // 1003 offers AutoCAD DWG and DXF pairs from 2007 down to R14 after the native
                // entry.
                saveNames = new Object[9];
                saveNames[0] = renvonix;
                saveNames[1] = autocad2007Dwg;
                saveNames[2] = autocad2007Dxf;
                saveNames[3] = autocad2004Dwg;
                saveNames[4] = autocad2004Dxf;
                saveNames[5] = autocad2000Dwg;
                saveNames[6] = autocad2000Dxf;
                saveNames[7] = autocad14Dwg;
                saveNames[8] = autocad14Dxf;
            }
            else if (exportedObject == 10)
            {
                // Session type 10 can only be saved natively.
                saveNames = new Object[1];
                saveNames[0] = renvonix;
            }
            else
            {
                saveNames = null;
            }
            return saveNames;
        }

        /// <summary>
        /// Returns null for unknown numbers; export uses this to tell DWG from DXF among the
        /// AutoCAD formats.
        /// </summary>
        public static String getExtensionForFormat(int fileFormatType)
        {
            String retSt;
            switch (fileFormatType)
            {
                case 36:
                case 35:
                case 34:
                case 23:
                case 22:
                case 21:
                case 20:
                case 17:
                case 15:
                case 5:
                    // All ten ACIS format numbers share .sat; export chooses the version.
                    retSt = ExportFileMediator.EXTENSION_SAT;
                    break;
                // The native format 1 shares .stp with the two STEP formats.
                case 1:
                case 2:
                case 3:
                    retSt = ExportFileMediator.EXTENSION_STP;
                    break;
                case 8:
                    retSt = ExportFileMediator.EXTENSION_IGS;
                    break;
                case 9:
                    retSt = ExportFileMediator.EXTENSION_STL;
                    break;
                case 10:
                    retSt = ExportFileMediator.EXTENSION_CSV;
                    break;
                case 32:
                case 24:
                case 11:
                case 13:
                    retSt = ExportFileMediator.EXTENSION_DWG;
                    break;
                case 33:
                case 31:
                case 12:
                case 14:
                    retSt = ExportFileMediator.EXTENSION_DXF;
                    break;
                // Image formats 25 to 30 have extensions here, but export has no case for them.
                case 25:
                    retSt = ExportFileMediator.EXTENSION_JPG;
                    break;
                case 26:
                    retSt = ExportFileMediator.EXTENSION_BMP;
                    break;
                case 27:
                    retSt = ExportFileMediator.EXTENSION_PNG;
                    break;
                case 28:
                    retSt = ExportFileMediator.EXTENSION_TIFF;
                    break;
                case 29:
                    retSt = ExportFileMediator.EXTENSION_GIF;
                    break;
                case 30:
                    retSt = ExportFileMediator.EXTENSION_EMF;
                    break;
                default:
                    retSt = null;
                    break;
            }
            return retSt;
        }

        /// <summary>
        /// Maps a dialog index to a format number; an unknown index or session type gives 1, the
        /// native format. Example: session type 1003 with index 3 gives 24, which export writes as
        /// an AutoCAD 2004 DWG file.
        /// </summary>
        public static int getSaveFormatIdentifier(int sessionType, int index)
        {
            int retVal;
            if (sessionType == 1001)
            {
                switch (index)
                {
                    case 0:
                    {
                        retVal = 1;
                        break;
                    }

                    case 1:
                    {
                        retVal = 2;
                        break;
                    }

                    case 2:
                    {
                        retVal = 3;
                        break;
                    }

                    case 3:
                    {
                        retVal = 8;
                        break;
                    }

                    // Indexes 4 to 13 run through the ACIS versions newest first, mirroring the
                    // formats array in export.
                    case 4:
                    {
                        retVal = 36;
                        break;
                    }

                    case 5:
                    {
                        retVal = 35;
                        break;
                    }

                    case 6:
                    {
                        retVal = 34;
                        break;
                    }

                    case 7:
                    {
                        retVal = 23;
                        break;
                    }

                    case 8:
                    {
                        retVal = 22;
                        break;
                    }

                    case 9:
                    {
                        retVal = 21;
                        break;
                    }

                    case 10:
                    {
                        retVal = 20;
                        break;
                    }

                    case 11:
                    {
                        retVal = 17;
                        break;
                    }

                    case 12:
                    {
                        retVal = 15;
                        break;
                    }

                    case 13:
                    {
                        retVal = 5;
                        break;
                    }

                    case 14:
                    {
                        retVal = 9;
                        break;
                    }

                    case 15:
                    {
                        retVal = 10;
                        break;
                    }

                    // Any index outside 0 to 15 falls back to the native format 1.
                    default:
                    {
                        retVal = 1;
                        break;
                    }
                }
            }
            else if (sessionType == 1002)
            {
                switch (index)
                {
                    case 0:
                    {
                        retVal = 1;
                        break;
                    }

                    case 1:
                    {
                        retVal = 2;
                        break;
                    }

                    case 2:
                    {
                        retVal = 3;
                        break;
                    }

                    // Without IGES in this list, the ACIS run starts one index earlier than for
                    // 1001.
                    case 3:
                    {
                        retVal = 36;
                        break;
                    }

                    case 4:
                    {
                        retVal = 35;
                        break;
                    }

                    case 5:
                    {
                        retVal = 34;
                        break;
                    }

                    case 6:
                    {
                        retVal = 23;
                        break;
                    }

                    case 7:
                    {
                        retVal = 22;
                        break;
                    }

                    case 8:
                    {
                        retVal = 21;
                        break;
                    }

                    case 9:
                    {
                        retVal = 20;
                        break;
                    }

                    case 10:
                    {
                        retVal = 17;
                        break;
                    }

                    case 11:
                    {
                        retVal = 15;
                        break;
                    }

                    case 12:
                    {
                        retVal = 5;
                        break;
                    }

                    case 13:
                    {
                        retVal = 9;
                        break;
                    }

                    case 14:
                    {
                        retVal = 10;
                        break;
                    }

                    // Index 14 gives CSV format 10 here; anything outside 0 to 14 falls back to
                    // native.
                    default:
                    {
                        retVal = 1;
                        break;
                    }
                }
            }
            else if (sessionType == 1003)
            {
                switch (index)
                {
                    case 0:
                    {
                        retVal = 1;
                        break;
                    }

                    // Odd indexes give the DWG format of a version and even ones its DXF format.
                    case 1:
                    {
                        retVal = 32;
                        break;
                    }

                    case 2:
                    {
                        retVal = 33;
                        break;
                    }

                    case 3:
                    {
                        retVal = 24;
                        break;
                    }

                    case 4:
                    {
                        retVal = 31;
                        break;
                    }

                    case 5:
                    {
                        retVal = 11;
                        break;
                    }

                    case 6:
                    {
                        retVal = 12;
                        break;
                    }

                    case 7:
                    {
                        retVal = 13;
                        break;
                    }

                    case 8:
                    {
                        retVal = 14;
                        break;
                    }

                    case 9:
                    {
                        retVal = 10;
                        break;
                    }

                    // Index 9 gives CSV format 10; anything outside 0 to 9 falls back to native.
                    default:
                    {
                        retVal = 1;
                        break;
                    }
                }
            }
            else
            {
                // Any other session type gives the native format without looking at the index.
                retVal = 1;
            }
            return retVal;
        }

        /// <summary>
        /// Always returns three Doubles in the order setSTLParameters reads them, so its length
        /// check passes; each value comes from the general-options profile when present and from
        /// the STL defaults otherwise.
        /// </summary>
        private Sequence getSTLParameters(Profile userProfile)
        {
            com.fenvovio.jgl.Array stlParameters;
            stlParameters = new com.fenvovio.jgl.Array();
            Object generalOptions;
            generalOptions = userProfile.getValue(IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY);
            Profile generalOptionsProfile;
            generalOptionsProfile = null;
            // If the general options entry is missing or not a Profile, all three defaults are
            // returned without looking further.
            if (generalOptions is Profile)
            {
                generalOptionsProfile = (Profile)generalOptions;
            }
            else
            {
                // Defaults are boxed as java.lang.Double so the list has the same element type as
                // values read from the profile.
                stlParameters.add(new java.lang.Double(STL_MAX_CELL_SIZE));
                stlParameters.add(new java.lang.Double(STL_NORMAL_DEVIATION));
                stlParameters.add(new java.lang.Double(STL_SURFACE_DEVIATION));
                Sequence retSeq;
                retSeq = stlParameters;
                return retSeq;
            }
            java.lang.Double keyDouble;
            // Example: a profile with only Normal Deviation set to 5 yields 0, 5 and 0.
            keyDouble = (java.lang.Double)generalOptionsProfile.getValue("Maximum Cell Size");
            if (keyDouble != null)
            {
                stlParameters.add(keyDouble);
            }
            else
            {
                stlParameters.add(new java.lang.Double(STL_MAX_CELL_SIZE));
            }
            keyDouble = (java.lang.Double)generalOptionsProfile.getValue("Normal Deviation");
            if (keyDouble != null)
            {
                stlParameters.add(keyDouble);
            }
            else
            {
                stlParameters.add(new java.lang.Double(STL_NORMAL_DEVIATION));
            }
            keyDouble = (java.lang.Double)generalOptionsProfile.getValue("Surface Deviation");
            if (keyDouble != null)
            {
                stlParameters.add(keyDouble);
            }
            else
            {
                stlParameters.add(new java.lang.Double(STL_SURFACE_DEVIATION));
            }
            Sequence retSequence;
            retSequence = stlParameters;
            return retSequence;
        }

        /// <summary>
        /// Walks the child sessions depth first and fully loads only those without children of
        /// their own; a child that has children is not loaded itself, only its descendants. Every
        /// child is cast to IDesignSession.
        /// </summary>
        [JavaFlags(0)]
        public virtual void loadFullWorkspaces(IEngineeringSession rootSession)
        {
            ForwardIterator kdChdSn;
            // The iterator is advanced by nextElement inside the loop.
            kdChdSn = rootSession.getChildSessions().start();
            while (!(kdChdSn.atEnd()))
            {
                IDesignSession childSession;
                childSession = (IDesignSession)kdChdSn.nextElement();
                if (childSession.getChildSessions().isEmpty())
                {
                    childSession.loadFullWorkspace();
                }
                else
                {
                    loadFullWorkspaces(childSession);
                }
            }
        }

        /// <summary>
        /// True for a design part that has no solid body and no surfaces; false for any other
        /// session or design.
        /// </summary>
        private bool isSketch()
        {
            if (session is IDesignSession)
            {
                IDesign design;
                design = ((IDesignWorkspace)session.getEngineeringWorkspace()).getOwnedDesign();
                if (design is IDesignPart && ((IDesignPart)design).getSolidBody() == null && ((IDesignPart)design).getSurfaces().size() <= 0)
                {
                    bool retBl;
                    retBl = true;
                    return retBl;
                }
            }
            bool retBln;
            retBln = false;
            return retBln;
        }

        /// <summary>
        /// Only a design session whose owned design is an assembly counts; export then loads its
        /// child sessions first.
        /// </summary>
        private bool isAssembly()
        {
            if (session is IDesignSession)
            {
                IDesign design;
                design = ((IDesignWorkspace)session.getEngineeringWorkspace()).getOwnedDesign();
                if (design is IDesignAssembly)
                {
                    bool retBln;
                    retBln = true;
                    return retBln;
                }
            }
            bool retBl;
            retBl = false;
            return retBl;
        }

        /// <summary>
        /// Reads the drawing workspace's annotation setting from the user profile on each call.
        /// </summary>
        private bool isShowingAnnotations()
        {
            Profile userProfile;
            userProfile = ClientContext.getSingleton().getUserProfile();
            Object show;
            show = userProfile.getValue("Drawing Workspace" + '\\' + "Show Annotations");
            bool show_Value;
            // A missing setting counts as showing annotations; a stored value is read as a
            // Boolean.
            show_Value = show == null || ((java.lang.Boolean)show).booleanValue();
            bool retBl;
            retBl = show_Value;
            return retBl;
        }

        /// <summary>
        /// Writes, in one call, the byte array the design workspace produces for the given SAT
        /// version.
        /// </summary>
        [JavaThrownExceptions("1;java/lang/Exception;")]
        private void exportSAT(String filename, int satVersion, bool includeSurfaces)
        {
            FileOutputStream outputStream;
            outputStream = null;
            try
            {
                // Only the last three letters are checked, without regard to case: "part" becomes
                // "part.sat" while "part.SAT" is kept.
                if (!filename.ToLowerInvariant().EndsWith("sat", StringComparison.Ordinal))
                {
                    filename = filename + EXTENSION_SAT;
                }
                outputStream = new FileOutputStream(filename);
                // The session field is typed IEngineeringSession, so this test holds whenever the
                // session is not null.
                if (session is IEngineeringSession)
                {
                    outputStream.write(((IDesignWorkspace)session.getEngineeringWorkspace()).exportToSATByteArray(satVersion, true, includeSurfaces));
                }
            }
            finally
            {
                // The stream is closed in finally so the file handle is released even when
                // building or writing the bytes throws.
                if (outputStream != null)
                {
                    outputStream.close();
                }
            }
        }

        /// <summary>
        /// Runs ObjectImpl.clone on this object before the member-wise copy; ToString below comes
        /// from ObjectImpl.jloToString.
        /// </summary>
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public virtual Object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            Object clObj;
            clObj = base.MemberwiseClone();
            return clObj;
        }

        [JavaFlags(4227073)]
        public override String ToString()
        {
            String clsNm;
            clsNm = ObjectImpl.jloToString(this);
            return clsNm;
        }
    }
}
