/*
 * Base for the reference geometry sponsors. It stores visibility as an inverted isHidden flag and
 * looks up the text codepage from the sponsor of the converter's root object.
 */
using com.renvonix.rose;

namespace com.renvonix.design.rose
{
    public abstract class DesignReferenceGeometrySponsor : ConversionSponsor
    {
        public DesignReferenceGeometrySponsor(STEPConverter converter, java.lang.Class sponsorClass, string entityName)
            : base(converter, sponsorClass, entityName)
        {
        }

        public virtual void exportVisibileState(RoseObject entity, object source)
        {
            bool boxIt = true;
            // XOR with true inverts the flag, so a visible geometry is written as isHidden false.
            entity.putBoolean(((com.renvonix.design.server.DesignReferenceGeometry)source).isVisible() ^ boxIt, "isHidden");
        }
        
        public virtual void setVisibility(com.renvonix.design.server.DesignReferenceGeometry geometry, RoseObject entity)
        {
            bool boxIt = true;
            // XOR inverts the stored flag again, so this local actually holds the visibility. A
            // stored isHidden of true gives false, and the geometry becomes invisible.
            bool isHidden = entity.getBoolean("isHidden") ^ boxIt;
            geometry.setVisible(isHidden);
        }
        
        public int getWorkspaceCodepage()
        {
            string rootObject = getConverter().getRootObject();
            ConversionSponsor sponsor = getConversionSponsor(rootObject);
            // The codepage comes only from an EngineeringWorkspaceSponsor registered for the root
            // object. Any other root sponsor yields 0.
            if (sponsor is EngineeringWorkspaceSponsor)
            {       
                return (((EngineeringWorkspaceSponsor)sponsor).getWorkspaceCodepage());
            }
            return 0;
        }    
    }
}
