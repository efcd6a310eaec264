/*
 * Models one folder in a tree of repository thumbnails. It keeps the folder's name, lists of child
 * folders and items, flags for whether subfolders and items were loaded, whether reading is
 * allowed and whether the node was expanded. Children are linked through setParent, and
 * buildNameComponent walks that parent chain upward to assemble the folder's reference, which
 * isRootFolder and getRepositoryIdentifier then parse. addFolder and addItem keep both lists in
 * name order, and addItem also rejects duplicates. Cloning rebuilds the subtree through those same
 * add methods, so the copy is re-sorted and its children point at the new nodes.
 */
using System;
using java.io;
using com.fenvovio.jgl;
using com.renvonix.os;
using com.renvonix.net;
using com.renvonix.utils;
using com.ms.vjsharp.cor;

namespace com.renvonix.repository
{
    /// <java-interfaces>System.ICloneable</java-interfaces>
    public class FolderThumbnail : com.renvonix.repository.Thumbnail, System.ICloneable
    {
        private System.String name;
        /// <summary>
        /// Child folders, kept in upper-cased name order by addFolder; null until the first add or
        /// getFolders call.
        /// </summary>
        private com.fenvovio.jgl.SList folders;
        /// <summary>
        /// Child items in name order without upper-casing; created lazily like the folder list.
        /// </summary>
        private com.fenvovio.jgl.SList items;
        private bool subfoldersLoaded;
        private bool itemsLoaded;
        /// <summary>
        /// Set to true by the constructor and changed only through setCanRead.
        /// </summary>
        private bool readAllowed;

        /// <summary>
        /// Not serialized, so a deserialized folder reports false from hasBeenExpanded until
        /// wasExpanded is called again.
        /// </summary>
        [NonSerialized]
        [JavaFlags(130)]
        private bool expanded;

        /// <java-throws>
        /// com.renvonix.repository.RepositoryException
        /// </java-throws>
        public FolderThumbnail(System.String name, System.Boolean isReference)
        {
            // Here the name is a full reference and must name a folder, not an item. Its parent
            // part becomes the prepath used by buildNameComponent, and only the last folder
            // segment is kept as the name.
            if (isReference)
            {
                com.renvonix.repository.ReferenceParser referenceParser = new com.renvonix.repository.ReferenceParser(name);
                if (referenceParser.getItemName() != null)
                {
                    throw new com.renvonix.repository.RepositoryException("ERR_REPO_NO_FOLDER_PATH_NAME", true);
                }
                setPrepath(referenceParser.getParentFolderReference());
                this.name = referenceParser.getFolderName();
            }
            else
            {
                // Plain names get no prepath, so buildNameComponent starts from the parent chain
                // or from this name alone.
                com.renvonix.repository.ReferenceParser.validateFolderName(name);
                this.name = name;
            }
            readAllowed = true;
        }

        /// <java-throws>
        /// com.renvonix.repository.RepositoryException
        /// </java-throws>
        [JavaFlags(/*FLAG#PROTECTED*/ 4)]
        public FolderThumbnail(System.String name)
            : this(name, false)
        {
        }

        /// <java-throws>
        /// com.renvonix.repository.RepositoryException
        /// </java-throws>
        public virtual void addFolder(com.renvonix.repository.FolderThumbnail folder)
        {
            folder.setParent(this);
            if (folders == null)
            {
                com.fenvovio.jgl.SList sList = new com.fenvovio.jgl.SList();
                folders = sList;
            }
            else
            {
                com.fenvovio.jgl.SListIterator sListIterator = folders.begin();
                // Names are compared upper-cased, and the new folder goes before the first
                // existing folder that sorts after it. Equal names do not stop the scan, so
                // duplicate folder names are allowed and a new one lands after its twins. Adding
                // beta to Alpha, Gamma compares BETA with ALPHA (greater, advance) and with GAMMA
                // (less), so it is inserted before Gamma.
                while (!sListIterator.Equals(folders.end()))
                {
                    com.renvonix.repository.FolderThumbnail folderThumbnail = (com.renvonix.repository.FolderThumbnail)sListIterator.get();
                    System.Int32 comparison = com.renvonix.utils.StringUtil.compare(folder.getName().ToUpper(), folderThumbnail.getName().ToUpper());
                    if (comparison < 0)
                    {
                        folders.insert(sListIterator, folder);
                        return;
                    }
                    sListIterator.advance();
                }
            }
            // Reached when the list was just created or no existing name sorts after the new one,
            // so the folder is appended at the end.
            folders.add(folder);
        }

