/*
 * Builds DesignPrimaryPoint objects on import by attaching the decoded point and name to the
 * workspace that is currently being imported.
 */
using com.renvonix.rose;

namespace com.renvonix.design.rose
{
    public sealed class DesignPrimaryPointSponsor : DesignPointSponsor
    {
        public DesignPrimaryPointSponsor(STEPConverter converter)
            : base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.DesignPrimaryPoint)), "DesignPrimaryPoint")
        {
        }

        public override com.renvonix.design.server.DesignPoint importDesignPoint(RoseObject entity, string name, com.renvonix.geometry.PointXYZ point)
        {
            // The workspace sponsor must already have a current import workspace when this entity
            // is read, because the new point is created inside it.
            DesignWorkspaceSponsor sponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
            com.renvonix.design.server.DesignWorkspace workspace = sponsor.getCurrentImportWorkspace();
            return new com.renvonix.design.server.DesignPrimaryPoint(workspace, point, name);
        }    
    }
}
