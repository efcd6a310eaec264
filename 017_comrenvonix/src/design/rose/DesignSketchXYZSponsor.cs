/*
 * Converts sketchXYZ design objects to and from STEP. It stores the name, a reference to the
 * wrapped SketchXYZ and the integer sketch ID. Import resolves the referenced SketchXYZ first,
 * then builds the wrapper inside the workspace currently being imported, and sets the name
 * afterwards.
 */
using com.renvonix.rose;

namespace com.renvonix.design.rose
{
    public class DesignSketchXYZSponsor : ConversionSponsor
    {
        public DesignSketchXYZSponsor(STEPConverter converter)
            : base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.sketchXYZ.DesignSketchXYZ)), "DesignSketchXYZ")
        {
        }

        public override void exportObject(RoseObject entity, object source)
        {
            com.renvonix.design.server.sketchXYZ.DesignSketchXYZ sketch = (com.renvonix.design.server.sketchXYZ.DesignSketchXYZ)source;

            entity.putString(sketch.getName(), "name");
            entity.putObject(getExportObject(sketch.getSketchXYZ()), "sketchXYZ");
            entity.putInteger(sketch.getSketchID(), "sketchID");
        }
        
        public override object importObject(RoseObject entity)
        {
            com.renvonix.design.server.sketchXYZ.SketchXYZ sketchXYZ =
                (com.renvonix.design.server.sketchXYZ.SketchXYZ)getImportObject(entity.getObject("sketchXYZ"));
            // The sketch ID is carried over unchanged, so an imported sketch keeps the identifier
            // it had when exported.
            int sketchID = entity.getInteger("sketchID");
            
            DesignWorkspaceSponsor sponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
            // This relies on the workspace sponsor having a current import workspace while this
            // entity is read.
            com.renvonix.design.server.sketchXYZ.DesignSketchXYZ sketchXYZm = new com.renvonix.design.server.sketchXYZ.DesignSketchXYZ(sponsor.getCurrentImportWorkspace(), sketchXYZ, sketchID);
            // The name is set after construction because the constructor takes no name.
            sketchXYZm.setName(entity.getString("name"));

            return sketchXYZm;    
        }
    }
}