        /// <java-throws>
        /// com.renvonix.repository.RepositoryException
        /// </java-throws>
        public virtual void addItem(com.renvonix.repository.ItemThumbnail item)
        {
            // The parent is set before the duplicate check, so an item rejected below already
            // points at this folder.
            item.setParent(this);
            if (items == null)
            {
                com.fenvovio.jgl.SList sList = new com.fenvovio.jgl.SList();
                items = sList;
            }
            else
            {
                com.fenvovio.jgl.SListIterator sListIterator = items.begin();
                while (!sListIterator.Equals(items.end()))
                {
                    com.renvonix.repository.ItemThumbnail itemThumbnail = (com.renvonix.repository.ItemThumbnail)sListIterator.get();
                    // A match by Equals counts as a duplicate unless both sides are file
                    // references with different item references. Only that case continues to the
                    // ordering check.
                    if (itemThumbnail.Equals(item))
                    {
                        if (itemThumbnail.getRepositoryReference().isFileReference() && item.getRepositoryReference().isFileReference())
                        {
                            if (com.ms.vjsharp.lang.StringImpl.equals(itemThumbnail.getRepositoryReference().getItemReference(), item.getRepositoryReference().getItemReference()))
                            {
                                throw new com.renvonix.repository.RepositoryException("ERR_REPO_ITEM_NAME_ALREADY_EXISTS_IN_FOLDER", item.getName());
                            }
                        }
                        else
                        {
                            throw new com.renvonix.repository.RepositoryException("ERR_REPO_ITEM_NAME_ALREADY_EXISTS_IN_FOLDER", item.getName());
                        }
                    }
                    // Unlike folders, item names are compared without upper-casing.
                    System.Int32 comparison = com.renvonix.utils.StringUtil.compare(item.getName(), itemThumbnail.getName());
                    if (comparison < 0)
                    {
                        items.insert(sListIterator, item);
                        return;
                    }
                    sListIterator.advance();
                }
            }
            items.add(item);
        }

        public virtual bool canRead()
        {

            return readAllowed;
        }

        public new virtual System.Object MemberwiseClone()
        {

            try
            {
                // Only the name, the expanded flag and the cloned children carry over. readAllowed
                // starts true, both loaded flags start false, and setPrepath is not called.
                com.renvonix.repository.FolderThumbnail folderThumbnail = new com.renvonix.repository.FolderThumbnail(name);
                folderThumbnail.expanded = expanded;
                if (folders != null)
                {
                    java.util.Enumeration enumeration = folders.elements();

                    while (enumeration.hasMoreElements())
                    {
                        com.renvonix.repository.FolderThumbnail childFolder = (com.renvonix.repository.FolderThumbnail)enumeration.nextElement();
                        // Each child is cloned recursively and re-added through addFolder, which
                        // re-sorts it and sets its parent to the new copy. A child whose own clone
                        // returned null is skipped.
                        com.renvonix.repository.FolderThumbnail childClone = (com.renvonix.repository.FolderThumbnail)childFolder.MemberwiseClone();
                        if (childClone != null)
                        {

                            folderThumbnail.addFolder(childClone);
                        }
                    }
                }
                if (items != null)
                {
                    java.util.Enumeration enumeration = items.elements();

                    while (enumeration.hasMoreElements())
                    {
                        com.renvonix.repository.ItemThumbnail itemThumbnail = (com.renvonix.repository.ItemThumbnail)enumeration.nextElement();
                        com.renvonix.repository.ItemThumbnail itemClone = (com.renvonix.repository.ItemThumbnail)itemThumbnail.MemberwiseClone();
                        if (itemClone != null)
                        {

                            // Items go through addItem, so the duplicate check runs again, and a
                            // RepositoryException from it ends the whole clone.
                            folderThumbnail.addItem(itemClone);
                        }
                    }
                }
                return folderThumbnail;
            }
            catch (com.renvonix.repository.RepositoryException)
            {

                // A RepositoryException from the constructor or from re-adding children makes the
                // whole clone null rather than partial.
                return null;
            }
        }

