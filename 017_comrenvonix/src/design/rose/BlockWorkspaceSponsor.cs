/*
 * Converts a BlockWorkspace to and from a Rose entity holding its properties and its owned block
 * definition. Import creates the workspace first and then fills the block it already owns, instead
 * of importing a separate block object.
 */
using System;
using com.renvonix.engineering.server;
using com.renvonix.rose;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using ArrayList = System.Collections.ArrayList;

namespace com.renvonix.design.rose
{
    public sealed class BlockWorkspaceSponsor : ConversionSponsor
    { 
        // Constructor
        [JavaFlags(0)]
        public BlockWorkspaceSponsor(STEPConverter converter)
            : 
            base(converter, java.lang.Class.FromType(typeof(BlockWorkspace)), "BlockWorkspace")
        {
        }

        // Protocol

        [JavaFlags(4)]
        public override void exportObject(RoseObject entity, Object source)
        {
            BlockWorkspace workspace = (BlockWorkspace)source;
            RoseObject exportObject = this.getExportObject(workspace.getProperties());
            entity.putObject(exportObject, "properties");
            RoseObject exportObject2 = this.getExportObject(workspace.getOwnedBlockLocal());
            entity.putObject(exportObject2, "blockDefinition");
        }
        
        [JavaFlags(4)]
        public override Object importObject(RoseObject entity)
        {
            // The new workspace supplies its own block, and forceAssociation loads the
            // "blockDefinition" entity into that existing instance. The properties are imported
            // afterwards and must be a Profile.
            BlockWorkspace importWorkspace = BlockWorkspace.newBlockWorkspace();
            this.forceAssociation(entity.getObject("blockDefinition"), importWorkspace.getOwnedBlockLocal());
            Profile properties = (Profile)this.getImportObject(entity.getObject("properties"));
            importWorkspace.setProperties(properties);     
            return importWorkspace;
        }
    }
}
