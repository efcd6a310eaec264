/*
 * Converts a point operation to and from a STEP entity named DesignPointOperation. Export lets the
 * base operation sponsor write its attributes and then adds a reference to the operation's point.
 * Import rebuilds the operation around the point imported from that reference.
 */
using com.renvonix.rose;

namespace com.renvonix.design.rose
{
    public sealed class DesignPointOperationSponsor : DesignOperationSponsor
    {
        public DesignPointOperationSponsor(STEPConverter converter)
            : base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.ops.DesignPointOperation)), "DesignPointOperation")
        {
        }

        public override void exportObject(RoseObject entity, object source)
        {
            base.exportObject(entity, source);
            
            com.renvonix.design.ops.DesignPointOperation op = (com.renvonix.design.ops.DesignPointOperation)source;
            
            entity.putObject(getExportObject(op.getPoint()), "point");
        }
        
        public override com.renvonix.design.ops.DesignOperation newImportDesignOperation(RoseObject entity)
        {
            // The point attribute is resolved back to a DesignPoint through getImportObject. The
            // cast throws if that entity was imported as some other type.
            com.renvonix.design.server.DesignPoint point = (com.renvonix.design.server.DesignPoint)getImportObject(entity.getObject("point"));
            return new com.renvonix.design.ops.DesignPointOperation(point);
        }    
    }
}
