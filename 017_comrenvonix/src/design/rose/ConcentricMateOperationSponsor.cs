/*
 * Supplies the concentric case of mate import. It receives the mate type, flags and two target
 * proxies already read from the entity. It then builds a ConcentricMateOperation in the workspace
 * that the DesignWorkspace sponsor is currently importing.
 */
using java.lang;
using com.renvonix.design.ops;
using com.renvonix.design.server;


namespace com.renvonix.design.rose
{
    public sealed class ConcentricMateOperationSponsor : DesignMateOperationSponsor
    {
        public ConcentricMateOperationSponsor(com.renvonix.rose.STEPConverter converter)
            : base(converter, Class.FromType(typeof(ConcentricMateOperation)), "ConcentricMateOperation")
        {
        }

        public override DesignMateOperation newImportDesignMateOperation(com.renvonix.rose.RoseObject entity, int type, bool aligned, bool oriented, bool unspecified, bool preferAxis, OperationTargetProxy firstProxy, OperationTargetProxy secondProxy)
        {
            DesignWorkspaceSponsor workspaceSponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
            // The constructor takes the type and both proxies before the four flags, which is a
            // different order from this callback's parameters.
            return new ConcentricMateOperation(workspaceSponsor.getCurrentImportWorkspace(), type, firstProxy, secondProxy, aligned, oriented, unspecified, preferAxis);
        }
    }
}
