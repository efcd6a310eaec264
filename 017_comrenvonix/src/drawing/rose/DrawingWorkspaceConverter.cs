/*
 * Sets up the STEP converter for drawing workspaces. The constructor registers one sponsor per
 * drawing entity type, and the converter reports its schema name and root entity name.
 * importRepositoryDrawing runs a whole import: it hands the repository version to the
 * DrawingWorkspaceSponsor, calls importRootObject, and then clears the sponsor's pending version
 * and static workspace state whether or not the import succeeds. setExportMode is forwarded to the
 * PrincipalViewSponsor. A private helper builds a BOM table workspace from exported BOM entities.
 */
namespace com.renvonix.drawing.rose {
    using java.lang;
    using com.ms.vjsharp.cor;
    using com.renvonix.rose;
    using com.renvonix.drawing.server;
    
    
    public class DrawingWorkspaceConverter : com.renvonix.design.rose.CommonWorkspaceConverter {
        
        /// <summary>
        /// Root entity name returned by getRootObject(true) when it is not null. The constructor
        /// starts it as null.
        /// </summary>
        private string stepImportRootObjectOverride;
        
        public DrawingWorkspaceConverter(com.renvonix.engineering.server.EngineeringSession session) : 
                base(session) {
            this.stepImportRootObjectOverride = null;
            // Each sponsor is built with this converter. Lookups such as
            // getCurrentConversionSponsor("DrawingWorkspace") at 406 and ("PrincipalView") at 434
            // find the sponsors registered here.
            this.registerConversionSponsor(new AssemblyExplodedViewAdapterSponsor(this));
            this.registerConversionSponsor(new AssemblyInstancePropertyAdapterSponsor(this));
            this.registerConversionSponsor(new AtProjectedEdgeParameterPointHolderXYZSponsor(this));
            this.registerConversionSponsor(new AuxiliaryViewSponsor(this));
            this.registerConversionSponsor(new BOMViewSponsor(this));
            this.registerConversionSponsor(new BrokenViewAnnotationSponsor(this));
            this.registerConversionSponsor(new CalloutAnnotationSponsor(this));
            this.registerConversionSponsor(new DetailViewSponsor(this));
            this.registerConversionSponsor(new DetailViewAnnotationSponsor(this));
            this.registerConversionSponsor(new PartialViewAnnotationSponsor(this));
            this.registerConversionSponsor(new DrawingDimensionAdapterSponsor(this));
            this.registerConversionSponsor(new DrawingSheetSponsor(this));
            this.registerConversionSponsor(new DrawingSponsor(this));
            this.registerConversionSponsor(new DrawingWorkspaceSponsor(this));
            this.registerConversionSponsor(new ExternalThreadCalloutSponsor(this));
            this.registerConversionSponsor(new GeneralTableSponsor(this));
            this.registerConversionSponsor(new HatchSponsor(this));
            this.registerConversionSponsor(new HatchPatternSponsor(this));
            this.registerConversionSponsor(new HatchSegmentSponsor(this));
            this.registerConversionSponsor(new ImageViewSponsor(this));
            this.registerConversionSponsor(new PartInstancePropertyAdapterSponsor(this));
            this.registerConversionSponsor(new PrincipalViewSponsor(this));
            this.registerConversionSponsor(new SectionAnnotationSponsor(this));
            this.registerConversionSponsor(new SectionViewSponsor(this));
            this.registerConversionSponsor(new ProjectedEdgeSponsor(this));
            this.registerConversionSponsor(new ProjectedSegmentSponsor(this));
            this.registerConversionSponsor(new ProjectedSegmentPropertyAdapterSponsor(this));
            this.registerConversionSponsor(new ProjectedTrailSegmentSponsor(this));
            this.registerConversionSponsor(new ProjectedVertexSponsor(this));
            this.registerConversionSponsor(new TableCellContentSponsor(this));
            this.registerConversionSponsor(new TableColumnLabelCellSponsor(this));
            this.registerConversionSponsor(new TableDataCellSponsor(this));
            this.registerConversionSponsor(new TableHeadCellSponsor(this));
            this.registerConversionSponsor(new TableRowLabelCellSponsor(this));
        }
        
        public override string getSchema() {
            return "Renvonix_schema";
        }
        
        public override string getRootObject() {
            return this.getRootObject(false);
        }
        
