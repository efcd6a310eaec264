/*
 * Shared STEP conversion for reference points. It mirrors the plane sponsor: export writes the
 * name, the point geometry and a hidden flag. The sealed import decodes them, lets the subclass
 * factory build the concrete DesignPoint, and then restores its visibility from the stored flag.
 */
using com.renvonix.rose;

namespace com.renvonix.design.rose
{
    public abstract class DesignPointSponsor : DesignReferenceGeometrySponsor
    {
        private STEPConverter converter = null;
        /// <summary>
        /// Subclass factory that receives the decoded name and point coordinates and returns the
        /// concrete DesignPoint to register.
        /// </summary>
        public abstract com.renvonix.design.server.DesignPoint importDesignPoint(RoseObject entity, string name, com.renvonix.geometry.PointXYZ point);

        public DesignPointSponsor(STEPConverter converter, java.lang.Class sponsorClass, string entityName)
            : base(converter, sponsorClass, entityName)
        {
        }

        public override void exportObject(RoseObject entity, object source)
        {
            com.renvonix.design.server.DesignPoint point = (com.renvonix.design.server.DesignPoint)source;
        
            entity.putString(point.getName(), "name");
            entity.putObject(getExportObject(point.getPoint()), "point");
            // The hidden flag comes from the shared base helper, so points and planes encode
            // visibility the same way.
            exportVisibileState(entity, source);
        }
        
        public sealed override object importObject(RoseObject entity)
        {
            com.renvonix.design.server.DesignPoint point = importDesignPoint(entity,
                entity.getString("name", getWorkspaceCodepage()),
                (com.renvonix.geometry.PointXYZ)getImportObject(entity.getObject("point")));
            // Visibility is set only after the factory returns, because the factory takes no
            // visibility argument.
            setVisibility(point, entity);
            return point;    
        }
    }
}
