/*
 * Imports and exports the DrawingWorkspace root entity and holds the state that the rest of a
 * drawing import reads. importObject imports the profile and runs the option migrations on it in a
 * fixed order. It then creates the workspace in a static field, caches the unit, annotation,
 * dimension and detailing options on the instance, and adds the stored dimension styles. Only
 * after that does it import the owned drawing, so sponsors reached during that import can look up
 * the workspace, its options and its styles by id. The static workspace and profile stay set until
 * resetImportedWorkspace, which DrawingWorkspaceConverter.importRepositoryDrawing calls after each
 * import.
 */
namespace com.renvonix.drawing.rose {
    using java.lang;
    using com.ms.vjsharp.cor;
    using com.fenvovio.jgl;
    using com.renvonix.rose;
    using com.renvonix.drawing.server;
    
    
    public sealed class DrawingWorkspaceSponsor : com.renvonix.design.rose.EngineeringWorkspaceSponsor {
        
        /// <summary>
        /// Static, so it is shared by all instances and exposed through getImportedWorkspace.
        /// importObject sets it and resetImportedWorkspace clears it.
        /// </summary>
        private static DrawingWorkspace workspace;
        
        /// <summary>
        /// The imported, migrated profile; static for the same reason as workspace.
        /// </summary>
        private static com.renvonix.utils.Profile profile;
        
        /// <summary>
        /// Version for the next import only. importObject clears it after reading it.
        /// </summary>
        private com.renvonix.repository.RepositoryVersionReference nextVersion;
        
        /// <summary>
        /// This and the following option fields are cached from the workspace during importObject
        /// and are null before it runs.
        /// </summary>
        private com.renvonix.engineering.UnitOptions unitOptions;
        
        private com.renvonix.engineering.AnnotationOptions annotationOptions;
        
        private com.renvonix.engineering.DimensionOptions dimensionOptions;
        
        private com.renvonix.engineering.DimensionStyle dimStyle;
        
        private com.renvonix.engineering.DetailingOptions detailingOptions;
        
        [JavaFlags(0)]
        public DrawingWorkspaceSponsor(STEPConverter converter) : 
                base(converter, Class.FromType(typeof(DrawingWorkspace)), "DrawingWorkspace") {
        }
        
        public com.renvonix.engineering.AnnotationOptions getAnnotationOptions() {
            return this.annotationOptions;
        }
        
        public com.renvonix.engineering.DetailingOptions getDetailingOptions() {
            return this.detailingOptions;
        }
        
        public com.renvonix.engineering.DimensionOptions getDimensionOptions() {
            return this.dimensionOptions;
        }
        
        public com.renvonix.engineering.DimensionStyle getDimensionStyle() {
            return this.dimStyle;
        }
        
        public com.renvonix.engineering.DimensionStyle getDimensionStyle(int id) {
            // Looks the style up in the static workspace. It throws NullReferenceException when no
            // workspace has been imported or after a reset.
            return DrawingWorkspaceSponsor.workspace.getDimStyleByID(new java.lang.Integer(id));
        }
        
        public com.renvonix.engineering.UnitOptions getUnitOptions() {
            return this.unitOptions;
        }
        
        public override int getWorkspaceCodepage() {
            // Gives 0 when there is no imported workspace or when its "codepage" property is not a
            // java.lang.Integer.
            int codepage = 0;
            if ((DrawingWorkspaceSponsor.workspace != null)) {
                object codepageProperty = DrawingWorkspaceSponsor.workspace.getProperty("codepage");
                if ((codepageProperty is java.lang.Integer)) {
                    codepage = ((java.lang.Integer)(codepageProperty)).intValue();
                }
            }
            return codepage;
        }
        
