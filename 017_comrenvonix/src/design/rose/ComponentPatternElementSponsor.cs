/*
 * Converts one component-pattern element to and from an entity with two attributes: the deleted
 * flag under isDeleted and the exported inclusion under ownedInclusion. Export reads both from the
 * element, and import reads them back under the same attribute names to build a new element.
 */
using java.lang;

namespace com.renvonix.design.rose
{ 
    public class ComponentPatternElementSponsor : com.renvonix.rose.ConversionSponsor
    {
        public ComponentPatternElementSponsor(com.renvonix.rose.STEPConverter converter)
            : base(converter, Class.FromType(typeof(com.renvonix.design.server.ComponentPatternElement)), "ComponentPatternElement")
        {
        }

        public override void exportObject(com.renvonix.rose.RoseObject entity, object source)
        {
            com.renvonix.design.server.ComponentPatternElement element = (com.renvonix.design.server.ComponentPatternElement)source;
            entity.putBoolean(element.getDeleted(), "isDeleted");
            entity.putObject(getExportObject(element.getInclusion()), "ownedInclusion");
        }

        public override object importObject(com.renvonix.rose.RoseObject entity)
        {
            bool deleted = entity.getBoolean("isDeleted");
            // The inclusion is converted through the import mapping, and the cast requires that
            // the stored entity imports as a DesignInclusion.
            com.renvonix.design.server.DesignInclusion inclusion = (com.renvonix.design.server.DesignInclusion)getImportObject(entity.getObject("ownedInclusion"));
            com.renvonix.design.server.ComponentPatternElement element = new com.renvonix.design.server.ComponentPatternElement(inclusion, deleted);
            return element;
        }
    }
}
