/*
 * Wraps one repository item thumbnail as a COM-visible folder item for automation clients, and
 * forwards each operation to the shared RepositoryContext singleton and to the IRepository that
 * owns the item's parent folder. Most methods find that repository from the parent folder's
 * identifier, call it, and then update the client-side context so both agree. Failures are caught,
 * wrapped as a Throwable and passed to the ExceptionMap singleton; if that returns, the method
 * returns null, false or a partial result. Security methods read the item's policy, change it
 * through inherited RenvonixAccessible helpers and write it back with setItemPolicy. The root
 * given to the constructor is passed on to every wrapper this class creates, such as parent
 * folders, copies, constituent lists and sessions.
 */
using com.ms.com;

namespace com.renvonix.automation 
{

/**
 * Type: RenvonixFolderItem
 **/
[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
[System.Runtime.InteropServices.ComVisible(true)]
[com.ms.vjsharp.cor.JavaInterfaces("3;com/ms/com/IUnknown;ValreVo/IADFolderItem;com/ms/vjsharp/com/ICOMAccessable;")]
public class RenvonixFolderItem : RenvonixAccessible, com.ms.com.IUnknown, ValreVo.IADFolderItem, com.ms.vjsharp.com.ICOMAccessable
{
    /// <summary>
    /// Root object handed on to every wrapper built here (parent folder, copied item, constituent
    /// list) and used to wrap opened sessions.
    /// </summary>
    private RenvonixRoot root;
    /// <summary>
    /// The wrapped item. Every operation takes its reference, name, profile, lock user or parent
    /// folder from this thumbnail, so it must have a FolderThumbnail parent.
    /// </summary>
    private com.renvonix.repository.ItemThumbnail folderItem;
    /// <summary>
    /// Cached .NET callable wrapper, created on first request by getNETCallableWrapper and reused
    /// after that.
    /// </summary>
    [System.NonSerialized]
    [com.ms.vjsharp.cor.JavaFlags(32898)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    private System.Object _ncw_obj = null;
    /// <summary>
    /// Stores both arguments and then records the repository identifier in the base class.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(0)]
    public RenvonixFolderItem(RenvonixRoot root, com.renvonix.repository.ItemThumbnail folderItem)
    {
        // Any failure, including a parent that is not a FolderThumbnail, goes to ExceptionMap; the
        // object may then exist without a repository identifier.
        try
        {
            this.root = root;
            this.folderItem = folderItem;
            // Must come after folderItem is assigned, because getRepositoryIdentifier reads the
            // item's parent folder.
            this.setRepositoryIdentifier(this.getRepositoryIdentifier());
        }
        catch (System.Exception ex)
        {
            java.lang.Throwable exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
            ExceptionMap.getSingleton().handleException(exception);
        }

    }

    /// <summary>
    /// Looks the item up through the client context and tries one more time on a
    /// RepositoryException. The static helper is used by EnumConstituents to turn each constituent
    /// reference into a thumbnail.
    /// </summary>
    public static com.renvonix.repository.ItemThumbnail getFolderItem(com.renvonix.repository.RepositoryReference repoReference)
    {
        com.renvonix.repository.client.RepositoryContext repoContext = com.renvonix.repository.client.RepositoryContext.getSingleton();
        try
        {
            return repoContext.getItem(repoReference);
        }
        catch (com.renvonix.repository.RepositoryException)
        {
            // Before the second attempt, the reference is parsed to get its folder reference, and
            // both the folder and that folder's items are requested for it.
            try
            {
                com.renvonix.repository.ReferenceParser refParser = new com.renvonix.repository.ReferenceParser(repoReference.getItemReference());
                com.renvonix.repository.FolderThumbnail folder = RenvonixRoot.getFolder(refParser.getFolderReference());
                com.renvonix.repository.FolderThumbnail folderItems = repoContext.getFoldersItems(refParser.getFolderReference());
                return repoContext.getItem(repoReference);
            }
            catch (com.renvonix.repository.RepositoryException re)
            {
                // A failure on the second attempt is handled but not rethrown here, so the method
                // returns null when handleException returns.
                ExceptionMap.getSingleton().handleException(re);
            }

        }

        // Reached only when both lookups failed and handleException returned; EnumConstituents
        // still adds this null to its list.
        return null;
    }

    /// <summary>
    /// Sends the note to the repository that owns the parent folder, under the current client user,
    /// for this item's reference.
    /// </summary>
    public virtual void AddNote(string subject, string description)
    {
        try
        {
            com.renvonix.repository.client.RepositoryContext repoContext = com.renvonix.repository.client.RepositoryContext.getSingleton();
            com.renvonix.repository.IRepository repo = repoContext.getRepository(((com.renvonix.repository.FolderThumbnail) this.folderItem.getParent()).getRepositoryIdentifier());
            repo.addNote(com.renvonix.client.ClientContext.getSingleton().getUserContext(), this.folderItem.getRepositoryReference(), subject, description);
        }
        catch (System.Exception ex)
        {
            java.lang.Throwable exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
            ExceptionMap.getSingleton().handleException(exception);
        }
    }

    /// <summary>
    /// Checks the item in through the client context with true as the second argument; the comment
    /// argument is not used in this call.
    /// </summary>
    public virtual void CheckIn(string comment)
    {
        try
        {
            com.renvonix.repository.client.RepositoryContext repoContext = com.renvonix.repository.client.RepositoryContext.getSingleton();
            repoContext.checkInItem(this.folderItem, true);
        }
        catch (System.Exception ex)
        {
            java.lang.Throwable exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
            ExceptionMap.getSingleton().handleException(exception);
        }
    }

    /// <summary>
    /// Checks the item out through the client context, with true as the second argument.
    /// </summary>
    public virtual void CheckOut()
    {
        try
        {
            com.renvonix.repository.client.RepositoryContext repoContext = com.renvonix.repository.client.RepositoryContext.getSingleton();
            repoContext.checkOutItem(this.folderItem, true);
        }
        catch (System.Exception ex)
        {
            java.lang.Throwable exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
            ExceptionMap.getSingleton().handleException(exception);
        }
    }

    /// <summary>
    /// Copies this item into the destination folder's repository and wraps the first copied item.
    /// If the copy fails the handled exception leaves item null, and null is returned.
    /// </summary>
    public virtual ValreVo.IADFolderItem Copy(ValreVo.IADFolder pDestination, string newItemName)
    {
        // Stays null unless the copy returns at least one thumbnail; the null check below depends
        // on this.
        com.renvonix.repository.ItemThumbnail item = null;
        try
        {
            com.renvonix.repository.client.RepositoryContext repoContext = com.renvonix.repository.client.RepositoryContext.getSingleton();
            // The destination folder's reference string is used as the copy target, and its
            // repository is looked up by name, so the copy can go to a different repository.
            string repoDestination = pDestination.Reference;
            ValreVo.IADRepository repo = pDestination.Repository;
            com.renvonix.repository.IRepository repoDest = repoContext.getRepositoryByName(repo.Name);
            // One source reference and an empty property list are passed; the two strings are
            // given as they stand.
            com.renvonix.repository.app.CopyChangeItem cScript = new com.renvonix.repository.app.CopyChangeItem("undo", "redo", new com.renvonix.repository.RepositoryReference[] { this.folderItem.getRepositoryReference() }, new string[] {}, repoDestination, repoDest);
            // Only the first returned element is used; it is cast to ItemThumbnail, and a cast
            // failure is handled like any other failure.
            item = (com.renvonix.repository.ItemThumbnail) cScript.doCopyForAutomation()[0];
        }
        catch (System.Exception ex)
        {
            java.lang.Throwable exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
            ExceptionMap.getSingleton().handleException(exception);
        }

        if (item == null)
            return null;
        // The copy is wrapped with the same root as this item.
        return new RenvonixFolderItem(this.root, item);
    }

    /// <summary>
    /// Deletes in two steps: items outside the recycle bin are moved into it, and items already
    /// inside it are removed permanently. In both cases the repository is changed first and the
    /// client context second, so the context changes only if the repository call succeeded.
    /// </summary>
    public virtual void Delete()
    {
        try
        {
            com.renvonix.admin.UserContext userContext = com.renvonix.client.ClientContext.getSingleton().getUserContext();
            com.renvonix.repository.client.RepositoryContext repoContext = com.renvonix.repository.client.RepositoryContext.getSingleton();
            com.renvonix.repository.IRepository repo = repoContext.getRepository(((com.renvonix.repository.FolderThumbnail) this.folderItem.getParent()).getRepositoryIdentifier());
            // Builds the recycle bin reference from the repository's reference template with the
            // recycle bin folder added to its path.
            com.renvonix.repository.ReferenceParser refParser = new com.renvonix.repository.ReferenceParser(repoContext.getReferenceTemplate(repo));
            refParser.addFolderToPath(com.renvonix.repository.IRepository.RECYCLE_BIN_FOLDER);
            string recycleBin = refParser.getReference();
            // An item in the recycle bin or a folder under it is deleted permanently; any other
            // item is moved to the recycle bin first. The test compares the start of the item's
            // folder reference with the recycle bin reference.
            if (!new com.renvonix.repository.ReferenceParser(this.folderItem.getReference()).getFolderReference().StartsWith(recycleBin, System.StringComparison.Ordinal))
            {
                string[] properties;
                properties = new string[0];
                com.renvonix.repository.RepositoryReference[] items = new com.renvonix.repository.RepositoryReference[]{this.folderItem.getRepositoryReference()};

                // The result is indexed at 0 and cast to RecycledItemThumbnail, so it needs at
                // least one element of that type.
                com.renvonix.repository.Thumbnail[] recycledItems = repo.deleteToRecycleBin(userContext, null, properties, items, null);
                com.renvonix.repository.RecycledItemThumbnail recycledItem = (com.renvonix.repository.RecycledItemThumbnail) recycledItems[0];
                // Drops the original entry from the client context and adds the recycled thumbnail
                // under the recycle bin reference, so the local view matches the move.
                repoContext.removeItem(this.folderItem.getRepositoryReference());
                repoContext.addItem(recycleBin, recycledItem);
            }
            else
            {
                string[] properties;
                properties = new string[0];
                com.renvonix.repository.RepositoryReference[] items = new com.renvonix.repository.RepositoryReference[]{this.folderItem.getRepositoryReference()};

                // A permanent delete leaves nothing to add back, so only the removal from the
                // client context follows.
                repo.deletePermanently(userContext, null, properties, items);
                repoContext.removeItem(this.folderItem.getRepositoryReference());
            }
        }
        catch (System.Exception ex)
        {
            java.lang.Throwable exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
            ExceptionMap.getSingleton().handleException(exception);
        }
    }

    /// <summary>
    /// Asks the repository for this item's constituents and returns them wrapped in a
    /// RenvonixFolderItems built with the same root.
    /// </summary>
    public virtual ValreVo.IADFolderItems EnumConstituents()
    {
        // Filled inside the try block, so a failure partway through returns only the thumbnails
        // gathered before it.
        com.fenvovio.jgl.Array constituentThumbnails = new com.fenvovio.jgl.Array();
        try
        {
            com.renvonix.admin.UserContext userContext = com.renvonix.client.ClientContext.getSingleton().getUserContext();
            com.renvonix.repository.client.RepositoryContext repoContext = com.renvonix.repository.client.RepositoryContext.getSingleton();
            com.renvonix.repository.IRepository repo = repoContext.getRepository(((com.renvonix.repository.FolderThumbnail) this.folderItem.getParent()).getRepositoryIdentifier());
            com.fenvovio.jgl.Sequence constituents = repo.getConstituents(userContext, this.folderItem.getRepositoryReference());
            com.fenvovio.jgl.ForwardIterator c = constituents.start();
            while (!c.atEnd())
            {
                com.renvonix.utils.NameValuePair constituent = (com.renvonix.utils.NameValuePair)c.get();

                // Uses the pair's value as the version reference string unless it is empty, and
                // falls back to the name. For example, value "" with name "A" uses "A"; a
                // non-empty value always wins.
                string constituentID = (string) ((((string)constituent.getValue()).Length <= 0) ? constituent.getName() : constituent.getValue());

                com.renvonix.repository.RepositoryVersionReference idRVR = com.renvonix.repository.RepositoryVersionReference.fromString(constituentID);

                // Resolves the parsed version reference through getFolderItem, which retries once
                // and may give null.
                com.renvonix.repository.ItemThumbnail thumb = RenvonixFolderItem.getFolderItem(idRVR);

                // The result is added even when it is null, so the list keeps one entry per
                // constituent.
                constituentThumbnails.pushBack(thumb);

                ((com.fenvovio.jgl.InputIterator)c).advance();
            }

        }
        catch (System.Exception ex)
        {
            java.lang.Throwable exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
            ExceptionMap.getSingleton().handleException(exception);
        }

        return new RenvonixFolderItems(this.root, constituentThumbnails);
    }

    /// <summary>
    /// Reads the version ID straight from the thumbnail with no repository call and no exception
    /// handling.
    /// </summary>
    public virtual int get_CurrentVersionID()
    {
        return this.folderItem.getCurrentVersionID();
    }

    /// <summary>
    /// Maps the profile's secureObjectType and subType integers to an automation subtype. Types 4,
    /// 8, 32 and 64 map directly. Type 2 needs subType 2, 1, 4, 8 or 16, and type 16 needs subType
    /// 8 or 16. Anything else throws. For example, 2 with subType 1 gives Assembly, and 16 with
    /// subType 2 matches nothing and throws.
    /// </summary>
    public virtual ValreVo.ADObjectSubType get_ItemType()
    {
        // This starting value is returned only when a case also sets typeFound, so it never
        // applies to an unmatched type.
        ValreVo.ADObjectSubType subType = ValreVo.ADObjectSubType.ADSubType_Scripting;
        bool typeFound = false;
        com.renvonix.utils.Profile profile = this.folderItem.getProfile();
        java.lang.Integer secureObject = (java.lang.Integer) profile.getValue("secureObjectType");

        java.lang.Integer subtype = (java.lang.Integer) profile.getValue("subType");

        // A missing secureObjectType leaves typeFound false, which leads to the throw below.
        if (secureObject != null)
        {
            int objectType = secureObject.intValue();
            switch (objectType)
            {
                case 4:
                    subType = ValreVo.ADObjectSubType.ADSubType_Drawing;
                    typeFound = true;
                    break;

                case 8:
                    subType = ValreVo.ADObjectSubType.ADSubType_Folder;
                    typeFound = true;
                    break;

                case 32:
                    subType = ValreVo.ADObjectSubType.ADSubType_Scripting;
                    typeFound = true;
                    break;

                case 64:
                    subType = ValreVo.ADObjectSubType.ADSubType_BOM;
                    typeFound = true;
                    break;

                case 2:
                    // A null subType, or one not listed here, leaves typeFound false, so the
                    // method throws.
                    if (subtype != null)
                    {
                        if (subtype.intValue() == 2)
                        {
                            subType = ValreVo.ADObjectSubType.ADSubType_Part;
                            typeFound = true;
                        }
                        else if (subtype.intValue() == 1)
                        {
                            subType = ValreVo.ADObjectSubType.ADSubType_Assembly;
                            typeFound = true;
                        }
                        else if (subtype.intValue() == 4)
                        {
                            subType = ValreVo.ADObjectSubType.ADSubType_PartPartial;
                            typeFound = true;
                        }
                        else if (subtype.intValue() == 8)
                        {
                            subType = ValreVo.ADObjectSubType.ADSubType_AssemblyPartial;
                            typeFound = true;
                        }
                        else if (subtype.intValue() == 16)
                        {
                            subType = ValreVo.ADObjectSubType.ADSubType_AssemblyDocument;
                            typeFound = true;
                        }
                    }
                    break;

                case 16:
                    // Only the two partial and document subtypes are accepted here; a part or
                    // assembly subtype under this type throws.
                    if (subtype != null)
                    {
                        if (subtype.intValue() == 8)
                        {
                            subType = ValreVo.ADObjectSubType.ADSubType_AssemblyPartial;
                            typeFound = true;
                        }
                        else if (subtype.intValue() == 16)
                        {
                            subType = ValreVo.ADObjectSubType.ADSubType_AssemblyDocument;
                            typeFound = true;
                        }
                    }
                    break;

            }
        }

        // This exception is not caught here. Open and Withdraw call this method inside their own
        // try blocks and so route it to ExceptionMap.
        if (!typeFound)
            throw ExceptionMap.getSingleton().getCustomException(-2147220981);
        return subType;
    }

    public virtual string get_Name()
    {
        return this.folderItem.getName();
    }

    public virtual string get_Reference()
    {
        // Gives the reference in archivable string form, not the item's display path.
        return this.folderItem.getRepositoryReference().toArchivableString();
    }

    public virtual ValreVo.IADFolder get_ParentFolder()
    {
        // Builds a new folder wrapper on each call; no instance is cached.
        return new RenvonixFolder(this.root, (com.renvonix.repository.FolderThumbnail) this.folderItem.getParent());
    }

    public virtual ValreVo.IADRoot get_Root()
    {
        return this.root;
    }

    public virtual ValreVo.ADObjectType get_Type()
    {
        return ValreVo.ADObjectType.ADType_FolderItem;
    }

    /// <summary>
    /// Treated as checked in exactly when the thumbnail has no lock user.
    /// </summary>
    public virtual bool IsCheckedIn()
    {
        return (this.folderItem.getLockUser() != null) ? false : true;
    }

    /// <summary>
    /// Replaces both out selectors with new ones before delegating to the inherited check with this
    /// item's current policy, so callers get fresh selectors even when the check fails and false is
    /// returned.
    /// </summary>
    public virtual bool IsAccessibleToRole(ValreVo.IADTeamRole pRole, ref ValreVo.IPermissionSelector ppPermissions, ref ValreVo.INotificationSelector ppNotifications)
    {
        try
        {
            ppPermissions = new PermissionSelector();
            ppNotifications = new NotificationSelector();
            return this.IsAccessibleToRole(this.getSecureObjectPolicy(), pRole, ref ppPermissions, ref ppNotifications);
        }
        catch (System.Exception ex)
        {
            java.lang.Throwable exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
            ExceptionMap.getSingleton().handleException(exception);
        }

        return false;
    }

    /// <summary>
    /// Same pattern as IsAccessibleToRole, for a team.
    /// </summary>
    public virtual bool IsAccessibleToTeam(ValreVo.IADTeam pTeam, ref ValreVo.IPermissionSelector ppPermissions, ref ValreVo.INotificationSelector ppNotifications)
    {
        try
        {
            ppPermissions = new PermissionSelector();
            ppNotifications = new NotificationSelector();
            return this.IsAccessibleToTeam(this.getSecureObjectPolicy(), pTeam, ref ppPermissions, ref ppNotifications);
        }
        catch (System.Exception ex)
        {
            java.lang.Throwable exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
            ExceptionMap.getSingleton().handleException(exception);
        }

        return false;
    }

    /// <summary>
    /// Same pattern as IsAccessibleToRole, for a user.
    /// </summary>
    public virtual bool IsAccessibleToUser(ValreVo.IADUser pUser, ref ValreVo.IPermissionSelector ppPermissions, ref ValreVo.INotificationSelector ppNotifications)
    {
        try
        {
            ppPermissions = new PermissionSelector();
            ppNotifications = new NotificationSelector();
            return this.IsAccessibleToUser(this.getSecureObjectPolicy(), pUser, ref ppPermissions, ref ppNotifications);
        }
        catch (System.Exception ex)
        {
            java.lang.Throwable exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
            ExceptionMap.getSingleton().handleException(exception);
        }

        return false;
    }

    /// <summary>
    /// Labels the item in the owning repository and then records the label in the client context
    /// with the current time and the current user. The local record is written only if the
    /// repository call did not throw.
    /// </summary>
    public virtual void Label(string label)
    {
        try
        {
            com.renvonix.admin.UserContext userContext = com.renvonix.client.ClientContext.getSingleton().getUserContext();
            com.renvonix.repository.client.RepositoryContext repoContext = com.renvonix.repository.client.RepositoryContext.getSingleton();
            com.renvonix.repository.IRepository repo = repoContext.getRepository(((com.renvonix.repository.FolderThumbnail) this.folderItem.getParent()).getRepositoryIdentifier());
            com.renvonix.repository.RepositoryReference rr = this.folderItem.getRepositoryReference();
            repo.labelItem(userContext, new com.renvonix.repository.RepositoryReference[] {rr}, label);
            repoContext.labelItem(rr, new java.util.Date(java.lang.System.currentTimeMillis()), userContext.getUser(), label);
        }
        catch (System.Exception ex)
        {
            java.lang.Throwable exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
            ExceptionMap.getSingleton().handleException(exception);
        }
    }

    /// <summary>
    /// Returns null and makes no repository call.
    /// </summary>
    public virtual ValreVo.IADFolderItem Move(ValreVo.IADFolder pDestination, string newItemName)
    {
        return null;
    }

    /// <summary>
    /// Opens the item's current version in a session chosen by its subtype, and wraps that session
    /// through the root.
    /// </summary>
    public virtual ValreVo.IADSession Open()
    {
        try
        {
            com.renvonix.repository.client.RepositoryContext repoContext = com.renvonix.repository.client.RepositoryContext.getSingleton();
            // The current version is fetched before the subtype is checked, so a failed version
            // lookup is handled before any type error.
            com.renvonix.repository.RepositoryVersionReference rvr = repoContext.getCurrentVersion(this.folderItem.getRepositoryReference());
            RenvonixAPIHelper helper = new RenvonixAPIHelper();
            // A subtype that cannot be determined throws inside get_ItemType and is handled by the
            // catch below.
            switch (this.get_ItemType())
            {
                case ValreVo.ADObjectSubType.ADSubType_Part:
                case ValreVo.ADObjectSubType.ADSubType_Assembly:
                case ValreVo.ADObjectSubType.ADSubType_AssemblyPartial:
                case ValreVo.ADObjectSubType.ADSubType_AssemblyDocument:
                case ValreVo.ADObjectSubType.ADSubType_PartPartial:
                    com.renvonix.design.IDesignSession session = helper.openAssemblyOrPartRVR(rvr);
                    // A null session leaves the switch with break, and the method then returns
                    // null.
                    if (session != null)
                        return this.root.getSessionWrapper(session);
                    break;

                case ValreVo.ADObjectSubType.ADSubType_Drawing:
                    com.renvonix.drawing.IDrawingSession dsession = helper.OpenDrawingRVR(rvr);
                    if (dsession != null)
                        return this.root.getSessionWrapper(dsession);
                    break;

                case ValreVo.ADObjectSubType.ADSubType_BOM:
                    com.renvonix.BOM.IBOMTableSession bsession = helper.OpenBOMRVR(rvr);
                    if (bsession != null)
                        return this.root.getSessionWrapper(bsession);
                    break;

                // Scripting and Folder items have no session type here and throw a custom
                // exception, which the catch below handles.
                default:
                    throw ExceptionMap.getSingleton().getCustomException(-2147220981);
            }
        }
        catch (System.Exception ex)
        {
            java.lang.Throwable exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
            ExceptionMap.getSingleton().handleException(exception);
        }

        return null;
    }

    /// <summary>
    /// Renames on the server and then in the client context, and only when the new name differs
    /// from the current one by an exact, case-sensitive comparison.
    /// </summary>
    public virtual void Rename(string newItemName)
    {
        try
        {
            com.renvonix.repository.client.RepositoryContext repoContext = com.renvonix.repository.client.RepositoryContext.getSingleton();
            com.renvonix.repository.IRepository repo = repoContext.getRepository(((com.renvonix.repository.FolderThumbnail) this.folderItem.getParent()).getRepositoryIdentifier());
            string oldName = this.folderItem.getName();
            if (!oldName.Equals(newItemName))
            {
                // Runs before either rename, so an exception from name validation leaves both the
                // repository and the context unchanged.
                com.renvonix.repository.ReferenceParser.isNameValid(newItemName);
                repo.renameItem(this.getUserContext(), null, this.folderItem.getRepositoryReference(), newItemName, null);
                repoContext.renameItem(this.folderItem.getRepositoryReference(), newItemName);
            }

        }
        catch (System.Exception ex)
        {
            java.lang.Throwable exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
            ExceptionMap.getSingleton().handleException(exception);
        }
    }

    /// <summary>
    /// Always throws the custom exception from ExceptionMap; no repository call is made.
    /// </summary>
    public virtual void Share(ValreVo.IADFolder pDestination, string newItemName)
    {
        throw ExceptionMap.getSingleton().getCustomException(-2147220729);
    }

    /// <summary>
    /// Makes the same checkInItem call, with the same arguments, as CheckIn.
    /// </summary>
    public virtual void UndoCheckOut()
    {
        try
        {
            com.renvonix.repository.client.RepositoryContext repoContext = com.renvonix.repository.client.RepositoryContext.getSingleton();
            repoContext.checkInItem(this.folderItem, true);
        }
        catch (System.Exception ex)
        {
            java.lang.Throwable exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
            ExceptionMap.getSingleton().handleException(exception);
        }
    }

    /// <summary>
    /// Copies the stored workspace file of a Scripting item to filename. Any other subtype throws
    /// ComFailException before the repository is called; that exception is caught and handled like
    /// any other failure.
    /// </summary>
    public virtual void Withdraw(string filename, bool checkOutFlag)
    {
        try
        {
            if (!this.get_ItemType().Equals(ValreVo.ADObjectSubType.ADSubType_Scripting))
            {
                throw new com.ms.com.ComFailException();
            }

            com.renvonix.repository.client.RepositoryContext repoContext = com.renvonix.repository.client.RepositoryContext.getSingleton();
            // checkOutFlag goes straight to the context, which also decides whether the item is
            // checked out while the workspace is fetched.
            com.renvonix.utils.ISerializedWorkspace script = repoContext.getCurrentWorkspace(this.folderItem.getRepositoryReference(), checkOutFlag);
            com.renvonix.net.Orb orb = com.renvonix.net.Orb.getSingleton();
            // The object is moved local first, then narrowed and cast to the concrete
            // SerializedWorkspace, whose storage file supplies the source path.
            orb.moveObjectLocal(script);
            com.renvonix.utils.SerializedWorkspace workspace = (com.renvonix.utils.SerializedWorkspace) orb.narrow(script);

            java.io.File serializedFile = workspace.getStorageFile();
            // Copies over any file already at filename.
            com.ms.wfc.io.File.copyOver(serializedFile.getAbsolutePath(), filename);
        }
        catch (System.Exception ex)
        {
            java.lang.Throwable exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
            ExceptionMap.getSingleton().handleException(exception);
        }
    }

    /// <summary>
    /// Starts from the policy's default user access mask and combines it with the selector through
    /// getAccessMask. The result is applied to the given users, teams and roles, and the policy is
    /// saved. Publishing, when asked for, runs only after the save succeeds.
    /// </summary>
    public virtual void setPermission(ValreVo.IObjectCollector pUsers, ValreVo.IObjectCollector pTeams, ValreVo.IObjectCollector pRoles, ValreVo.IPermissionSelector permission, bool publishingRepository)
    {
        try
        {
            com.renvonix.admin.SecureObjectPolicy policy = this.getSecureObjectPolicy();
            long pMask = policy.getDefaultUserAccessMask();
            this.setPermissionPolicy(policy, this.getAccessMask(pMask, permission), pUsers, pTeams, pRoles);
            this.getRepositoryLocal().setItemPolicy(this.getUserContext(), this.folderItem.getRepositoryReference(), policy);
            if (publishingRepository)
                this.Publish(pUsers, pTeams, pRoles);
        }
        catch (System.Exception ex)
        {
            java.lang.Throwable exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
            ExceptionMap.getSingleton().handleException(exception);
        }
    }

    /// <summary>
    /// Builds a notification mask from the folder default and the selector, applies it to the given
    /// users, teams and roles, and saves the policy.
    /// </summary>
    public virtual void setNotification(ValreVo.IObjectCollector pUsers, ValreVo.IObjectCollector pTeams, ValreVo.IObjectCollector pRoles, ValreVo.INotificationSelector notification)
    {
        try
        {
            com.renvonix.admin.SecureObjectPolicy policy = this.getSecureObjectPolicy();
            this.setNotificationPolicy(policy, this.getNotificationMask(RenvonixFolder.DEFAULT_NOTIFICATION, notification), pUsers, pTeams, pRoles);
            this.getRepositoryLocal().setItemPolicy(this.getUserContext(), this.folderItem.getRepositoryReference(), policy);
        }
        catch (System.Exception ex)
        {
            java.lang.Throwable exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
            ExceptionMap.getSingleton().handleException(exception);
        }
    }

    /// <summary>
    /// Sets a zero notification mask for the given users, teams and roles, and saves the policy.
    /// </summary>
    public virtual void ClearNotification(ValreVo.IObjectCollector pUsers, ValreVo.IObjectCollector pTeams, ValreVo.IObjectCollector pRoles)
    {
        try
        {
            com.renvonix.admin.SecureObjectPolicy policy = this.getSecureObjectPolicy();
            this.setNotificationPolicy(policy, 0L, pUsers, pTeams, pRoles);
            this.getRepositoryLocal().setItemPolicy(this.getUserContext(), this.folderItem.getRepositoryReference(), policy);
        }
        catch (System.Exception ex)
        {
            java.lang.Throwable exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
            ExceptionMap.getSingleton().handleException(exception);
        }
    }

    /// <summary>
    /// Clears notifications for every entry through the inherited helper and then saves the changed
    /// policy.
    /// </summary>
    public virtual void ClearNotificationToAll()
    {
        try
        {
            com.renvonix.admin.SecureObjectPolicy policy = this.getSecureObjectPolicy();
            this.ClearNotificationToAllPolicy(policy);
            this.getRepositoryLocal().setItemPolicy(this.getUserContext(), this.folderItem.getRepositoryReference(), policy);
        }
        catch (System.Exception ex)
        {
            java.lang.Throwable exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
            ExceptionMap.getSingleton().handleException(exception);
        }
    }

    /// <summary>
    /// Sets a zero permission mask for the given users, teams and roles and saves the policy.
    /// Unpublishing runs only after the save.
    /// </summary>
    public virtual void ClearPermission(ValreVo.IObjectCollector pUsers, ValreVo.IObjectCollector pTeams, ValreVo.IObjectCollector pRoles, bool unPublishingRepository)
    {
        try
        {
            com.renvonix.admin.SecureObjectPolicy policy = this.getSecureObjectPolicy();
            this.setPermissionPolicy(policy, 0L, pUsers, pTeams, pRoles);
            this.getRepositoryLocal().setItemPolicy(this.getUserContext(), this.folderItem.getRepositoryReference(), policy);
            if (unPublishingRepository)
                this.UnPublish(pUsers, pTeams, pRoles);
        }
        catch (System.Exception ex)
        {
            java.lang.Throwable exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
            ExceptionMap.getSingleton().handleException(exception);
        }
    }

    /// <summary>
    /// Clears every permission through the inherited helper, which also gets the unpublish flag,
    /// and then saves the policy.
    /// </summary>
    public virtual void ClearPermissionToAll(bool unPublishingRepository)
    {
        try
        {
            com.renvonix.admin.SecureObjectPolicy policy = this.getSecureObjectPolicy();
            this.ClearPermissionToAllPolicy(policy, unPublishingRepository);
            this.getRepositoryLocal().setItemPolicy(this.getUserContext(), this.folderItem.getRepositoryReference(), policy);
        }
        catch (System.Exception ex)
        {
            java.lang.Throwable exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
            ExceptionMap.getSingleton().handleException(exception);
        }
    }

    /// <summary>
    /// The identifier always comes from the parent folder, which must be a FolderThumbnail; a
    /// RepositoryException is passed to the caller.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(4)]
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
    public virtual com.renvonix.repository.RepositoryIdentifier getRepositoryIdentifier()
    {
        return ((com.renvonix.repository.FolderThumbnail) this.folderItem.getParent()).getRepositoryIdentifier();
    }

    /// <summary>
    /// Fetches the policy fresh from the repository on each call. The security methods change this
    /// copy and must save it with setItemPolicy for the change to persist.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(4)]
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
    public virtual com.renvonix.admin.SecureObjectPolicy getSecureObjectPolicy()
    {
        com.renvonix.repository.client.RepositoryContext repoContext = com.renvonix.repository.client.RepositoryContext.getSingleton();
        com.renvonix.repository.IRepository repo = repoContext.getRepository(this.getRepositoryIdentifier());
        return repo.getItemPolicy(this.getUserContext(), this.folderItem.getRepositoryReference(), null);
    }

    /// <summary>
    /// True when any of Administrate, CheckIn, CheckOut, Delete or Write is set.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(4)]
    public override bool isNotificationNonTrival(ValreVo.INotificationSelector notification)
    {
        return (notification.Administrate || notification.CheckIn || notification.CheckOut || notification.Delete || notification.Write) ? true : false;
    }

    /// <summary>
    /// True when any of Administrate, Delete, Read, ViewOnly or Write is set.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(4)]
    public override bool isPermissionNonTrival(ValreVo.IPermissionSelector permission)
    {
        return (permission.Administrate || permission.Delete || permission.Read || permission.ViewOnly || permission.Write) ? true : false;
    }

    /// <summary>
    /// Same repository lookup as the public methods, but failures are handled here and give null.
    /// </summary>
    private com.renvonix.repository.IRepository getRepositoryLocal()
    {
        try
        {
            com.renvonix.repository.client.RepositoryContext repoContext = com.renvonix.repository.client.RepositoryContext.getSingleton();
            return repoContext.getRepository(((com.renvonix.repository.FolderThumbnail) this.folderItem.getParent()).getRepositoryIdentifier());
        }
        catch (System.Exception ex)
        {
            java.lang.Throwable exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
            ExceptionMap.getSingleton().handleException(exception);
        }

        return null;
    }

    /// <summary>
    /// Returns the current version reference of the item, or null after a handled failure.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(0)]
    public virtual com.renvonix.repository.RepositoryVersionReference getRVR()
    {
        try
        {
            com.renvonix.repository.client.RepositoryContext repoContext = com.renvonix.repository.client.RepositoryContext.getSingleton();
            return repoContext.getCurrentVersion(this.folderItem.getRepositoryReference());
        }
        catch (System.Exception ex)
        {
            java.lang.Throwable exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
            ExceptionMap.getSingleton().handleException(exception);
        }

        return null;
    }

    /// <summary>
    /// Creates the wrapper on the first call and returns that same instance on later calls.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [com.ms.vjsharp.cor.JavaFlags(32769)]
    public virtual System.Object getNETCallableWrapper()
    {
        if (this._ncw_obj == null)
            this._ncw_obj = new RenvonixFolderItem_NCW(this);
        return this._ncw_obj;
    }
} //end of RenvonixFolderItem
} //end of namespace com.renvonix.automation
