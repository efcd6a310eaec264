/*
 * Converts sketches to and from STEP. The adjust-plane boolean is stored as an integer code so
 * that files without the attribute can be told apart. Import resolves the plane proxy, block
 * definition and plane, builds the sketch in the current import workspace, and then makes the
 * sketch the owner of its definition.
 */
using com.renvonix.rose;

namespace com.renvonix.design.rose
{
    public class DesignSketchSponsor : ConversionSponsor
    {
        /// <summary>
        /// Export only ever writes ADJUST_TRUE or ADJUST_FALSE. ADJUST_UNDEFINED is the value read
        /// when nothing was stored.
        /// </summary>
        private static int ADJUST_UNDEFINED = 0;
        private static int ADJUST_TRUE = 1;
        private static int ADJUST_FALSE = 2;

        public DesignSketchSponsor(STEPConverter converter)
            : base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.DesignSketch)), "DesignSketch")
        {
        }

        public override void exportObject(RoseObject entity, object source)
        {
            com.renvonix.design.server.DesignSketch sketch = (com.renvonix.design.server.DesignSketch)source;

            entity.putString(sketch.getName(), "name");
            entity.putObject(getExportObject(sketch.getPlaneProxy()), "planeProxy");
            entity.putObject(getExportObject(sketch.getDefinition()), "definition");
            entity.putObject(getExportObject(sketch.getPlane()), "plane");
            entity.putInteger(sketch.getAdjustPlane() ? ADJUST_TRUE : ADJUST_FALSE , "adjustPlane");
            entity.putInteger(sketch.getSketchID(), "sketchID");
        }
        
        public override object importObject(RoseObject entity)
        {
            com.renvonix.design.ops.OperationTargetProxy planeProxy = (com.renvonix.design.ops.OperationTargetProxy)getImportObject(entity.getObject("planeProxy"));
            com.renvonix.engineering.server.BlockDefinition definition = (com.renvonix.engineering.server.BlockDefinition)getImportObject(entity.getObject("definition"));
            com.renvonix.geometry.PlaneXYZ plane = (com.renvonix.geometry.PlaneXYZ)getImportObject(entity.getObject("plane"));
            int adj = entity.getInteger("adjustPlane");
            // Both 0 and 1 mean adjust. For example, adj 2 gives false, while adj 0 or 1 gives
            // true.
            bool adjust = adj == ADJUST_UNDEFINED || adj == ADJUST_TRUE;
            int sketchID = entity.getInteger("sketchID");
            
            DesignWorkspaceSponsor sponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
            com.renvonix.design.server.DesignSketch sketchm = new com.renvonix.design.server.DesignSketch(sponsor.getCurrentImportWorkspace(), plane, planeProxy, definition, sketchID, adjust);
            sketchm.setName(entity.getString("name"));
            // Ownership can only be assigned once the sketch object exists, so this follows
            // construction.
            definition.setOwner(sketchm);
            
            return sketchm;    
        }
        
        /// <summary>
        /// Returns true regardless of any sketch or entity state.
        /// </summary>
        public virtual bool adjustPlane() {
            return true;
        }
    }
}
