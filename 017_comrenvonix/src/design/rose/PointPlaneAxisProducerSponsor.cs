/*
 * Converts a PointPlaneAxisProducer, built from a point proxy and a plane proxy, to and from a
 * STEP entity. Export stores each proxy's converted entity under "pointProxy" and "planeProxy".
 * Import builds the producer in one step from those two resolved proxies. It then binds the
 * producer to the workspace that the DesignWorkspace sponsor is currently importing.
 */
using System;
using java.util;
using com.ms.vjsharp.cor;
using com.renvonix.rose;
using com.renvonix.design.server;
using com.renvonix.design.ops;
namespace com.renvonix.design.rose{
    public class PointPlaneAxisProducerSponsor : ReferenceGeometryProducerSponsor {
        [JavaFlags(0)]
        public PointPlaneAxisProducerSponsor(STEPConverter converter)
            : base(converter, java.lang.Class.FromType(typeof(PointPlaneAxisProducer)), "PointPlaneAxisProducer") {
        }
        [JavaFlags(4)]
        override public void exportObject(com.renvonix.rose.RoseObject entity, object source) {
            PointPlaneAxisProducer axisProducer = (PointPlaneAxisProducer)source;
            object objectSketchProxy = axisProducer.getPointProxy();
            object objectPlaneProxy = axisProducer.getPlaneProxy();
            entity.putObject(getExportObject(objectSketchProxy), "pointProxy");
            entity.putObject(getExportObject(objectPlaneProxy), "planeProxy");
        }
        [JavaFlags(0x14)]
        sealed override public Object importObject(com.renvonix.rose.RoseObject entity) {
            // Import must run while a DesignWorkspace import is under way, because the new
            // producer takes its workspace from that sponsor's current import workspace.
            DesignWorkspaceSponsor workspaceSponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
            DesignWorkspace workspace = workspaceSponsor.getCurrentImportWorkspace();
            OperationTargetProxy pointProxy = (OperationTargetProxy)getImportObject(entity.getObject("pointProxy"));
            OperationTargetProxy planeProxy = (OperationTargetProxy)getImportObject(entity.getObject("planeProxy"));
            PointPlaneAxisProducer axisProducer = new PointPlaneAxisProducer(pointProxy, planeProxy);
            axisProducer.setWorkspace(workspace);
            return axisProducer;
        }
    }
}
