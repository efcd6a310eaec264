/*
 * Moves a set of items to the recycle bin as an undoable change and keeps the client cache in
 * step. Unlike deleting a folder, the thumbnails to place are returned by the server on every
 * call: deleteToRecycleBin on the first apply, redo on later ones, and undo on unapply. Each
 * direction first drops the referenced items from the cache, then adds each returned thumbnail
 * under either the recycle bin or the original parent folder.
 */
using System;
using com.ms.dll;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using _System = System;
// ReSharper disable RedundantBaseQualifier
// ReSharper disable InconsistentNaming
// ReSharper disable PossibleNullReferenceException
// ReSharper disable UnusedMember.Local
// ReSharper disable NotAccessedField.Local
// ReSharper disable ArrangeThisQualifier
// ReSharper disable RedundantCast
// ReSharper disable JoinDeclarationAndInitializer
// ReSharper disable ConditionIsAlwaysTrueOrFalse
namespace com.renvonix.repository.app {

    public class DeleteItemChangeItem : com.renvonix.utils.RepositoryChangeItem {
        private com.renvonix.repository.RepositoryReference[] repoReferences;
        private com.renvonix.repository.IRepository repository;
        private com.renvonix.repository.client.RepositoryContext repositoryContext;
        private String recycledParentReference;
        private String originalParentReference;
        private bool isFirstApply;
        private com.renvonix.admin.UserContext userContext;
        private com.renvonix.utils.Guid browserID;

        [JavaFlags(0)]
        [JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
        public DeleteItemChangeItem(com.renvonix.utils.Guid browserID, String undoText, String redoText, com.renvonix.repository.RepositoryReference[] repoReferences, String parentFolderReference, com.renvonix.repository.IRepository repository) : 
                base(undoText, redoText, true) {
            this.isFirstApply = true;
            this.repoReferences = repoReferences;
            this.browserID = browserID;
            this.repository = repository;
            // The parent is taken from the caller rather than parsed from the item references, and
            // unapply restores every item under this one folder.
            this.originalParentReference = parentFolderReference;
            this.repositoryContext = com.renvonix.repository.client.RepositoryContext.getSingleton();
            // The user context is read once from the client singleton, so redo and undo run as the
            // user who made the delete.
            this.userContext = (com.renvonix.client.ClientContext.getSingleton().getUserContext());
            // The recycle-bin reference is built the same way as for folders: the repository's
            // reference template plus the recycle-bin folder.
            com.renvonix.repository.ReferenceParser parser = new com.renvonix.repository.ReferenceParser(this.repositoryContext.getReferenceTemplate(repository));
            parser.addFolderToPath(com.renvonix.repository.IRepository.RECYCLE_BIN_FOLDER);
            this.recycledParentReference = parser.getReference();
        }

        [JavaThrownExceptions("1;java/lang/Exception;")]
        [JavaFlags(4)]
        public override Object implementApply() {
            com.renvonix.repository.Thumbnail[] thumbs = null;
            if (this.isFirstApply) {
                // The flag is cleared once the server delete returns, so if the delete throws, the
                // next apply deletes again instead of redoing a transaction the server never made.
                com.renvonix.repository.IRepository targetRepository = this.repository;
                com.renvonix.admin.UserContext currentUser = this.userContext;
                com.renvonix.utils.Guid currentBrowser = this.browserID;
                String[] folderReferences = new String[0];
                // No folders are sent, only the item references; the transaction ID lets redo and
                // undo replay this exact delete.
                thumbs = (targetRepository.deleteToRecycleBin(currentUser, currentBrowser, folderReferences, this.repoReferences, this.getTransactionID()));
                this.isFirstApply = false;
            }
            else {
                // Redo returns a general object that is cast to the same thumbnail array the first
                // delete returns.
                var deletedThumbs = this.repository.redo(this.userContext, this.browserID, this.getTransactionID());
                thumbs = ((com.renvonix.repository.Thumbnail[])deletedThumbs);
            }
            // Old cache entries are removed before the new ones are added; with two references and
            // two returned thumbnails, both end up only under the recycle bin.
            this.repositoryContext.removeItems(this.repoReferences);
            int i;
            for (i = 0; i < thumbs.Length; i++) {
                // Each returned thumbnail is cast to an item thumbnail, since only items were
                // deleted.
                this.repositoryContext.addItem(this.recycledParentReference, ((com.renvonix.repository.ItemThumbnail)thumbs[i]));
            }
            return null;
        }

        [JavaThrownExceptions("1;java/lang/Exception;")]
        [JavaFlags(4)]
        public override Object implementUnapply() {
            // Undo returns the restored thumbnails, which are cast to an array the same way as
            // redo's result.
            var deletedThumbs = this.repository.undo(this.userContext, this.browserID, this.getTransactionID());
            com.renvonix.repository.Thumbnail[] thumbs = ((com.renvonix.repository.Thumbnail[])deletedThumbs);
            // The recycled entries share the original references, so removing by those references
            // clears them from the bin before re-adding.
            this.repositoryContext.removeItems(this.repoReferences);
            int i;
            for (i = 0; i < thumbs.Length; i++) {
                this.repositoryContext.addItem(this.originalParentReference, ((com.renvonix.repository.ItemThumbnail)thumbs[i]));
            }
            return null;
        }

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public new virtual Object MemberwiseClone() {
            ObjectImpl.clone(this);
            // The base shallow copy shares the reference array and the context with the original.
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override String ToString() {
            return ObjectImpl.jloToString(this);
        }
    }
}
