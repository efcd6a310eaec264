/*
 * Deletes one folder to the repository's recycle bin as an undoable change and mirrors the move in
 * the client-side RepositoryContext cache. The constructor works out two parent references up
 * front: the folder's own parent, and the recycle-bin folder under the repository's reference
 * template. The first apply asks the repository to delete and keeps the recycled thumbnail it
 * returns. Later applies replay the same transaction with redo, and unapply reverses it with undo.
 * In both directions the child folder and item thumbnails are then moved between the original and
 * recycled folder thumbnails, and the receiving folder is put back in the cache under its parent.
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
// ReSharper disable RedundantCast
// ReSharper disable RedundantArrayCreation
// ReSharper disable ArrangeThisQualifier
// ReSharper disable ConditionIsAlwaysTrueOrFalse
// ReSharper disable JoinDeclarationAndInitializer

namespace com.renvonix.repository.app {

    public class DeleteFolderChangeItem : com.renvonix.utils.RepositoryChangeItem {
        private com.renvonix.admin.UserContext userContext;
        private String folderReference;
        private com.renvonix.repository.IRepository repository;
        private com.renvonix.repository.client.RepositoryContext repositoryContext;
        /// <summary>
        /// Set only by the first apply and reused by every later redo and unapply, because redo's
        /// return value is not read here.
        /// </summary>
        private com.renvonix.repository.RecycledFolderThumbnail recycledThumbnail;
        private String recycledParentReference;
        /// <summary>
        /// Filled by each apply from the cache removal, so unapply relies on an apply having run
        /// before it.
        /// </summary>
        private com.renvonix.repository.FolderThumbnail originalFolder;
        private String originalParentReference;
        /// <summary>
        /// Starts true; it is cleared only after the server delete returns, so a failed first
        /// delete is retried as a delete rather than a redo.
        /// </summary>
        private bool isFirstApply;
        private com.renvonix.utils.Guid browserID;

        [JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
        [JavaFlags(0)]
        public DeleteFolderChangeItem(com.renvonix.utils.Guid browserID, String undoText, String redoText, com.renvonix.admin.UserContext userContext, String folderReference, com.renvonix.repository.IRepository repository) : 
                base(undoText, redoText, true) {
            this.isFirstApply = true;
            this.userContext = userContext;
            this.browserID = browserID;
            this.folderReference = folderReference;
            this.repository = repository;
            this.repositoryContext = com.renvonix.repository.client.RepositoryContext.getSingleton();
            // Parsing the deleted folder's own reference gives its parent, which is where unapply
            // re-inserts the folder.
            com.renvonix.repository.ReferenceParser parser = new com.renvonix.repository.ReferenceParser(folderReference);
            this.originalParentReference = parser.getParentFolderReference();
            // The recycle-bin reference is the repository's reference template with the
            // recycle-bin folder appended to the path.
            parser = new com.renvonix.repository.ReferenceParser(this.repositoryContext.getReferenceTemplate(repository));
            parser.addFolderToPath(com.renvonix.repository.IRepository.RECYCLE_BIN_FOLDER);
            this.recycledParentReference = parser.getReference();
        }

        [JavaThrownExceptions("1;java/lang/Exception;")]
        [JavaFlags(4)]
        public override Object implementApply() {
            com.renvonix.repository.Thumbnail[] deletedThumbs;
            com.fenvovio.jgl.Sequence foldersInFolder;
            java.util.Enumeration enumeration;
            com.renvonix.repository.FolderThumbnail folderThumb;
            com.renvonix.repository.ItemThumbnail itemThumb;
            if (this.isFirstApply) {
                com.renvonix.repository.IRepository targetRepository = this.repository;
                com.renvonix.admin.UserContext currentUser = this.userContext;
                com.renvonix.utils.Guid currentBrowser = this.browserID;
                String[] folderReferences = new String[1];
                folderReferences[0] = this.folderReference;
                com.renvonix.repository.RepositoryReference[] itemReferences = new com.renvonix.repository.RepositoryReference[0];
                // A single folder reference and an empty item array are sent, and the transaction
                // ID ties this delete to the later redo and undo calls.
                deletedThumbs = (targetRepository.deleteToRecycleBin(currentUser, currentBrowser, folderReferences, itemReferences, this.getTransactionID()));
                // Only one folder is deleted, so the first returned thumbnail is taken as its
                // recycled form.
                this.recycledThumbnail = ((com.renvonix.repository.RecycledFolderThumbnail)deletedThumbs[0]);
                this.isFirstApply = false;
            }
            else {
                this.repository.redo(this.userContext, this.browserID, this.getTransactionID());
            }
            // Removing the folder from the cache also hands back its cached thumbnail, whose
            // children are moved next.
            this.originalFolder = (this.repositoryContext.removeFolder(this.folderReference));
            foldersInFolder = this.originalFolder.getFolders();
            enumeration = foldersInFolder.elements();
            // Each child folder is detached from the original thumbnail and attached to the
            // recycled one, so the cached subtree follows the folder into the bin.
            while (enumeration.hasMoreElements()) {
                folderThumb = (com.renvonix.repository.FolderThumbnail)enumeration.nextElement();
                folderThumb.remove();
                this.recycledThumbnail.addFolder(folderThumb);
            }
            foldersInFolder = this.originalFolder.getItems();
            enumeration = foldersInFolder.elements();
            while (enumeration.hasMoreElements()) {
                itemThumb = (com.renvonix.repository.ItemThumbnail)enumeration.nextElement();
                itemThumb.remove();
                this.recycledThumbnail.addItem(itemThumb);
            }
            // The recycled folder, now holding the moved children, is inserted under the
            // recycle-bin reference.
            this.repositoryContext.addCopiedFolder(this.recycledParentReference, this.recycledThumbnail);
            return null;
        }

        [JavaThrownExceptions("1;java/lang/Exception;")]
        [JavaFlags(4)]
        public override Object implementUnapply() {
            // The server-side undo runs before the cache is touched, so if it throws the cache
            // still shows the folder in the bin.
            this.repository.undo(this.userContext, this.browserID, this.getTransactionID());
            // The recycled copy is dropped from the cache before its children are moved back to
            // the original thumbnail.
            this.repositoryContext.removeFolder(this.recycledThumbnail.getReference());
            com.fenvovio.jgl.Sequence foldersInFolder = (this.recycledThumbnail.getFolders());
            java.util.Enumeration enumeration = foldersInFolder.elements();
            while (enumeration.hasMoreElements()) {
                com.renvonix.repository.FolderThumbnail folderThumb = ((com.renvonix.repository.FolderThumbnail)enumeration.nextElement());
                folderThumb.remove();
                this.originalFolder.addFolder(folderThumb);
            }
            foldersInFolder = this.recycledThumbnail.getItems();
            enumeration = foldersInFolder.elements();
            while (enumeration.hasMoreElements()) {
                com.renvonix.repository.ItemThumbnail itemThumb = ((com.renvonix.repository.ItemThumbnail)enumeration.nextElement());
                itemThumb.remove();
                this.originalFolder.addItem(itemThumb);
            }
            // The original thumbnail is re-added under the parent worked out in the constructor.
            this.repositoryContext.addCopiedFolder(this.originalParentReference, this.originalFolder);
            return null;
        }

        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public new virtual Object MemberwiseClone() {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override String ToString() {
            return ObjectImpl.jloToString(this);
        }
    }
}