        [JavaFlags(4)]
        public override void exportObject(RoseObject entity, object source) {
            DrawingWorkspace workspace = ((DrawingWorkspace)(source));
            entity.putObject(this.getExportObject(workspace.getProperties()), "properties");
            entity.putInteger(workspace.getNextDimStyleId(), "nextDimStyleId");
            Sequence dimStyles = new Array();
            java.util.Enumeration dimStylesEnum = workspace.getDimStylesEnum();
            while (dimStylesEnum.hasMoreElements()) {
                com.renvonix.engineering.DimensionStyle dimStyle = ((com.renvonix.engineering.DimensionStyle)(dimStylesEnum.nextElement()));
                if ((dimStyle.getId().intValue() != workspace.getDefaultDimStyleId())) {
                    dimStyles.add(dimStyle);
                }
            }
            // When only the default style exists, the dimStyles attribute is omitted; importObject
            // checks for null at 581.
            if ((dimStyles.size() > 0)) {
                RoseAggregate dimStyleAggr = this.newExportAggregate("DimensionStyle", dimStyles);
                entity.putAggregate(dimStyleAggr, "dimStyles");
                dimStyles.clear();
            }
            entity.putObject(this.getExportObject(workspace.getOwnedDrawing()), "drawing");
            com.renvonix.repository.RepositoryVersionReference restoreTarget = workspace.getRestoreTarget();
            if ((restoreTarget != null)) {
                // The restore target is stored as an archivable string and parsed back with
                // fromString at 600.
                entity.putString(restoreTarget.toArchivableString(), "restoreTarget");
            }
        }
        
        [JavaFlags(4)]
        public override object importObject(RoseObject entity) {
            DrawingWorkspaceSponsor self = this;
            com.renvonix.repository.RepositoryVersionReference newVersion;
            if ((self.nextVersion == null)) {
                // Without a pending version, the workspace gets a temporary version named after
                // the entity.
                newVersion = self.getConverter().newTemporaryVersion(entity.name);
            }
            else {
                newVersion = self.nextVersion;
            }
            com.renvonix.utils.Profile profileRoseObject = ((com.renvonix.utils.Profile)(self.getImportObject(entity.getObject("properties"))));
            DrawingWorkspaceSponsor.profile = profileRoseObject;
            // These steps change the profile in place, in this order, before it is given to the
            // workspace. For example, the V7 migrations run before the V91 and V12 ones.
            com.renvonix.engineering.UnitOptions.adjustAngleSpinnerIncrement(DrawingWorkspaceSponsor.profile);
            com.renvonix.engineering.AnnotationOptions.migrateToV7(DrawingWorkspaceSponsor.profile);
            com.renvonix.engineering.DetailingOptions.migrateToV7(DrawingWorkspaceSponsor.profile);
            com.renvonix.engineering.DimensionOptions.migrateToV7(DrawingWorkspaceSponsor.profile);
            com.renvonix.engineering.UnitOptions.migrateToV91(DrawingWorkspaceSponsor.profile);
            DrawingDisplayOptions.migrateToV91(DrawingWorkspaceSponsor.profile);
            DrawingDisplayOptions.migrateToV12(DrawingWorkspaceSponsor.profile);
            ThreadRepresentationOptions.migrateToV11(DrawingWorkspaceSponsor.profile);
            com.renvonix.engineering.DrawingTableOptions.migrateToV12(DrawingWorkspaceSponsor.profile);
            // Cleared here so that a later import without setNextWorkspaceVersion gets a temporary
            // version.
            self.nextVersion = null;
            DrawingWorkspaceSponsor.workspace = DrawingWorkspace.newImportDrawingWorkspace(newVersion);
            // Default Units is forced to millimetres before setProperties, whatever the stored
            // profile held.
            DrawingWorkspaceSponsor.profile.setValue("Default Units", engineering.DelimiterSet.MILLIMETERS_STRING);
            DrawingWorkspaceSponsor.workspace.setProperties(DrawingWorkspaceSponsor.profile);
            this.unitOptions = DrawingWorkspaceSponsor.workspace.getUnitOptions();
            this.annotationOptions = DrawingWorkspaceSponsor.workspace.getAnnotationOptions();
            this.dimStyle = DrawingWorkspaceSponsor.workspace.getDefaultDimStyle();
            // Built from the default style and the unit options' show-equations setting.
            this.dimensionOptions = new com.renvonix.engineering.DimensionOptions(this.dimStyle, this.unitOptions.getShowEquations());
            this.detailingOptions = DrawingWorkspaceSponsor.workspace.getDetailingOptions();
            RoseAggregate dimStyleAggr = entity.getAggregate("dimStyles");
            if ((dimStyleAggr != null)) {
                // Styles are keyed by their id before being added to the workspace in a single
                // call.
                com.fenvovio.jgl.OrderedMap dimStyles = new com.fenvovio.jgl.OrderedMap();
                int count = dimStyleAggr.getCount();
                for (int i = 0; (i < count); i = (i + 1)) {
                    RoseObject curr_styleEntity = dimStyleAggr.getObject(i);
                    com.renvonix.engineering.DimensionStyle curr_style = ((com.renvonix.engineering.DimensionStyle)(self.getImportObject(curr_styleEntity)));
                    dimStyles.add(curr_style.getId(), curr_style);
                }
                DrawingWorkspaceSponsor.workspace.addDimensionStyles(dimStyles, false);
            }
            int nextDimStyleId = entity.getInteger("nextDimStyleId");
            // Only a positive stored value replaces the workspace's next style id. A value of 0 or
            // below leaves the workspace's own counter in place.
            if ((nextDimStyleId > 0)) {
                DrawingWorkspaceSponsor.workspace.setNextDimStyleId(nextDimStyleId);
            }
            // The drawing is imported last, after the workspace, its options and its styles exist.
            // Sponsors such as DrawingViewSponsor.getDetailingOptions read that state during this
            // call.
            Drawing drawing = ((Drawing)(self.getImportObject(entity.getObject("drawing"))));
            self.createLegacyDimStyles(DrawingWorkspaceSponsor.profile, drawing, DrawingWorkspaceSponsor.workspace);
            string sRestoreTarget = entity.getString("restoreTarget");
            // A missing or empty restoreTarget leaves the current version's original reference
            // unchanged.
            if (((sRestoreTarget != null) 
                        && (com.ms.vjsharp.lang.StringImpl.length(sRestoreTarget) > 0))) {
                com.renvonix.repository.RepositoryVersionReference restoreTarget = com.renvonix.repository.RepositoryVersionReference.fromString(sRestoreTarget);
                restoreTarget.UpdateFileRepository();
                DrawingWorkspaceSponsor.workspace.getCurrentVersion().setOriginalReference(restoreTarget);
            }
            // Returns the static workspace field set at 572.
            return workspace;
        }
        
