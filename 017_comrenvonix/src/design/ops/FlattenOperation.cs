/*
 * Flattens a sheet-metal part's solid body as a topology operation. executePart reads the body and
 * the sheet thickness from the workspace's owned part and calls flatten on that body within the
 * given transaction. It skips the call when the part has no body. copyTransform and mirror return
 * null.
 */
using com.renvonix.design.server;
using com.ms.vjsharp.cor;

namespace com.renvonix.design.ops
{
    [JavaInterfaces("1;com/renvonix/design/SM/IFlattenOperation;")] public class FlattenOperation : TopologyOperation, com.renvonix.design.SM.IFlattenOperation
    {
        
        public FlattenOperation(DesignWorkspace workspace) : base(workspace)
        {
        }

        public override TopologyOperation copyTransform(com.renvonix.geometry.TransformXYZ transform)
        {
            return null;
        }

        public override TopologyOperation mirror(com.renvonix.geometry.PlaneXYZ plane)
        {
            return null;
        }
        
        public override void executePart(DesignPartState state, com.renvonix.topology.server.TopologyTransaction transaction) 
        {
            // The body comes from the workspace's owned part rather than from the state that is
            // passed in.
            DesignPart part = (DesignPart)getWorkspace().getOwnedDesignLocal();
            com.renvonix.topology.server.SolidBody solidBody = part.getSolidBodyLocal();
            java.lang.System.@out.println("flatten execute");
            if (solidBody != null)
            {
                double thickness = part.getSheetMetalAnchor().getThickness().getDoubleValue();
                solidBody.flatten(transaction, thickness);
            }
        }
    }
}
