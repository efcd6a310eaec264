/*
 * Extends DesignPlaneSponsor for offset planes. Export adds the referenced plane proxy and the
 * offset parameter to the base plane attributes. Import builds a DesignOffsetPlane in the current
 * import workspace from those two values plus the name and plane passed in.
 */
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.geometry;
using com.renvonix.rose;
using com.ms.vjsharp.cor;
using comalibreparametricsserver = com.renvonix.parametrics.server;

namespace com.renvonix.design.rose
{
    public sealed class DesignOffsetPlaneSponsor : DesignPlaneSponsor
    {
        [JavaFlags(0)]
        public DesignOffsetPlaneSponsor(STEPConverter converter) 
            : base(converter, java.lang.Class.FromType(typeof(DesignOffsetPlane)), "DesignOffsetPlane")
        {
        }

        [JavaFlags(4)]
        public override void exportObject(com.renvonix.rose.RoseObject entity, object source)
        {
            // The base plane attributes are written first; the offset-specific ones follow under
            // the names importDesignPlane reads.
            base.exportObject(entity, source);
            DesignOffsetPlane designOffsetPlane = (DesignOffsetPlane)source;
            entity.putObject(getExportObject(designOffsetPlane.getPlaneProxy()), "planeProxy");
            entity.putObject(getExportObject(designOffsetPlane.getOffset()), "offset");
        }

        [JavaFlags(4)]
        public override DesignPlane importDesignPlane(RoseObject entity, string name, PlaneXYZ plane)
        {
            // The new plane belongs to the workspace being imported, so the DesignWorkspace
            // sponsor must have a current import workspace.
            DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor)(object)getConversionSponsor("DesignWorkspace");
            DesignWorkspace currentImportWorkspace = designWorkspaceSponsor.getCurrentImportWorkspace();
            OperationTargetProxy planeProxy = (OperationTargetProxy)getImportObject(entity.getObject("planeProxy"));
            OperationTargetProxy axisProxy = (OperationTargetProxy)getImportObject(entity.getObject("axisProxy"));
            comalibreparametricsserver.DoubleParameter offset = (comalibreparametricsserver.DoubleParameter)getImportObject(entity.getObject("offset"));
            // The offset comes back as a nested DoubleParameter object, matching what getOffset
            // exported, not as a plain number.
            return new DesignOffsetPlane(currentImportWorkspace, plane, planeProxy, offset, name);
        }
    }
}
