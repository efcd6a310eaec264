/*
 * Converts a CatalogFeaturePlaneProducer to and from a Rose entity holding a plane proxy, an axis
 * proxy, an angle parameter and an origin offset vector. On import, the producer is also bound to
 * the workspace currently being imported by the DesignWorkspace sponsor, so that sponsor must be
 * registered and in the middle of an import.
 */
using System;
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.geometry;
using com.renvonix.parametrics.server;
using com.renvonix.rose;
using com.ms.vjsharp.cor;

namespace com.renvonix.design.rose
{
    public class CatalogFeaturePlaneProducerSponsor : ConversionSponsor
    {
        // Constructor
        [JavaFlags(0)]
        public CatalogFeaturePlaneProducerSponsor(STEPConverter converter) 
            : 
            base(converter, java.lang.Class.FromType(typeof(CatalogFeaturePlaneProducer)), "CatalogFeaturePlaneProducer")
        {
        }

        // Protocol
        [JavaFlags(4)]
        public override void exportObject(RoseObject entity, Object source)
        {
            CatalogFeaturePlaneProducer aPlaneProducer = (CatalogFeaturePlaneProducer)source;
            entity.putObject(getExportObject(aPlaneProducer.getPlaneProxy()), "planeProxy");
            entity.putObject(getExportObject(aPlaneProducer.getAxisProxy()), "axisProxy");
            entity.putObject(getExportObject(aPlaneProducer.getAngleOffset()), "angle");
            entity.putObject(getExportObject(aPlaneProducer.getLCSOriginOffset()), "originOffset");
        }
                
        [JavaFlags(20)]
        public sealed override Object importObject(RoseObject entity)
        {
            // Relies on a sponsor registered as "DesignWorkspace" that is a
            // DesignWorkspaceSponsor; otherwise the cast throws. Its current import workspace is
            // read before the attributes are imported.
            DesignWorkspaceSponsor dws = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
            DesignWorkspace currentWS = dws.getCurrentImportWorkspace();

            OperationTargetProxy planeProxy = (OperationTargetProxy)this.getImportObject(entity.getObject("planeProxy"));
            OperationTargetProxy axisProxy = (OperationTargetProxy)this.getImportObject(entity.getObject("axisProxy"));
            AngleParameter angle = (AngleParameter)this.getImportObject(entity.getObject("angle"));
            VectorXYZ lcsOriginOffset = (VectorXYZ)this.getImportObject(entity.getObject("originOffset"));

            // The four attributes are imported under the same names exportObject wrote. The
            // workspace is set after construction because the constructor does not take it.
            CatalogFeaturePlaneProducer aPlaneProducer = new CatalogFeaturePlaneProducer(planeProxy, axisProxy, angle, lcsOriginOffset);
            aPlaneProducer.setWorkspace(currentWS);
            return aPlaneProducer;
        }
    }
}