        /// <summary>
        /// Worked cases: with the flag true and an override "X", the result is "X". With the flag
        /// false, or with a null override, the result is "DrawingWorkspace".
        /// </summary>
        public override string getRootObject(bool checkSTEPImportOverride) {
            string rootObject;
            if (((checkSTEPImportOverride 
                        && (this.stepImportRootObjectOverride != null)) 
                        == false)) {
                rootObject = "DrawingWorkspace";
            }
            else {
                rootObject = this.stepImportRootObjectOverride;
            }
            return rootObject;
        }
        
        /// <summary>
        /// Returns null when the imported root object is not a DrawingWorkspace.
        /// </summary>
        public virtual com.renvonix.drawing.server.DrawingWorkspace importRepositoryDrawing(string fileName, com.renvonix.utils.Profile profile, com.renvonix.repository.RepositoryVersionReference version) {
            object profilingToken = null;
            try {
                // The profiling push is paired with the pop in the outer finally block, so it is
                // popped even when the import throws.
                profilingToken = com.renvonix.utils.Profiling.pushMethod(" DrawingWorkspaceConverter.importRepositoryDrawing");
                DrawingWorkspaceSponsor val = ((DrawingWorkspaceSponsor)(this.getCurrentConversionSponsor("DrawingWorkspace")));
                // Must be set before importRootObject. DrawingWorkspaceSponsor.importObject uses
                // this version for the new workspace, and it falls back to a temporary version
                // when none is set.
                val.setNextWorkspaceVersion(version);
                object ans;
                try {
                    ans = this.importRootObject(fileName, profile);
                }
                finally {
                    // The static import state and the pending version are cleared after the import,
                    // also when it throws, so the next import does not see this workspace or profile.
                    val.setNextWorkspaceVersion(null);
                    DrawingWorkspaceSponsor.resetImportedWorkspace();
                }
                DrawingWorkspace drawingWorkspace;
                if ((ans is com.renvonix.drawing.server.DrawingWorkspace)) {
                    drawingWorkspace = ((DrawingWorkspace)(ans));
                }
                else {
                    drawingWorkspace = null;
                }
                return drawingWorkspace;
            }
            finally {
                com.renvonix.utils.Profiling.popMethod(profilingToken);
            }
        }
        
        [JavaFlags(4)]
        public override void setExportMode() {
            // Only the PrincipalView sponsor is switched into export mode here.
            PrincipalViewSponsor sponsor = ((PrincipalViewSponsor)(this.getCurrentConversionSponsor("PrincipalView")));
            sponsor.setExportMode();
        }
        
        /// <summary>
        /// Builds a BOMTableWorkspace from originalVersion and gives it a temporary current version
        /// with the same name. It registers the workspace and hands it to the BOMTableWorkspace
        /// sponsor, then imports the BOM table entity.
        /// </summary>
        private void newExportedBOMTableWorkspace(RoseObject bomTable, RoseObject profileEntity, com.renvonix.repository.RepositoryVersionReference originalVersion, bool value) {
            com.renvonix.BOM.server.BOMTableWorkspace bomWorkspace = com.renvonix.BOM.server.BOMTableWorkspace.newBOMWorkspace(originalVersion);
            bomWorkspace.setCurrentVersion(this.newTemporaryVersion(originalVersion.getName()));
            this.registerWorkspace(bomWorkspace);
            com.renvonix.BOM.rose.BOMTableWorkspaceSponsor bomWorkspaceSponsor = ((com.renvonix.BOM.rose.BOMTableWorkspaceSponsor)(this.getCurrentConversionSponsor("BOMTableWorkspace")));
            // The sponsor's bomWorkspace field is set before bomTable is imported. The value
            // returned by that import is discarded.
            bomWorkspaceSponsor.bomWorkspace = bomWorkspace;
            this.getImportObject(bomTable);
            // When a profile entity exists, the imported profile replaces the properties.
            // Otherwise "name" defaults to "UNNAMED" when absent, and secureObjectType is set to
            // 64.
            if ((profileEntity != null)) {
                bomWorkspace.setProperties(((com.renvonix.utils.Profile)(this.getImportObject(profileEntity))));
            }
            else {
                string name = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(bomWorkspace.getProperty("name"));
                bomWorkspace.setProperty("name", (name == null)
                                ? "UNNAMED"
                                : name);
                bomWorkspace.setProperty("secureObjectType", new java.lang.Integer(64));
            }
        }
    }
}
