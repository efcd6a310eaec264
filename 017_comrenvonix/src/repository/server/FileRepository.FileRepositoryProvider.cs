/*
 * Picks the concrete file-system repository for a repository identifier.
 * FileRepositoryProvider.getRepository accepts only file-system identifiers that carry the
 * file-system GUID of the RepositoryProviderManager singleton. It hands that identifier, together
 * with the owner description given at construction, to the repository it builds.
 */
using System;

namespace com.renvonix.repository.server
{
    partial class FileRepository
    {
        [com.ms.vjsharp.cor.JavaFlags(41)]
        [com.ms.vjsharp.cor.JavaInterfaces(
            "1;" +
            "com/renvonix/repository/IRepositoryProvider;")]
        public class FileRepositoryProvider : com.renvonix.repository.IRepositoryProvider
        {
            /// <summary>
            /// Passed unchanged to every repository this provider creates.
            /// </summary>
            private String ownerDescription;

            public FileRepositoryProvider(String ownerDescription)
            {
                this.ownerDescription = null;
                this.ownerDescription = ownerDescription;
            }

            /// <summary>
            /// Returns null for identifiers of any other type or GUID. Among file-system
            /// identifiers, a name equal to the VaultManager drive letter, compared ignoring case
            /// and only while that manager reports availability, selects MFilesRepository; every
            /// other name selects WinFilesRepository.
            /// </summary>
            public virtual com.renvonix.repository.IRepository getRepository(com.renvonix.admin.UserContext userContext, RepositoryIdentifier identifier)
            {
                // If the Identifier GUID is the same as the File GUID, we instantiate a file system repository
                if ((identifier.type == com.renvonix.repository.RepositoryIdentifier.TYPE_FILE_SYSTEM)
                    && (identifier.guid.Equals(com.renvonix.repository.RepositoryProviderManager.getSingleton().getGuidForFileSytem())))
                {
                    com.renvonix.repository.VaultManager vaultManager = com.renvonix.repository.VaultManager.getSingleton();

                    if (vaultManager.isMFilesAvailable() && identifier.name.Equals(vaultManager.getMFilesDriveLetter(), StringComparison.InvariantCultureIgnoreCase))
                    {
                        return new com.renvonix.repository.server.MFilesRepository(identifier, ownerDescription);
                    }
                    else
                    {
                        return new com.renvonix.repository.server.WinFilesRepository(identifier, ownerDescription);
                    }
                }

                return null;
            }
        }
    }
}
