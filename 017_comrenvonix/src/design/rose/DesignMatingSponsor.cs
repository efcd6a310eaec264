/*
 * Converts a DesignMating, a named holder of a mate operation, to and from a RoseObject. Import
 * resolves the operation first, then creates the mating in the assembly of the
 * DesignWorkspaceSponsor's current import workspace. The name is read with the codepage of the
 * root workspace.
 */
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.rose;
using com.ms.vjsharp.cor;
using java.lang;

namespace com.renvonix.design.rose
{
    public sealed class DesignMatingSponsor : ConversionSponsor
    {
        [JavaFlags(0)]
        public DesignMatingSponsor(STEPConverter converter) 
            : base(converter, Class.FromType(typeof(com.renvonix.design.server.DesignMating)), "DesignMating")
        {
        }

        [JavaFlags(4)]
        public override void exportObject(com.renvonix.rose.RoseObject entity, object source)
        {
            DesignMating designMating = (DesignMating)source;
            entity.putString(designMating.getName(), "name");
            entity.putObject(getExportObject(designMating.getOperation()), "operation");
        }

        [JavaFlags(4)]
        public override object importObject(RoseObject entity)
        {
            MateOperation operation = (MateOperation)getImportObject(entity.getObject("operation"));
            DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor)(object)getConversionSponsor("DesignWorkspace");
            DesignMating designMating = new DesignMating((DesignAssembly)(object)designWorkspaceSponsor.getCurrentImportWorkspace().getOwnedDesignLocal(), operation);
            // The name is read with the codepage from getWorkspaceCodepage, rather than through
            // the plain string read the other sponsors use.
            designMating.setName(entity.getString("name", getWorkspaceCodepage()));
            return designMating;
        }

        [JavaFlags(20)]
        public int getWorkspaceCodepage()
        {
            string rootObject = getConverter().getRootObject();
            ConversionSponsor conversionSponsor = getConversionSponsor(rootObject);
            // The converter's root object name selects a sponsor. Only an
            // EngineeringWorkspaceSponsor supplies a codepage; any other root sponsor yields 0.
            return ((!(conversionSponsor is EngineeringWorkspaceSponsor)) ? 0 : ((EngineeringWorkspaceSponsor)(object)conversionSponsor).getWorkspaceCodepage());
        }
    }
}
