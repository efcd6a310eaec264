/*
 * Writes a sweep-to-geometry termination condition as an offset value and two nested objects. On
 * import it rebuilds the condition inside the workspace that the DesignWorkspace sponsor is
 * currently importing. Import reads back the same three keys that export writes and resolves the
 * nested objects through getImportObject. It picks a constructor according to whether a surface
 * holder was stored.
 */
using com.renvonix.rose;
using SweepToGeometryCondition = com.renvonix.design.server.SweepToGeometryCondition;

namespace com.renvonix.design.rose
{
    /** SweepToGeometryConditionSponsor.cs <br>
    Serialization sponsor for class com.renvonix.design.server.SweepToGeometryCondition & subclasses
    */
    public class SweepToGeometryConditionSponsor : SweepTerminationConditionSponsor
    {
        /// <summary>
        /// Binds this sponsor to the SweepToGeometryCondition type and to the entity name used for
        /// it.
        /// </summary>
        public SweepToGeometryConditionSponsor(STEPConverter converter)
            : base(converter,java.lang.Class.FromType(typeof(SweepToGeometryCondition)),"SweepToGeometryCondition")
        {
        } //SweepToGeometryConditionSponsor constructor

        /** Export Obect Data
        @param entity
        @param source
        */
        public override void exportObject(RoseObject entity, object source)
        {
            SweepToGeometryCondition sourceCast=(SweepToGeometryCondition)source; //Cast
            //deep
            entity.putDouble(sourceCast.getGeometryOffset(),"geometryOffset");
            // Nested objects go through getExportObject so they are written as entities of their
            // own; importObject reverses this with getImportObject.
            entity.putObject(getExportObject(sourceCast.getGeometryTargetProxy()),"geometryTargetProxy");
            // On import, a null result for this key selects the constructor that takes no surface
            // holder.
            entity.putObject(getExportObject(sourceCast.getSurfaceHolder()),"surfaceHolder");
        }//end of exportObject()

        /** Import Object Data
        @param entity
        @return ConversionSponsor
        */
        public override object importObject(RoseObject entity)
        {
            double go=entity.getDouble("geometryOffset");
            com.renvonix.design.ops.OperationTargetProxy geometryTargetProxy=(com.renvonix.design.ops.OperationTargetProxy)getImportObject(entity.getObject(
                "geometryTargetProxy"));
            com.renvonix.design.server.SurfaceHolder surfaceHolder=(com.renvonix.design.server.SurfaceHolder)getImportObject(entity.getObject(
                "surfaceHolder"));
            // Casting through object turns the base-typed result of getConversionSponsor into a
            // runtime cast to DesignWorkspaceSponsor, which supplies the workspace currently being
            // imported.
            DesignWorkspaceSponsor workspaceSponsor=(DesignWorkspaceSponsor)(object)(getConversionSponsor("DesignWorkspace"));
            // With no stored surface holder, the four-argument constructor is used; otherwise the
            // holder is passed as a fifth argument.
            return surfaceHolder==null? new SweepToGeometryCondition(workspaceSponsor.getCurrentImportWorkspace(), geometryTargetProxy, go
                ) : new SweepToGeometryCondition(workspaceSponsor
                .getCurrentImportWorkspace(), geometryTargetProxy, go, surfaceHolder);
        }//end of importObject()

    }//end of class definition
}
