/*
 * Shared STEP conversion for reference planes. Export writes the name, the plane geometry and a
 * hidden flag. The sealed import reads them back in the same shape, passes the decoded values to
 * the subclass factory to build the concrete plane, and then restores visibility.
 */
using com.renvonix.rose;

namespace com.renvonix.design.rose
{
    public abstract class DesignPlaneSponsor : DesignReferenceGeometrySponsor
    {
        /// <summary>
        /// Subclass factory that turns the already decoded name and plane geometry into a concrete
        /// DesignPlane.
        /// </summary>
        public abstract com.renvonix.design.server.DesignPlane importDesignPlane(RoseObject entity, string name, com.renvonix.geometry.PlaneXYZ plane);

        public DesignPlaneSponsor(STEPConverter converter, java.lang.Class sponsorClass, string entityName)
            : base(converter, sponsorClass, entityName)
        {
        }

        public override void exportObject(RoseObject entity, object source)
        {
            com.renvonix.design.server.DesignPlane plane = (com.renvonix.design.server.DesignPlane)source;
        
            entity.putString(plane.getName(), "name");
            entity.putObject(getExportObject(plane.getPlane()), "plane");
            exportVisibileState(entity, source);
        }
        
        public sealed override object importObject(RoseObject entity)
        {
            com.renvonix.design.server.DesignPlane plane = importDesignPlane(entity,
                entity.getString("name", getWorkspaceCodepage()),
                (com.renvonix.geometry.PlaneXYZ)getImportObject(entity.getObject("plane")));
            // Visibility is applied after construction because the factory takes no visibility
            // argument.
            setVisibility(plane, entity);
            return plane;
        }
    }
}
