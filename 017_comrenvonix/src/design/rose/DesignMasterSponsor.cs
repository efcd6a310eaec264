/*
 * Writes a DesignMaster as its guid string plus a nested proxy, and rebuilds it from those two
 * attributes.
 */
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.utils;
using com.renvonix.rose;
using com.ms.vjsharp.cor;

namespace com.renvonix.design.rose
{
    public sealed class DesignMasterSponsor : ConversionSponsor
    {
        public DesignMasterSponsor(STEPConverter converter) 
            : base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.DesignMaster)), "DesignMaster")
        {
        }

        [JavaFlags(4)]
        public override void exportObject(com.renvonix.rose.RoseObject entity, object source)
        {
            DesignMaster designMaster = (DesignMaster)source;
            entity.putString(designMaster.getGuid().ToString(), "guid");
            entity.putObject(getExportObject(designMaster.getProxy()), "proxy");
        }

        [JavaFlags(4)]
        public override object importObject(RoseObject entity)
        {
            string guidStr = entity.getString("guid");
            OperationTargetProxy proxy = (OperationTargetProxy)getImportObject(entity.getObject("proxy"));
            // The master is built with a null inclusion; DesignInclusionSponsor.importObject sets
            // the inclusion afterwards on each master it keeps. The guid string goes straight to
            // the Guid constructor, so the entity is expected to carry one.
            return new DesignMaster(null, new Guid(guidStr), proxy);
        }
    }
}
