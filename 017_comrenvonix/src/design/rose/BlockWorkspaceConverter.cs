/*
 * Converter for files whose root is a BlockWorkspace; it registers BlockWorkspaceSponsor so that
 * root entity can be exported and imported.
 */
using System;
using com.renvonix.rose;
using com.renvonix.engineering.server;
using com.renvonix.utils;
using com.renvonix.repository;

namespace com.renvonix.design.rose
{
    public class BlockWorkspaceConverter : CommonWorkspaceConverter
    {
        // Constructor
        public BlockWorkspaceConverter() : 
                base(null)
        {
            this.registerConversionSponsor(new BlockWorkspaceSponsor(this));
        }

        // Schema information
        public override String getSchema()
        {
            return "Renvonix_schema";
        }

        public override String getRootObject()
        {
            return "BlockWorkspace";
        }

        /// <summary>
        /// Imports the root object of the file using the given profile and returns it only if it is
        /// a BlockWorkspace; any other result, including null, gives null.
        /// </summary>
        public virtual BlockWorkspace importRepositoryBlock(String fileName, Profile profile, RepositoryVersionReference version)
        {        
            Object repImport = this.importRootObject(fileName, profile);
            return ((repImport is BlockWorkspace) ? ((BlockWorkspace)repImport) : null);
        }
    }
}