        public virtual com.fenvovio.jgl.Sequence getFolders()
        {

            // The returned sequence is the live list, so callers never get null and their changes
            // alter this folder directly.
            if (folders == null)
            {

                com.fenvovio.jgl.SList sList = new com.fenvovio.jgl.SList();
                folders = sList;
            }
            return folders;
        }

        public virtual void setFolders(com.fenvovio.jgl.Sequence sequence)
        {
            // The sequence must be an SList or the cast throws. Unlike setItems, the folders are
            // not reparented, so their parent links stay as they were.
            folders = (com.fenvovio.jgl.SList)sequence;
        }

        public virtual com.fenvovio.jgl.Sequence getItems()
        {

            if (items == null)
            {

                com.fenvovio.jgl.SList sList = new com.fenvovio.jgl.SList();
                items = sList;
            }
            return items;
        }

        public virtual void setItems(com.fenvovio.jgl.Sequence sequence)
        {

            // Same cast rule as setFolders. Each item is then pointed at this folder, with no
            // sorting or duplicate check.
            items = (com.fenvovio.jgl.SList)sequence;
            for (java.util.Enumeration enumeration = sequence.elements(); enumeration.hasMoreElements(); )
            {

                com.renvonix.repository.ItemThumbnail itemThumbnail = (com.renvonix.repository.ItemThumbnail)enumeration.nextElement();
                itemThumbnail.setParent(this);
            }
        }

        public virtual System.String getName()
        {

            return name;
        }

        public virtual void setName(System.String name)
        {

            this.name = name;
        }

        public virtual bool hasBeenExpanded()
        {

            return expanded;
        }

        public virtual bool haveSubfoldersBeenLoaded()
        {

            return subfoldersLoaded;
        }

        public virtual bool haveItemsBeenLoaded()
        {

            return itemsLoaded;
        }

        public virtual bool isRecycleBin()
        {

            // Case-sensitive comparison of the name with the repository's recycle bin folder name;
            // where the folder sits is not checked.
            return com.ms.vjsharp.lang.StringImpl.equals(name, com.renvonix.repository.IRepository.RECYCLE_BIN_FOLDER);
        }

        /// <java-throws>
        /// com.renvonix.repository.RepositoryException
        /// </java-throws>
        public virtual bool isRootFolder()
        {

            // The inherited reference is parsed afresh on every call.
            string reference = getReference();
            com.renvonix.repository.ReferenceParser referenceParser = new com.renvonix.repository.ReferenceParser(reference);
            return referenceParser.isRootFolder();
        }

        /// <java-throws>
        /// com.renvonix.repository.RepositoryException
        /// </java-throws>
        public virtual com.renvonix.repository.RepositoryIdentifier getRepositoryIdentifier()
        {
            java.lang.StringBuffer nameBuffer = new java.lang.StringBuffer();
            // The reference is assembled from the parent chain, ending in this folder's name and a
            // slash, then parsed for the repository identifier.
            buildNameComponent(nameBuffer);
            String reference = nameBuffer.ToString();
            com.renvonix.repository.ReferenceParser referenceParser = new com.renvonix.repository.ReferenceParser(reference);
            return referenceParser.getRepositoryIdentifier();
        }

