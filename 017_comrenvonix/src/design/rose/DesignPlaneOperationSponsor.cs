/*
 * Converts a plane operation to and from a STEP entity named DesignPlaneOperation. Export lets the
 * base operation sponsor write its attributes and then adds a reference to the operation's plane.
 * Import rebuilds the operation around the plane imported from that reference.
 */
using com.renvonix.rose;

namespace com.renvonix.design.rose
{
    public sealed class DesignPlaneOperationSponsor : DesignOperationSponsor
    {
        public DesignPlaneOperationSponsor(STEPConverter converter)
            : base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.ops.DesignPlaneOperation)), "DesignPlaneOperation")
        {
        }

        public override void exportObject(RoseObject entity, object source)
        {
            base.exportObject(entity, source);
            
            com.renvonix.design.ops.DesignPlaneOperation op = (com.renvonix.design.ops.DesignPlaneOperation)source;
            
            entity.putObject(getExportObject(op.getPlane()), "plane");
        }
        
        public override com.renvonix.design.ops.DesignOperation newImportDesignOperation(RoseObject entity)
        {
            // The plane attribute is resolved back to a DesignPlane through getImportObject. The
            // cast throws if that entity was imported as some other type.
            com.renvonix.design.server.DesignPlane plane = (com.renvonix.design.server.DesignPlane)getImportObject(entity.getObject("plane"));
            return new com.renvonix.design.ops.DesignPlaneOperation(plane);
        }    
    }
}
