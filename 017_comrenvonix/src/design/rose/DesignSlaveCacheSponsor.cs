/*
 * Converts a DesignSlaveCache by storing only its extent. Import rebuilds a new cache from the
 * imported extent.
 */
using com.renvonix.rose;

namespace com.renvonix.design.rose
{
    public sealed class DesignSlaveCacheSponsor : ConversionSponsor
    {
        private STEPConverter converter = null;
        public DesignSlaveCacheSponsor(STEPConverter converter)
            : base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.DesignSlaveCache)), "DesignSlaveCache")
        {
            this.converter = converter;
        }

        public override void exportObject(RoseObject entity, object source)
        {
            com.renvonix.design.server.DesignSlaveCache cache = (com.renvonix.design.server.DesignSlaveCache)source;
            // The extent is the only state written, so nothing else in the cache survives a round
            // trip.
            entity.putObject(getExportObject(cache.getExtent()), "extent");
        }
        
        public override object importObject(RoseObject entity)
        {
            com.renvonix.geometry.ExtentXYZ extent = (com.renvonix.geometry.ExtentXYZ)getImportObject(entity.getObject("extent"));
            // The returned cache has no owner yet. The slave sponsor sets the owner when it
            // attaches the cache.
            return new com.renvonix.design.server.DesignSlaveCache(extent);
        }    
    }
}