        public virtual void remove()
        {

            // Only removes this folder from the parent's folder list. A folder without a parent is
            // left alone, and this folder's own parent link is not cleared.
            com.renvonix.repository.FolderThumbnail parent = (com.renvonix.repository.FolderThumbnail)getParent();
            if (parent != null)
            {
                parent.removeFolder(this);
                return;
            }
        }

        public virtual void setCanRead(bool canRead)
        {

            this.readAllowed = canRead;
        }

        public virtual void setHaveSubfoldersBeenLoaded(bool haveBeenLoaded)
        {

            this.subfoldersLoaded = haveBeenLoaded;
        }

        public virtual void setHaveItemsBeenLoaded(bool haveBeenLoaded)
        {

            this.itemsLoaded = haveBeenLoaded;
        }

        public virtual void wasExpanded()
        {

            expanded = true;
        }

        [JavaFlags(/*FLAG#PROTECTED*/ 4)]
        public override void buildNameComponent(java.lang.StringBuffer nameBuffer)
        {
            // The chain is walked upward first, so the outermost component is written first, and
            // only the topmost folder adds its prepath. For a top folder Designs with no prepath
            // and a child Parts, the child produces Designs/Parts/.
            if (getParent() != null)
            {
                getParent().buildNameComponent(nameBuffer);
            }
            else if (getPrepath() != null)
            {
                nameBuffer.append(getPrepath());
            }
            nameBuffer.append(new java.lang.StringBuffer().append(name).append("/").ToString());
        }

        [JavaFlags(/*FLAG#PROTECTED*/ 4)]
        public virtual void removeFolder(com.renvonix.repository.FolderThumbnail folderToRemove)
        {

            // remove returns how many matching entries were dropped. A count above one is only
            // reported on standard output. folders must already exist here.
            System.Int32 removedCount = folders.remove(folderToRemove);
            if (removedCount > 1)
            {

                java.lang.System.@out.println("WARNING: removeFolder() removed more that 1 folder");
                return;
            }
        }

        [JavaFlags(/*FLAG#PROTECTED*/ 4)]
        public virtual void removeItem(com.renvonix.repository.ItemThumbnail itemToRemove)
        {

            // Same rule as removeFolder, applied to the item list; items must already exist.
            System.Int32 removedCount = items.remove(itemToRemove);
            if (removedCount > 1)
            {

                java.lang.System.@out.println("WARNING: removeItem() removed more that 1 item");
                return;
            }
        }

        public override void dump()
        {
            // Prints this folder's name, then each subfolder's full dump depth-first, then each
            // item's dump.
            java.lang.StringBuffer stringBuffer0_ = new java.lang.StringBuffer();
            java.lang.StringBuffer stringBuffer1_ = stringBuffer0_.append("FolderThumbnail:name=");
            String string2_ = name;
            java.lang.StringBuffer stringBuffer3_ = stringBuffer1_.append(string2_);
            java.lang.System.@out.println(stringBuffer3_.ToString());
            if (folders != null)
            {
                for (com.fenvovio.jgl.SListIterator sListIterator = folders.begin(); !sListIterator.Equals(folders.end()); sListIterator.advance())
                {
                    com.renvonix.repository.FolderThumbnail folderThumbnail = (com.renvonix.repository.FolderThumbnail)sListIterator.get();
                    folderThumbnail.dump();
                }
            }
            if (items != null)
            {
                for (com.fenvovio.jgl.SListIterator sListIterator = items.begin(); !sListIterator.Equals(items.end()); sListIterator.advance())
                {
                    com.renvonix.repository.ItemThumbnail itemThumbnail = (com.renvonix.repository.ItemThumbnail)sListIterator.get();
                    itemThumbnail.dump();
                }
            }
        }

    	object System.ICloneable.Clone()
    	{
    		// Uses the rebuilding MemberwiseClone above, so ICloneable callers also get a deep
    		// copy or null.
    		return MemberwiseClone();
    	}
    }
}
