/*
 * Builds DesignPrimaryPlane objects on import by attaching the decoded plane and name to the
 * workspace that is currently being imported.
 */
using com.renvonix.rose;

namespace com.renvonix.design.rose
{
    public sealed class DesignPrimaryPlaneSponsor : DesignPlaneSponsor
    {
        public DesignPrimaryPlaneSponsor(STEPConverter converter)
            : base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.DesignPrimaryPlane)), "DesignPrimaryPlane")
        {
        }

        public override com.renvonix.design.server.DesignPlane importDesignPlane(RoseObject entity, string name, com.renvonix.geometry.PlaneXYZ plane)
        {
            // The workspace sponsor must already have a current import workspace when this entity
            // is read, because the new plane is created inside it.
            DesignWorkspaceSponsor sponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
            com.renvonix.design.server.DesignWorkspace workspace = sponsor.getCurrentImportWorkspace();
            return new com.renvonix.design.server.DesignPrimaryPlane(workspace, plane, name);
        }    
    }
}
