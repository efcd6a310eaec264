/*
 * Converts a design workspace to and from a STEP-style entity: exportObject writes the workspace
 * properties, its non-default dimension styles, the owned design and an optional restore target,
 * and importObject rebuilds them. Import picks a part or assembly workspace from the type name of
 * the "design" object, then migrates and applies the properties. It then derives the unit,
 * annotation and dimension options and default style that other sponsors read back through the
 * getters. Only after that does it import the design itself, so nested sponsors can see this
 * workspace and its options while the design is being built. Version, regeneration and dirty flags
 * are set on the instance before an import, and importObject uses the version and dirty flags once
 * and then clears them.
 */
using System;
using System.Runtime.Remoting.Messaging;
using com.renvonix.design.server;
using com.renvonix.engineering;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.repository;
using com.renvonix.rose;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.design.rose
{
    public sealed class DesignWorkspaceSponsor : EngineeringWorkspaceSponsor
    {
        /// <summary>
        /// Version to use for the next imported workspace; importObject uses it once and then
        /// clears it.
        /// </summary>
        private RepositoryVersionReference nextVersion = null;
        /// <summary>
        /// Workspace being imported or set as current; importObject nulls it at the start and
        /// reassigns it.
        /// </summary>
        private DesignWorkspace workspace = null;
        private DesignPartSponsor partSponsor = null;
        private DesignAssemblySponsor assemblySponsor = null;
        /// <summary>
        /// Only stored and reported back by shouldRegen; nothing in this class acts on it.
        /// </summary>
        private bool regenerate = false;
        /// <summary>
        /// One-shot flag set by makeDirty and cleared by the next importObject that reads it.
        /// </summary>
        private bool markDirtyOnImport = false;
        /// <summary>
        /// The three options objects and dimStyle are always derived together from the current
        /// workspace, in setCurrentImportWorkspace or importObject.
        /// </summary>
        private UnitOptions unitOptions = null;
        private AnnotationOptions annotationOptions = null;
        private DimensionOptions dimensionOptions = null;
        private DimensionStyle dimStyle = null;
        /// <summary>
        /// Static, so the setting is shared by every instance and every conversion in the process.
        /// </summary>
        static bool mayUseDesignConfigurations = false;

        public DesignWorkspaceSponsor(STEPConverter converter, DesignPartSponsor partSponsor, DesignAssemblySponsor assemblySponsor)
            : base(converter, java.lang.Class.FromType(typeof(DesignWorkspace)), "DesignWorkspace")
        {
            this.partSponsor = partSponsor;
            this.assemblySponsor = assemblySponsor;
        }

        public AnnotationOptions getAnnotationOptions()
        {
            return annotationOptions;
        }

        public DesignWorkspace getCurrentImportWorkspace()
        {
            return workspace;
        }

        public DimensionOptions getDimensionOptions()
        {
            return dimensionOptions;
        }

        public DimensionStyle getDimensionStyle()
        {
            return dimStyle;
        }

        public DimensionStyle getDimensionStyle(int id)
        {
            // Needs a current workspace, set by setCurrentImportWorkspace or importObject, because
            // it is dereferenced directly.
            return workspace.getDimStyleByID(new java.lang.Integer(id));
        }

        public UnitOptions getUnitOptions()
        {
            return unitOptions;
        }

        public static bool getMayUseDesignConfigurations()
        {
            return mayUseDesignConfigurations;
        }

        public override int getWorkspaceCodepage()
        {
            // Falls back to 0 when there is no workspace or the "codepage" property is missing or
            // not a java.lang.Integer.
            int result = 0;
            if (workspace != null)
            {
                Object value = workspace.getProperty("codepage");
                if (value is java.lang.Integer)
                {
                    result = ((java.lang.Integer)value).intValue();
                }
            }
            return result;
        }

        public void makeDirty()
        {
            markDirtyOnImport = true;
        }

        public void setCurrentImportWorkspace(DesignWorkspace partWorkspace)
        {
            // The argument must be non-null because its options are read at once; this repeats the
            // option derivation that importObject performs.
            this.workspace = partWorkspace;
            this.unitOptions = workspace.getUnitOptions();
            this.annotationOptions = workspace.getAnnotationOptions();
            this.dimStyle = workspace.getDefaultDimStyle();
            // The dimension options take the show-equations setting from the unit options, so
            // unitOptions must be read first.
            this.dimensionOptions = new DimensionOptions(dimStyle, unitOptions.getShowEquations());
        }

        public static void setMayUseDesignConfigurations(bool targetVal)
        {
            mayUseDesignConfigurations = targetVal;
        }

        public void setNextWorkspaceVersion(RepositoryVersionReference nextVersion)
        {
            this.nextVersion = nextVersion;
        }

        public void setRegenerationStatus(bool value)
        {
            regenerate = value;
        }

        public bool shouldRegen()
        {
            return regenerate;
        }

        public override void exportObject(RoseObject entity, Object source)
        {
            DesignWorkspace dws = (DesignWorkspace)source;
            entity.putObject(getExportObject(dws.getProperties()), "properties");
            entity.putInteger(dws.getNextDimStyleId(), "nextDimStyleId");
            Sequence allDimStyles = new com.fenvovio.jgl.Array();
            java.util.Enumeration it = dws.getDimStylesEnum();
            while (it.hasMoreElements())
            {
                DimensionStyle ds = (DimensionStyle)it.nextElement();
                // The default style is skipped; importing keeps the style the new workspace
                // supplies through getDefaultDimStyle.
                if (ds.getId().intValue() != dws.getDefaultDimStyleId())
                {
                    allDimStyles.add(ds);
                }
            }
            // The "dimStyles" aggregate is written only when there is at least one non-default
            // style, so a reader must handle its absence.
            if (allDimStyles.size() > 0)
            {
                RoseAggregate dimStyles = newExportAggregate("DimensionStyle", allDimStyles);
                entity.putAggregate(dimStyles, "dimStyles");
                allDimStyles.clear();
            }
            entity.putObject(getExportObject(dws.getOwnedDesignLocal()), "design");
            RepositoryVersionReference getRestore = dws.getRestoreTarget();
            // The restore target is optional and is written as its archivable string, which
            // importObject parses back with fromString.
            if (getRestore != null)
            {
                entity.putString(getRestore.toArchivableString(), "restoreTarget");
            }
        }

        public override Object importObject(RoseObject entity)
        {
            // Clears the previous workspace first so that a throw below leaves no stale workspace
            // for getCurrentImportWorkspace.
            workspace = null;
            RoseObject topObject = entity.getObject("design");
            if (topObject == null)
            {
                throw new RoseException("design" + LString.getLocalizedString("SERVER_NOT_FOUND"), false);
            }
            String topObjectType = topObject.name;
            // A preset version is consumed once; clearing it makes the following import fall back
            // to a temporary version named after the top object type.
            RepositoryVersionReference version = ((this.nextVersion == null) ? getConverter().newTemporaryVersion(topObjectType) : this.nextVersion);
            this.nextVersion = null;
            // The comparison ignores case, so "designpart" also gives a part workspace; any other
            // type name throws.
            if (String.Compare(topObjectType, "DesignPart", true) == 0)
            {
                workspace = DesignWorkspace.newImportPartWorkspace(version);
            }
            else if (String.Compare(topObjectType, "DesignAssembly", true) == 0)
            {
                workspace = DesignWorkspace.newImportAssemblyWorkspace(version);
            }
            else
            {
                throw new RoseException("SERVER_UNKNOWN_0", topObjectType);
            }
            // Migrations run in this order on the raw profile before it is applied, so the
            // workspace only ever sees the upgraded properties.
            Profile dwsProperties = (Profile)getImportObject(entity.getObject("properties"));
            UnitOptions.adjustAngleSpinnerIncrement(dwsProperties);
            UnitOptions.adjustDistanceSpinnerIncrement(dwsProperties);
            AnnotationOptions.migrateToV7(dwsProperties);
            DetailingOptions.migrateToV7(dwsProperties);
            DimensionOptions.migrateToV7(dwsProperties);
            UnitOptions.migrateToV91(dwsProperties);
            upgradeColorPropertiesToV12(dwsProperties);
            workspace.setProperties(dwsProperties);
            // These are derived only after setProperties, because they read the options stored in
            // the properties just applied.
            this.unitOptions = workspace.getUnitOptions();
            this.annotationOptions = workspace.getAnnotationOptions();
            this.dimStyle = workspace.getDefaultDimStyle();
            this.dimensionOptions = new DimensionOptions(dimStyle, unitOptions.getShowEquations());
            
            RoseAggregate dimStylesAgg = entity.getAggregate("dimStyles");
            if (dimStylesAgg != null)
            {
                OrderedMap allDimStyles = new OrderedMap();
                int dimStylesCnt = dimStylesAgg.getCount();
                for (int i = 0; i < dimStylesCnt; i++)
                {
                    RoseObject ro = dimStylesAgg.getObject(i);
                    DimensionStyle ds = (DimensionStyle)getImportObject(ro);
                    // Styles are keyed by their own id; the default style was not exported, so
                    // only the extra styles arrive here.
                    allDimStyles.add(ds.getId(), ds);
                }
                workspace.addDimensionStyles(allDimStyles, false);
            }
            int nextId = entity.getInteger("nextDimStyleId");
            // A value of zero or less leaves the workspace's own next-id counter in place.
            if (nextId > 0)
            {
                workspace.setNextDimStyleId(nextId);
            }
            // The design is imported after the workspace and its options are ready, because nested
            // sponsors such as DimensionPrimitiveXYZSponsor fetch getCurrentImportWorkspace during
            // this call.
            Design design = (Design)getImportObject(topObject);
            String strVer = (String)workspace.getProperty("stepFileVersion");
            // With no stored version the topology context is told it reads version 0.0.0.0.
            if (strVer == null)
            {
                workspace.getTopologyContext().setReadFileVersion("PRODUCTVERSION 0.0.0.0");
            }
            else if (String.Compare(strVer, "PRODUCTVERSION 0,0,5,85", true) == 0)
            {
                //this is a temporary version of V5 and was written by obnofen.exe
                //ver <= 0.0.5.24 and wrote 0,0,5,85 to the dws profile had attributes measured in milli meters
                workspace.getTopologyContext().setReadFileVersion("PRODUCTVERSION 0.0.0.0");
            }
            else
            {
                workspace.getTopologyContext().setReadFileVersion(strVer);
            }

            // Applied once and reset, so a single makeDirty call affects only the next import.
            if (markDirtyOnImport)
            {
                workspace.setDirtyWhenLoading();
                markDirtyOnImport = false;
            }
            // Receives the raw stored version, not the normalized one passed to the topology
            // context, so a null version skips legacy styles.
            createLegacyDimStyles(strVer, design, workspace);
            //recover restore target
            String restoreTarget = entity.getString("restoreTarget");
            // An empty string is treated the same as a missing restore target.
            if (restoreTarget != null && restoreTarget.Length > 0)
            {
                RepositoryVersionReference rvr = RepositoryVersionReference.fromString(restoreTarget);
                rvr.UpdateFileRepository();
                workspace.getCurrentVersion().setOriginalReference(rvr);
            }
            return workspace;
        }

        private void upgradeColorPropertiesToV12(Profile inputProfile)
        {
            // A missing "stepFileVersion" leaves the colour properties untouched.
            String stepversion = (String)inputProfile.getValue("stepFileVersion");
            ProductVersion productVersion = null;
            if (stepversion != null)
            {
                productVersion = new ProductVersion(stepversion);
            }
            if (productVersion != null)
            {
                // For any file of major version 12 or lower, the stored face colour, edge colour
                // and reflectivity are replaced by the workspace defaults, whatever values they
                // held.
                if (productVersion.getMajorVersion() <= 12)
                {
                    inputProfile.setValue("Face Color", IEngineeringWorkspace.DEFAULT_FACE_COLOR);
                    inputProfile.setValue("Edge Color", IEngineeringWorkspace.DEFAULT_EDGE_COLOR);
                    inputProfile.setValue("Face Reflectivity", IEngineeringWorkspace.DEFAULT_FACE_REFLECTIVITY);
                }
                
            }
            
        }
        private void createLegacyDimStyles(String stepVersion, Design design, DesignWorkspace workspace)
        {
            //Create legacy dim styles.
            ProductVersion legacyVersion = null;
            if (stepVersion != null)
            {
                legacyVersion = new ProductVersion(stepVersion);
            }
            if (legacyVersion == null)
            {
                return;
            }
            // Legacy styles are built only for older files: major 8 qualifies, major 9 qualifies
            // when the minor number is 99 or lower, and major 9 minor 100 or any major above 9
            // returns early.
            if (legacyVersion.getMajorVersion() > 9)
            {
                return;
            }
            else if (legacyVersion.getMajorVersion() == 9 && legacyVersion.getMinorVersion() >= 100)
            {
                return;
            }
            
            // The dimensions collated from the design are passed, together with the workspace, to
            // the inherited overload that creates the styles.
            HashMap names = design.collateDimensions();
            this.createLegacyDimStyles(workspace, names, false, 68719476736L);
            
        }
    }
}
