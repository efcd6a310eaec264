/*
 * Maps a PointNormalSketchAxisProducer to a STEP entity in two phases. Export writes the sketch
 * proxy and the reference point proxy as sub-entities. On import, makeObject first builds an empty
 * producer. doForceAssociation then lets the base class run before it resolves "refPointProxy" and
 * sets it as the point proxy.
 */
using System;
using java.util;
using com.ms.vjsharp.cor;
using com.renvonix.rose;
using com.renvonix.geometry;
using com.renvonix.design.server;
namespace com.renvonix.design.rose {
    public class PointNormalSketchAxisProducerSponsor : SketchReferenceGeometryProducerSponsor {
        [JavaFlags(0)]
        public PointNormalSketchAxisProducerSponsor(STEPConverter converter) 
            : base(converter, java.lang.Class.FromType(typeof(PointNormalSketchAxisProducer)), "PointNormalSketchAxisProducer")
        {
        }
        [JavaFlags(4)]
        override public void exportObject(com.renvonix.rose.RoseObject entity, object source) {
            PointNormalSketchAxisProducer axisProducer = (PointNormalSketchAxisProducer)source;
            entity.putObject(getExportObject(axisProducer.getSketchProxy()), "sketchProxy");
            entity.putObject(getExportObject(axisProducer.getReferencePointProxy()), "refPointProxy");
        }
        [JavaFlags(4)]
        override public Object makeObject(RoseObject source) {
            // All three constructor arguments are null, so the producer's fields stay unset until
            // doForceAssociation runs.
            return new PointNormalSketchAxisProducer(null, null, null);
        }
        [JavaFlags(4)]
        override public void doForceAssociation(com.renvonix.rose.RoseObject roseObject, Object target) {
            // A target of any other type is left untouched, and the base association is skipped as
            // well.
            if (target is PointNormalSketchAxisProducer) {
                PointNormalSketchAxisProducer object_Renamed = (PointNormalSketchAxisProducer)target;
                base.doForceAssociation(roseObject, target);
                // The point proxy is resolved after the base call, and "sketchProxy" is not read
                // in this class.
                com.renvonix.design.ops.OperationTargetProxy operationTargetProxy = (com.renvonix.design.ops.OperationTargetProxy)getImportObject(roseObject.getObject("refPointProxy"));
                object_Renamed.setPointProxy(operationTargetProxy);
            }
        }
    }
}
