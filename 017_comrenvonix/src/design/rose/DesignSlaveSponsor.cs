/*
 * Converts DesignSlave objects. Export writes the GUID string, axis, plane and a reference to the
 * slave's cache. Import parses the GUID and obtains the slave for it from the current import
 * workspace's owned design. It then sets the axis and plane, and attaches the cache only when one
 * was imported.
 */
using com.renvonix.rose;

namespace com.renvonix.design.rose
{
    public sealed class DesignSlaveSponsor : ConversionSponsor
    {
        public DesignSlaveSponsor(STEPConverter converter)
            : base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.DesignSlave)), "DesignSlave")
        {
        }

        public override void exportObject(RoseObject entity, object source)
        {
            com.renvonix.design.server.DesignSlave upsrc = (com.renvonix.design.server.DesignSlave)source;
            // The GUID is stored as text and parsed back with the Guid string constructor on
            // import.
            entity.putString(upsrc.getGuid().ToString(), "guid");
            entity.putObject(getExportObject(upsrc.getAxis()), "axis");
            entity.putObject(getExportObject(upsrc.getPlane()), "plane");
            entity.putObject(getExportObject(upsrc.getCache()), "targetCache");
        }
        
        public override object importObject(RoseObject entity)
        {
          DesignWorkspaceSponsor sponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
          string guid = entity.getString("guid");
          
          com.renvonix.geometry.AxisXYZ axis = (com.renvonix.geometry.AxisXYZ)getImportObject(entity.getObject("axis"));
          com.renvonix.geometry.PlaneXYZ plane = (com.renvonix.geometry.PlaneXYZ)getImportObject(entity.getObject("plane"));
          com.renvonix.design.server.DesignSlaveCache cache = (com.renvonix.design.server.DesignSlaveCache)getImportObject(entity.getObject("targetCache"));

          // The slave is obtained through its GUID from the current import workspace's owned
          // design, not built directly, so that workspace must already exist.
          com.renvonix.design.server.DesignSlave upm = sponsor.getCurrentImportWorkspace().getOwnedDesignLocal().newSlaveForGuid(new com.renvonix.utils.Guid(guid));
         upm.setAxis(axis);
         upm.setPlane(plane);
          // A missing cache leaves the slave without one. When a cache is present, it gets its
          // owner first and is then attached.
          if (cache != null) {
             cache.setOwner(upm);
             upm.setCache(cache);
          }

         return upm;
        }
    }
}
