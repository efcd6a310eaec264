/*
 * Exports and imports the point producer select type. An IPointProducerXYZ is wrapped in a
 * "PointProducer" entity whose union member names its concrete kind, and on import that member
 * name chooses how the producer is rebuilt. Five kinds are handled: the edge-parameter holder and
 * the sketch centroid go through the converter in both directions, while the point holder,
 * ray-face and sketch-node producers are rebuilt here from their stored attributes. The helper
 * holds only the converter, which both conversions use, and a null input gives null in either
 * direction.
 */
using System;
using com.ms.vjsharp.cor;
using System.Runtime.Remoting.Messaging;
using com.renvonix.executive.locale;
using com.renvonix.rose;
using com.renvonix.geometry;
namespace com.renvonix.design.rose {
    public sealed class PointProducerXYZHelper {
        [JavaFlags(0)]
        public STEPConverter converter = null;
        public PointProducerXYZHelper(STEPConverter converter) {
            this.converter = converter;
        }
        public com.renvonix.rose.RoseObject getExportObject(IPointProducerXYZ pointProducer)
        {
            com.renvonix.rose.RoseObject result;
            com.renvonix.rose.RoseObject object_Renamed;
            // A null producer maps to a null entity, and no "PointProducer" instance is created.
            if (pointProducer == null)
                result = null;
            else
            {
                object_Renamed = converter.getRoseDesign().newInstance("PointProducer", null);
                // The checks run in this order and the first match wins, so an object that also
                // implements IPointHolderXYZ is still written as
                // _AtProjectedEdgeParameterPointHolderXYZ. Each union member name written here
                // must match a branch in getImportObject.
                if (pointProducer is com.renvonix.drawing.IAtProjectedEdgeParameterPointHolderXYZ) {
                    object_Renamed.putUnionObject(converter.getExportObject(pointProducer), "_AtProjectedEdgeParameterPointHolderXYZ");
                } else if (pointProducer is com.renvonix.geometry.IPointHolderXYZ) {
                    object_Renamed.putUnionObject(converter.getExportObject(pointProducer), "_PointHolderXYZ");
                } else if (pointProducer is IRayFacePointProducerXYZ) {
                    object_Renamed.putUnionObject(converter.getExportObject(pointProducer), "_RayFacePointProducer");
                } else if (pointProducer is com.renvonix.design.server.SketchNodePointProducer) {
                    object_Renamed.putUnionObject(converter.getExportObject(pointProducer), "_SketchNodePointProducer");
                } else if (pointProducer is com.renvonix.design.server.SketchCentroidProducerXYZ) {
                    object_Renamed.putUnionObject(converter.getExportObject(pointProducer), "_SketchCentroidProducer");
                } else {
                    // Any other type stops the export with a RoseException whose message joins
                    // this class name, a localized text and the producer's class name.
                    throw new RoseException(com.ms.vjsharp.lang.ObjectImpl.getClass(this).getName() + LString.getLocalizedString("SERVER__UNKNOWN_SELECT") + com.ms.vjsharp.lang.ObjectImpl.getClass(pointProducer).getName(), false);
                } 
                result = object_Renamed;
            }
            return result;
        }
        public IPointProducerXYZ getImportObject(com.renvonix.rose.RoseObject pointProducer)
        {
            IPointProducerXYZ result = null;
            if (pointProducer != null)
            {
                // The union member name selects the branch, and the comparison ignores case, so
                // "_pointholderxyz" matches the "_PointHolderXYZ" branch.
                String attributeName = pointProducer.getAttribute();
                com.renvonix.rose.RoseObject roseObject = pointProducer.getObject(attributeName);
                
                if (attributeName.Equals("_AtProjectedEdgeParameterPointHolderXYZ", StringComparison.OrdinalIgnoreCase))
                {
                    result = (IPointProducerXYZ)converter.getImportObject(roseObject);
                }
                else if (attributeName.Equals("_PointHolderXYZ", StringComparison.OrdinalIgnoreCase))
                {
                    // This holder entity is read field by field here rather than handed to the
                    // converter: its "point" is converted and then wrapped in a new
                    // PointHolderXYZ.
                    PointXYZ point = (com.renvonix.geometry.PointXYZ)converter.getImportObject(roseObject.getObject("point"));
                    com.renvonix.geometry.PointHolderXYZ object_Renamed = new com.renvonix.geometry.PointHolderXYZ(point);
                    object_Renamed.setPoint(point);
                    result = object_Renamed;
                }
                else if (attributeName.Equals("_RayFacePointProducer", StringComparison.OrdinalIgnoreCase))
                {
                    com.renvonix.geometry.RayXYZ ray = (com.renvonix.geometry.RayXYZ)converter.getImportObject(roseObject.getObject("ray"));
                    com.renvonix.design.ops.OperationTargetProxy face = (com.renvonix.design.ops.OperationTargetProxy)converter.getImportObject(roseObject.getObject("faceProxy"));
                    // RayFacePointProducer needs a workspace, which it takes from the
                    // DesignWorkspace sponsor's current import workspace, so this branch depends
                    // on a workspace import being under way.
                    DesignWorkspaceSponsor workspaceSponsor = (DesignWorkspaceSponsor)converter.getCurrentConversionSponsor("DesignWorkspace");
                    com.renvonix.design.server.RayFacePointProducer object_Renamed = new com.renvonix.design.server.RayFacePointProducer(workspaceSponsor.getCurrentImportWorkspace(),ray, face);
                    result = object_Renamed;
                }
                else if (attributeName.Equals("_SketchNodePointProducer", StringComparison.OrdinalIgnoreCase))
                {
                    com.renvonix.design.server.DesignSketch sketch = (com.renvonix.design.server.DesignSketch)converter.getImportObject(roseObject.getObject("sketch"));
                    NodeUV node = (NodeUV)converter.getImportObject(roseObject.getObject("node"));
                    com.renvonix.design.server.SketchNodePointProducer object_Renamed = new com.renvonix.design.server.SketchNodePointProducer(node, sketch);
                    result = object_Renamed;
                }
                else if (attributeName.Equals("_SketchCentroidProducer", StringComparison.OrdinalIgnoreCase))
                {
                    result = (ISketchCentroidProducerXYZ)converter.getImportObject(roseObject);
                }
                else
                {
                    // An unknown member name throws a RoseException carrying this class name, a
                    // localized text and the name that was read.
                    throw new RoseException(com.ms.vjsharp.lang.ObjectImpl.getClass(this).getName() + LString.getLocalizedString("SERVER__UNKNOWN_SELECT") + attributeName, false);
                }
            }
            return result;
        }
        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public Object MemberwiseClone() {
            // The return value of ObjectImpl.clone is not used. The copy returned comes from
            // base.MemberwiseClone, a shallow copy that shares the same converter.
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            Object _result;
            _result = base.MemberwiseClone();
            return _result;
        }
        [JavaFlags(4227073)]
        public override String ToString() {
            String _result;
            _result = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            return _result;
        }
    }
}
