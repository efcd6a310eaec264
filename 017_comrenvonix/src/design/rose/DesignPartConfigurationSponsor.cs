/*
 * Sponsor for DesignPartConfiguration entities that adds nothing of its own. Export and
 * association defer to DesignConfigurationSponsor, and importObject returns null.
 */
using com.renvonix.design.server;
using com.renvonix.rose;
using com.ms.vjsharp.cor;

namespace com.renvonix.design.rose
{
    public class DesignPartConfigurationSponsor : DesignConfigurationSponsor
    {
        [JavaFlags(0)]
        public DesignPartConfigurationSponsor(STEPConverter converter)
            : base(converter, java.lang.Class.FromType(typeof(DesignPartConfiguration)), "DesignPartConfiguration")
        {
        }

        [JavaFlags(4)]
        public override void exportObject(RoseObject entity, object source)
        {
            // A part configuration exports only the attributes DesignConfigurationSponsor writes.
            base.exportObject(entity, source);
        }

        [JavaFlags(4)]
        public override void doForceAssociation(RoseObject entity, object target)
        {
            base.doForceAssociation(entity, target);
            DesignPartConfiguration designPartConfiguration = (DesignPartConfiguration)target;
        }

        [JavaFlags(4)]
        public override object importObject(RoseObject entity)
        {
            return null;
        }
    }
}
