/*
 * Holds a serializable handle to one design repository: its identifier, the repository object, the
 * owning user and a read-only flag, all fixed at construction. Equality and hashing use the
 * identifier alone. So two handles with the same identifier compare equal even if their owners or
 * flags differ. getFolder builds a folder reference from the repository's template and asks the
 * repository for it. getPeerEndPoint asks the process-wide Orb for the end point of the repository
 * object.
 */
using System;
using java.io;
using com.ms.vjsharp.cor;

namespace com.renvonix.repository
{

    [Serializable]
    public class DesignRepositoryThumbnail
    {
        public const int OBJECT_CLASS_ID = 3;
        private com.renvonix.repository.RepositoryIdentifier identifier;
        private com.renvonix.repository.IRepository repository;
        private com.renvonix.admin.BoundUser owner;
        private bool readOnly;

        public DesignRepositoryThumbnail(com.renvonix.repository.RepositoryIdentifier identifier, com.renvonix.repository.IRepository repository, com.renvonix.admin.BoundUser owner, bool isReadOnly)
            : base()
        {
            this.identifier = identifier;
            this.repository = repository;
            this.owner = owner;
            this.readOnly = isReadOnly;
        }

        public override bool Equals(Object that)
        {

            bool isEqual;
            if (!(that is com.renvonix.repository.DesignRepositoryThumbnail))
            {

                isEqual = false;
            }
            else
            {

                com.renvonix.repository.DesignRepositoryThumbnail otherThumbnail = (com.renvonix.repository.DesignRepositoryThumbnail)that;
                // Only the identifiers are compared; repository, owner and readOnly play no part,
                // which keeps Equals consistent with GetHashCode.
                isEqual = identifier.Equals(otherThumbnail.identifier);
            }
            return isEqual;
        }

        public virtual com.renvonix.repository.IRepository getDesignRepository()
        {

            return repository;
        }

        public virtual com.renvonix.repository.FolderThumbnail getFolder(System.String folderName, com.renvonix.admin.UserContext userContext)
        {

            com.renvonix.repository.FolderThumbnail folderThumbnail = null;
            try
            {

                // The parser is seeded with the repository's reference template. The folder name
                // is then added to its path, and the finished reference goes to
                // repository.getFolder with the caller's context.
                com.renvonix.repository.ReferenceParser referenceParser = new com.renvonix.repository.ReferenceParser(repository.getReferenceTemplate());
                referenceParser.addFolderToPath(folderName);
                folderThumbnail = repository.getFolder(userContext, referenceParser.getReference());
            }
            catch (System.Exception exception)
            {

                // Any failure, from parsing or from the repository, is only printed to standard
                // error, so the caller gets null and must check for it.
                java.lang.System.err.println(exception);
            }
            com.renvonix.repository.FolderThumbnail result0 = folderThumbnail;

            return result0;
        }

        public virtual com.renvonix.repository.RepositoryIdentifier getIdentifier()
        {

            return identifier;
        }

        public virtual com.renvonix.admin.BoundUser getOwner()
        {

            return owner;
        }

        public virtual com.renvonix.net.PeerEndPoint getPeerEndPoint()
        {

            com.renvonix.net.Orb orb = com.renvonix.net.Orb.getSingleton();
            // No end point is cached here, so each call queries the Orb singleton again.
            com.renvonix.net.PeerEndPoint peerEndPoint = orb.getPeerEndPointOfObject(repository);
            return peerEndPoint;
        }

        public override int GetHashCode()
        {

            return identifier.GetHashCode();
        }

        public virtual bool isReadOnly()
        {

            return readOnly;
        }

        public override System.String ToString()
        {

            return identifier.name;
        }

        /// <java-throws>
        /// java.lang.CloneNotSupportedException
        /// </java-throws>
        public virtual System.Object MemberwiseClone()
        {
            // The ObjectImpl.clone result is not used. The returned object is the shallow copy
            // from base.MemberwiseClone, which shares identifier, repository and owner with this
            // handle.
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            System.Object @object = base.MemberwiseClone();
            return @object;
        }
    }
}
