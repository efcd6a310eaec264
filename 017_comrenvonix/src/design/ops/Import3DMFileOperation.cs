/*
 * Imports a 3DM file into a topology container as a single solid body, then applies the import
 * options and the workspace units. implementImport reads the file, merges what it produced, and
 * passes the conversion log to the workspace when one was requested. It then runs healing,
 * stitching, checks and optional import advice on the body, and leaves the container holding only
 * that body.
 */
namespace com.renvonix.design.ops {
    using com.renvonix.design;
    using com.renvonix.design.server;
    using com.renvonix.engineering;
    using com.renvonix.topology;
    using com.renvonix.topology.server;
    using com.renvonix.utils;

    public class Import3DMFileOperation : com.renvonix.design.ops.ImportFileOperation, IImport3DMFileOperation {
        public Import3DMFileOperation(IDesignWorkspace  workspace, sbyte[]  input, bool  textMode, bool  withHistory, ImportFileOperationOptions  importFileOptions)
            : base(workspace, input, textMode, withHistory, importFileOptions) {
        }
        
        public override void implementImport(TopologyContainer  container, string  filename) {
            bool  COMPLETE = true;
            java.lang.StringBuffer  logBuffer = new java.lang.StringBuffer();
            // The returned value is the file's unit code. It is mapped to a unit option only after
            // the body has been processed.
            int  unitsCode = container.restoreFrom3DMFile(filename, getCreateConversionLog(), getOverrideUnitsOnImport(), logBuffer, null);

            SolidBody  LastSolidBodyInserted = null;
            // When anything was read, combine merges it, and the first element is taken as the
            // resulting solid body. An empty container leaves the body null, and the option step
            // is skipped.
            if (container.countContents() != 0) {
                container.combine(true);
                LastSolidBodyInserted = (SolidBody)container.get(0);
            }

            // The log buffer filled during the read is handed to the workspace only when a
            // conversion log was requested. This requires the state to be the concrete
            // DesignState.
            if (getCreateConversionLog() == COMPLETE) {
                IDesignState  state = getState();
                com.renvonix.design.server.DesignState  stateReal = (com.renvonix.design.server.DesignState)state;
                com.renvonix.design.server.DesignWorkspace  realWorkspace
                   = stateReal.getWorkspace();
                realWorkspace.setConversionLogBuffer(logBuffer);
            }
            if (LastSolidBodyInserted != null) {
                // The check-body report also runs whenever the import advisor is shown, and the
                // advice is generated right after it.
                LastSolidBodyInserted.applyImportOptions(getHealOnImport(), getMakeTolerantOnImport(), getStitchOnImport(), getUnStitchOnImport(), getDiscardNonSolidFaces(), getCreateCheckBodyReport() || getShowImportAdvisor(),
                getCheckBodyLevel(), getCreateHealingReport(), getImportFileOperationReport());
                if (getShowImportAdvisor()) {
                    LastSolidBodyInserted.generateImportAdvice(getImportFileOperationOptions(), getImportFileOperationReport());
                }
            }
            // The container is emptied and refilled with just the chosen body.
            container.clearContents();
            container.add(LastSolidBodyInserted);
            unitsCode = UnitOptions.mapImportedUnitCodeToUnitOption(unitsCode);
            // An override unit code, when enabled, replaces the mapped file units before they are
            // applied to the workspace.
            if (getOverrideUnitsOnImport()) {
                unitsCode = getOverrideUnitsCode();
            }
            setWorkspaceUnits(unitsCode);
        }
        
        public override string getTempFileName() {
            // The temporary name carries the .3dm extension.
            return TemporaryFile.getTemporaryFileName(".3dm");
        }
    }
}
