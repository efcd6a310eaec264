/*
 * Maps a PointSketchPointProducer to a STEP entity with a two-phase pattern. Export writes the
 * sketch proxy and the reference point proxy. On import, makeObject creates an empty producer.
 * doForceAssociation then runs the base association before it resolves "refPointProxy" into the
 * point proxy.
 */
using System;
using java.util;
using com.ms.vjsharp.cor;
using com.renvonix.rose;
using com.renvonix.design.server;
namespace com.renvonix.design.rose {
    public class PointSketchPointProducerSponsor : SketchReferenceGeometryProducerSponsor {
        [JavaFlags(0)]
        public PointSketchPointProducerSponsor(STEPConverter converter) 
            : base(converter, java.lang.Class.FromType(typeof(PointSketchPointProducer)), "PointSketchPointProducer")
        {
        }
        [JavaFlags(4)]
        override public void exportObject(com.renvonix.rose.RoseObject entity, object source) {
            PointSketchPointProducer axisProducer = (PointSketchPointProducer)source;
            entity.putObject(getExportObject(axisProducer.getSketchProxy()), "sketchProxy");
            entity.putObject(getExportObject(axisProducer.getReferencePointProxy()), "refPointProxy");
        }
        [JavaFlags(4)]
        override public Object makeObject(RoseObject source) {
            // The producer starts with null arguments, and this class later sets only its point
            // proxy, in doForceAssociation.
            return new PointSketchPointProducer(null, null, null);
        }
        [JavaFlags(4)]
        override public void doForceAssociation(com.renvonix.rose.RoseObject roseObject, Object target) {
            // Targets of other types pass through unchanged, and the base association is not run
            // for them either.
            if (target is PointSketchPointProducer) {
                PointSketchPointProducer object_Renamed = (PointSketchPointProducer)target;
                base.doForceAssociation(roseObject, target);
                com.renvonix.design.ops.OperationTargetProxy operationTargetProxy = (com.renvonix.design.ops.OperationTargetProxy)getImportObject(roseObject.getObject("refPointProxy"));
                object_Renamed.setPointProxy(operationTargetProxy);
            }
        }
    }
}
