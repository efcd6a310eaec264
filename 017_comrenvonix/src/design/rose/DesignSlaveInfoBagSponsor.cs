/*
 * Converts a slave info bag that holds an optional axis, plane and extent. Export writes only the
 * parts that are not null. Import reads all three references and passes whatever getImportObject
 * returns to the bag constructor, in axis, plane, extent order.
 */
using com.renvonix.rose;

namespace com.renvonix.design.rose
{
    public class DesignSlaveInfoBagSponsor : ConversionSponsor
    {
        public DesignSlaveInfoBagSponsor(STEPConverter converter)
            : base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.DesignConfiguration.DesignSlaveInfoBag)), "DesignSlaveInfoBag")
        {
        }

        public override void exportObject(RoseObject entity, object source)
        {
            com.renvonix.design.server.DesignConfiguration.DesignSlaveInfoBag bag = (com.renvonix.design.server.DesignConfiguration.DesignSlaveInfoBag)source;
            // Each null part is left out of the entity entirely instead of being written as an
            // empty reference.
            if(bag.axis != null)
                entity.putObject(getExportObject(bag.axis), "axis");
            if(bag.plane != null)
                entity.putObject(getExportObject(bag.plane), "plane");
            if(bag.extent != null)
                entity.putObject(getExportObject(bag.extent), "extent");
        }
        
        public override object importObject(RoseObject entity)
        {
          com.renvonix.geometry.AxisXYZ axis = null;
          // The axis is read even when export skipped it, so the result for an unset attribute
          // depends on getImportObject.
          axis = (com.renvonix.geometry.AxisXYZ)getImportObject(entity.getObject("axis"));
       
          com.renvonix.geometry.PlaneXYZ plane = null;
          plane = (com.renvonix.geometry.PlaneXYZ)getImportObject(entity.getObject("plane"));
       
          com.renvonix.geometry.ExtentXYZ extent = null;
          extent = (com.renvonix.geometry.ExtentXYZ)getImportObject(entity.getObject("extent"));

          // The constructor argument order is axis, plane, extent, matching the order of the reads
          // above.
          com.renvonix.design.server.DesignConfiguration.DesignSlaveInfoBag bag = new
           com.renvonix.design.server.DesignConfiguration.DesignSlaveInfoBag(axis,
               plane, extent);

          return bag;
        }    
    }
}