        /// <summary>
        /// Legacy styles are created only when the profile has a stepFileVersion and its major
        /// version is below 9, or exactly 9 with a minor version of 99 or less. For example, 8.5
        /// and 9.40 qualify, while 10.0 does not.
        /// </summary>
        private void createLegacyDimStyles(com.renvonix.utils.Profile profile, Drawing drawing, DrawingWorkspace workspace) {
            string stepFileVersion = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(profile.getValue("stepFileVersion"));
            com.renvonix.utils.ProductVersion version = null;
            if ((stepFileVersion != null)) {
                version = new com.renvonix.utils.ProductVersion(stepFileVersion);
            }
            if ((version == null)) {
                return;
            }
            if (((version.getMajorVersion() <= 9) 
                        && ((version.getMajorVersion() != 9) 
                        || (version.getMinorVersion() <= 99)))) {
                com.fenvovio.jgl.HashMap legacyDimMap = drawing.collateDimensions();
                this.createLegacyDimStyles(workspace, legacyDimMap, true, 0L);
            }
        }
        
        public static DrawingWorkspace getImportedWorkspace() {
            return DrawingWorkspaceSponsor.workspace;
        }
        
        public static com.renvonix.utils.Profile getProperties() {
            // Returns a shallow MemberwiseClone of the stored profile, so objects it references
            // are shared. It throws NullReferenceException when no profile is set.
            return ((com.renvonix.utils.Profile)(DrawingWorkspaceSponsor.profile.MemberwiseClone()));
        }
        
        /// <summary>
        /// Clears both static fields so that the next import does not see this workspace or
        /// profile.
        /// </summary>
        public static void resetImportedWorkspace() {
            DrawingWorkspaceSponsor.workspace = null;
            DrawingWorkspaceSponsor.profile = null;
        }
        
        public void setNextWorkspaceVersion(com.renvonix.repository.RepositoryVersionReference nextVersion) {
            this.nextVersion = nextVersion;
        }
    }
}
