/*
 * Builds DesignPrimaryAxis objects on import by attaching the decoded axis and name to the
 * workspace that is currently being imported.
 */
using com.renvonix.rose;

namespace com.renvonix.design.rose
{
    public sealed class DesignPrimaryAxisSponsor : DesignAxisSponsor
    {
        public DesignPrimaryAxisSponsor(STEPConverter converter)
            : base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.DesignPrimaryAxis)), "DesignPrimaryAxis")
        {
        }

        public override com.renvonix.design.server.DesignAxis importDesignAxis(RoseObject entity, string name, com.renvonix.geometry.AxisXYZ axis)
        {
            // The workspace sponsor must already have a current import workspace when this entity
            // is read, because the new axis is created inside it.
            DesignWorkspaceSponsor sponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
            com.renvonix.design.server.DesignWorkspace workspace = sponsor.getCurrentImportWorkspace();
            return new com.renvonix.design.server.DesignPrimaryAxis(workspace, axis, name);
        }    
    }
}
