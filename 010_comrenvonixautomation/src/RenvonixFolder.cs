/*
 * Wraps one repository folder thumbnail as a COM-visible folder object, so automation clients can
 * browse, copy, create, rename, delete and secure folders. Each operation takes the shared client
 * repository context singleton, acts on the repository for this folder's identifier, and then
 * updates the context's cached folder tree to match. Reads of items and sub-folders fill the
 * thumbnail lazily and replace the held thumbnail with the refreshed one. Permission and
 * notification edits change a policy object reached through the cached folder policy and then send
 * that cached policy back. Caught exceptions go to the ExceptionMap singleton instead of reaching
 * the caller.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using com.ms.com;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.com;





using ValreVo;


namespace com.renvonix.automation
{
	/// <summary>
	/// @version 1.0
	/// 
	/// </summary>
	[ComVisible(true), ClassInterface(ClassInterfaceType.None), JavaInterfaces("3;com/ms/com/IUnknown;ValreVo/IADFolder;com/ms/vjsharp/com/ICOMAccessable;")]
	public class RenvonixFolder : RenvonixAccessible, com.ms.com.IUnknown, ValreVo.IADFolder, com.ms.vjsharp.com.ICOMAccessable
	{
		/// <summary>
		/// Starting notification mask for setNotification; at 0 no notification bits are set before
		/// the selector is applied.
		/// </summary>
		public static long DEFAULT_ACCESS = 0L;
		public static long DEFAULT_NOTIFICATION = 0L;
		/// <summary>
		/// Root object handed to every folder, folder-collection and item-collection wrapper this
		/// class creates, and returned as-is by get_Root.
		/// </summary>
		private RenvonixRoot root = null;
		/// <summary>
		/// Wrapped thumbnail; the lazy loaders replace it with the refreshed thumbnail the
		/// repository context returns.
		/// </summary>
		private com.renvonix.repository.FolderThumbnail folder = null;
		/// <summary>
		/// Folder policy cache filled on first use by getFolderPolicy and then reused for the life
		/// of this wrapper.
		/// </summary>
		private com.renvonix.admin.SecureObjectPolicy foldPolicy;
		
		[JavaFlags(0)]
		public RenvonixFolder(RenvonixRoot root, com.renvonix.repository.FolderThumbnail folder) 
		{
			// Sets the base-class repository identifier from the thumbnail, so the fields must be
			// assigned before that call.
			try
			{
				this.root = root;
				this.folder = folder;
				setRepositoryIdentifier(getRepositoryIdentifier());
			}
			catch (System.Exception e)
			{
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				ExceptionMap.getSingleton().handleException(t);
			}
		}
		
		/// <summary>
		/// Copies this folder under the destination by building a copy change item that holds a
		/// single source reference and no repository references. The destination repository is
		/// resolved by name and its reference is the target. The first copied thumbnail is wrapped
		/// as the result, and it is renamed only if a name was given that differs from the copied
		/// name.
		/// </summary>
		public virtual ValreVo.IADFolder Copy(ValreVo.IADFolder pDestination, System.String newFolderName) 
		{
			com.renvonix.repository.FolderThumbnail newFolder = null;
			try
			{
				com.renvonix.repository.client.RepositoryContext rc = com.renvonix.repository.client.RepositoryContext.getSingleton();
				System.String name = pDestination.Repository.Name;
				System.String reference = pDestination.Reference;
				com.renvonix.repository.IRepository repos = rc.getRepositoryByName(name);
				System.String toRef = folder.getReference();
				System.String undo = "undo";
				System.String redo = "redo";
				com.renvonix.repository.RepositoryReference[] refsEmpty = new com.renvonix.repository.RepositoryReference[0];
				System.String[] fromRefs = new System.String[1];
				fromRefs[0] = toRef;
				com.renvonix.repository.app.CopyChangeItem cci = new com.renvonix.repository.app.CopyChangeItem(undo, redo, refsEmpty, fromRefs, reference, repos);
				newFolder = (com.renvonix.repository.FolderThumbnail)cci.doCopyForAutomation()[0];
			}
			catch (com.renvonix.repository.RepositoryException e)
			{
				ExceptionMap.getSingleton().handleException(e);
			}
			
			// If the copy threw, newFolder is still null here and the rename check below is
			// skipped.
			RenvonixFolder copyFolder = new RenvonixFolder(root, newFolder);
			// Example: newFolderName "Reports" when the copy is already named "Reports" causes no
			// rename; null or "" also keeps the copied name.
			if (newFolder != null && newFolderName != null && newFolderName.Length > 0 && !newFolderName.Equals(newFolder.getName()))
			{
				copyFolder.Rename(newFolderName);
			}
			return copyFolder;
		}
		
		/// <summary>
		/// Appends folderName to this folder's reference path, creates that folder for the current
		/// user, and registers it in the client cache under this folder's reference so later tree
		/// reads see it.
		/// </summary>
		public virtual ValreVo.IADFolder CreateSubFolder(System.String folderName) 
		{
			com.renvonix.repository.FolderThumbnail subFolder = null;
			try
			{
				com.renvonix.repository.client.RepositoryContext rc = com.renvonix.repository.client.RepositoryContext.getSingleton();
				com.renvonix.repository.IRepository repos = rc.getRepository(folder.getRepositoryIdentifier());
				
				com.renvonix.repository.ReferenceParser refParser = new com.renvonix.repository.ReferenceParser(folder.getReference());
				refParser.addFolderToPath(folderName);
				System.String toRef = refParser.getReference();
				subFolder = repos.createFolder(com.renvonix.client.ClientContext.getSingleton().getUserContext(), null, toRef);
				rc.addFolder(folder.getReference(), subFolder);
			}
			catch (com.renvonix.repository.RepositoryException e)
			{
				ExceptionMap.getSingleton().handleException(e);
			}
			
			return new RenvonixFolder(root, subFolder);
		}
		
		/// <summary>
		/// A folder whose reference already contains the recycle-bin folder name is deleted
		/// permanently. Any other folder is moved to the recycle bin, and the client cache is
		/// rebuilt to match: the old cached folder is removed and its children are moved under the
		/// recycled thumbnail.
		/// </summary>
		public virtual void  Delete() 
		{
			try
			{
				com.renvonix.admin.UserContext userContext = com.renvonix.client.ClientContext.getSingleton().getUserContext();
				com.renvonix.repository.client.RepositoryContext rc = com.renvonix.repository.client.RepositoryContext.getSingleton();
				com.renvonix.repository.IRepository repos = rc.getRepository(folder.getRepositoryIdentifier());
				
				// Starts from the repository's reference template rather than this folder's path,
				// so the target is the recycle-bin folder at the top of the repository.
				com.renvonix.repository.ReferenceParser refParser = new com.renvonix.repository.ReferenceParser(rc.getReferenceTemplate(repos));
				refParser.addFolderToPath(com.renvonix.repository.IRepository.RECYCLE_BIN_FOLDER);
				System.String toRef = refParser.getReference();
				
				// A substring test on the reference, so a reference with the bin name anywhere in
				// its path counts as already recycled.
				if (com.ms.vjsharp.lang.StringImpl.indexOf(folder.getReference(), com.renvonix.repository.IRepository.RECYCLE_BIN_FOLDER) != -1)
				{
					System.String[] fromRefs = new System.String[1];
					fromRefs[0] = folder.getReference();
					com.renvonix.repository.RepositoryReference[] emptyRefs = new com.renvonix.repository.RepositoryReference[0];
					
					repos.deletePermanently(userContext, null, fromRefs, emptyRefs);
					rc.removeFolder(folder.getReference());
				}
				else
				{
					System.String[] fromRefs = new System.String[1];
					fromRefs[0] = folder.getReference();
					com.renvonix.repository.RepositoryReference[] emptyRefs = new com.renvonix.repository.RepositoryReference[0];
					
					// Only the first returned thumbnail is used, matching the single source
					// reference passed in.
					com.renvonix.repository.Thumbnail[] nt = repos.deleteToRecycleBin(userContext, null, fromRefs, emptyRefs, null);
					com.renvonix.repository.RecycledFolderThumbnail newFolder = (com.renvonix.repository.RecycledFolderThumbnail) nt[0];
					com.renvonix.repository.FolderThumbnail oldFolder = rc.removeFolder(folder.getReference());
					
					com.fenvovio.jgl.Sequence subFolders = oldFolder.getFolders();
					java.util.Enumeration subFolders_Iter = subFolders.elements();
					while (subFolders_Iter.hasMoreElements())
					{
						// Each child is detached from the old cached parent before being attached
						// to the recycled one, so it never belongs to both.
						com.renvonix.repository.FolderThumbnail subFolder = (com.renvonix.repository.FolderThumbnail)subFolders_Iter.nextElement();						subFolder.remove();
						newFolder.addFolder(subFolder);
					}
					com.fenvovio.jgl.Sequence subItems = oldFolder.getItems();
					java.util.Enumeration subItems_Iter = subItems.elements();
					while (subItems_Iter.hasMoreElements())
					{
						com.renvonix.repository.ItemThumbnail subItem = (com.renvonix.repository.ItemThumbnail)subItems_Iter.nextElement();						subItem.remove();
						newFolder.addItem(subItem);
					}
					
					// Registers the recycled folder, now holding the moved children, under the
					// recycle-bin reference in the client cache.
					rc.addCopiedFolder(toRef, newFolder);
				}
			}
			catch (com.renvonix.repository.RepositoryException e)
			{
				ExceptionMap.getSingleton().handleException(e);
			}
		}
		
		/// <summary>
		/// Loads items only when the cached thumbnail holds none: the folder is expanded first and
		/// its items fetched after that, each step replacing the held thumbnail. A folder that
		/// really has no items is therefore queried again on every call.
		/// </summary>
		public virtual ValreVo.IADFolderItems get_FolderItems() 
		{
			if (folder.getItems().size() == 0)
			{
				try
				{
					com.renvonix.repository.client.RepositoryContext rc = com.renvonix.repository.client.RepositoryContext.getSingleton();
					folder = rc.expandFolder(folder.getReference());
					folder = rc.getFoldersItems(folder.getReference());
				}
				catch (System.Exception e)
				{
					java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					ExceptionMap.getSingleton().handleException(t);
				}
			}
			
			return new RenvonixFolderItems(root, folder.getItems());
		}
		
		public virtual System.String get_Name() 
		{
			
			return folder.getName();
		}
		
		/// <summary>
		/// Returns null for a root folder and also when reading the parent fails.
		/// </summary>
		public virtual ValreVo.IADFolder get_ParentFolder() 
		{
			
			ValreVo.IADFolder pFolder = null;
			try
			{
				if (!folder.isRootFolder())
				{
					pFolder = new RenvonixFolder(root, (com.renvonix.repository.FolderThumbnail) folder.getParent());
				}
			}
			catch (System.Exception e)
			{
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				ExceptionMap.getSingleton().handleException(t);
			}
			return pFolder;
		}
		
		public virtual System.String get_Reference() 
		{
			
			return folder.getReference();
		}
		
		/// <summary>
		/// Looks the repository wrapper up through the root by the identifier's name; returns null
		/// if that lookup throws.
		/// </summary>
		public virtual ValreVo.IADRepository get_Repository() 
		{
			try
			{
				return root.GetRepositoryByName(folder.getRepositoryIdentifier().name);
			}
			catch (System.Exception e)
			{
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				ExceptionMap.getSingleton().handleException(t);
			}
			
			return null;
		}
		
		public virtual ValreVo.IADRoot get_Root() 
		{
			
			return root;
		}
		
		public virtual ValreVo.IADFolders get_SubFolders() 
		{
			// Expands only once; after that the cached sub-folder sequence is wrapped directly.
			if (!folder.hasBeenExpanded())
			{
				try
				{
					com.renvonix.repository.client.RepositoryContext rc = com.renvonix.repository.client.RepositoryContext.getSingleton();
					folder = rc.expandFolder(folder.getReference());
				}
				catch (System.Exception e)
				{
					java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					ExceptionMap.getSingleton().handleException(t);
				}
			}
			
			return new RenvonixFolders(root, folder.getFolders());
		}
		
		public virtual ValreVo.ADObjectType get_Type() 
		{
			
			return ValreVo.ADObjectType.ADObjectFolder;
		}
		
		public virtual bool IsRecycleBin() 
		{
			return folder.isRecycleBin();
		}
		
		public virtual ValreVo.IADFolder Move(ValreVo.IADFolder pDestination, System.String newFolderName) 
		{
			return null;
		}
		
		/// <summary>
		/// The repository rename runs first, so the client cache is renamed only if the repository
		/// call did not throw.
		/// </summary>
		public virtual void  Rename(System.String newName) 
		{
			try
			{
				com.renvonix.repository.client.RepositoryContext rc = com.renvonix.repository.client.RepositoryContext.getSingleton();
				com.renvonix.repository.IRepository repos = rc.getRepository(folder.getRepositoryIdentifier());
				System.String reference = folder.getReference();
				repos.renameFolder(getUserContext(), null, reference, newName, null);
				rc.renameFolder(reference, newName);
			}
			catch (System.Exception e)
			{
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				ExceptionMap.getSingleton().handleException(t);
			}
		}
		
		/// <summary>
		/// Builds the notification mask from DEFAULT_NOTIFICATION and the selector, applies it to
		/// the chosen users, teams and roles, then saves the folder policy. Option bits are 1 for
		/// sub-folders and 2 for items; both flags give 3, only applyToAllItems gives 2.
		/// </summary>
		public virtual void  setNotification(ValreVo.ADSecureObjectType secureObjectType, ValreVo.IObjectCollector pUsers, ValreVo.IObjectCollector pTeams, ValreVo.IObjectCollector pRoles, ValreVo.INotificationSelector notification, bool applyToAllSubFolders, bool applyToAllItems) 
		{
			try
			{
				com.renvonix.admin.SecureObjectPolicy secureObjectPolicy = this.getSecureObjectPolicy(secureObjectType);
				setNotificationPolicy(secureObjectPolicy, getNotificationMask(DEFAULT_NOTIFICATION, notification), pUsers, pTeams, pRoles);
				int options = 0;
				if (applyToAllSubFolders)
				{
					options |= 1;
				}
				if (applyToAllItems)
				{
					options |= 2;
				}
				// Sends the cached folder policy, the object the target policy was taken from in
				// getSecureObjectPolicy, rather than the local secureObjectPolicy variable.
				getRepositoryLocal().setFolderPolicy(getUserContext(), folder.getReference(), getFolderPolicy(), options);
			}
			catch (System.Exception e)
			{
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				ExceptionMap.getSingleton().handleException(t);
			}
		}
		
		/// <summary>
		/// Unlike setNotification, the access mask starts from the policy's own default user access
		/// mask before the selector is applied. Option bits are built the same way. Publishing runs
		/// only after the policy save succeeds, because an exception skips it.
		/// </summary>
		public virtual void  setPermission(ValreVo.ADSecureObjectType secureObjectType, ValreVo.IObjectCollector pUsers, ValreVo.IObjectCollector pTeams, ValreVo.IObjectCollector pRoles, ValreVo.IPermissionSelector permission, bool applyToAllSubFolders, bool applyToExistItems, bool publishingRepository) 
		{
			try
			{
				com.renvonix.admin.SecureObjectPolicy secureObjectPolicy = this.getSecureObjectPolicy(secureObjectType);
				long defaultAccessMask = secureObjectPolicy.getDefaultUserAccessMask();
				setPermissionPolicy(secureObjectPolicy, getAccessMask(defaultAccessMask, permission), pUsers, pTeams, pRoles);
				int options = 0;
				if (applyToAllSubFolders)
				{
					options |= 1;
				}
				if (applyToExistItems)
				{
					options |= 2;
				}
				getRepositoryLocal().setFolderPolicy(getUserContext(), folder.getReference(), getFolderPolicy(), options);
				if (publishingRepository)
				{
					this.Publish(pUsers, pTeams, pRoles);
				}
			}
			catch (System.Exception e)
			{
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				ExceptionMap.getSingleton().handleException(t);
			}
		}
		
		/// <summary>
		/// Sets a notification mask of 0 for the given users, teams and roles, then saves with the
		/// same option bits as setNotification.
		/// </summary>
		public virtual void  ClearNotification(ValreVo.ADSecureObjectType secureObjectType, ValreVo.IObjectCollector pUsers, ValreVo.IObjectCollector pTeams, ValreVo.IObjectCollector pRoles, bool applyToAllSubFolders, bool applyToAllItems) 
		{
			try
			{
				com.renvonix.admin.SecureObjectPolicy secureObjectPolicy = this.getSecureObjectPolicy(secureObjectType);
				setNotificationPolicy(secureObjectPolicy, 0L, pUsers, pTeams, pRoles);
				int options = 0;
				if (applyToAllSubFolders)
				{
					options |= 1;
				}
				if (applyToAllItems)
				{
					options |= 2;
				}
				getRepositoryLocal().setFolderPolicy(getUserContext(), folder.getReference(), getFolderPolicy(), options);
			}
			catch (System.Exception e)
			{
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				ExceptionMap.getSingleton().handleException(t);
			}
		}
		
		/// <summary>
		/// Clears notifications for everyone on the chosen policy instead of for given principals,
		/// then saves it.
		/// </summary>
		public virtual void  ClearNotificationToAll(ValreVo.ADSecureObjectType secureObjectType, bool applyToAllSubFolders, bool applyToAllItems) 
		{
			try
			{
				com.renvonix.admin.SecureObjectPolicy secureObjectPolicy = this.getSecureObjectPolicy(secureObjectType);
				this.ClearNotificationToAllPolicy(secureObjectPolicy);
				int options = 0;
				if (applyToAllSubFolders)
				{
					options |= 1;
				}
				if (applyToAllItems)
				{
					options |= 2;
				}
				getRepositoryLocal().setFolderPolicy(getUserContext(), folder.getReference(), getFolderPolicy(), options);
			}
			catch (System.Exception e)
			{
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				ExceptionMap.getSingleton().handleException(t);
			}
		}
		
		/// <summary>
		/// Sets an access mask of 0 for the given principals and saves the policy. Unpublishing
		/// happens only after a successful save.
		/// </summary>
		public virtual void  ClearPermission(ValreVo.ADSecureObjectType secureObjectType, ValreVo.IObjectCollector pUsers, ValreVo.IObjectCollector pTeams, ValreVo.IObjectCollector pRoles, bool applyToAllSubFolders, bool applyToAllItems, bool unPublishingRepository) 
		{
			try
			{
				com.renvonix.admin.SecureObjectPolicy secureObjectPolicy = this.getSecureObjectPolicy(secureObjectType);
				this.setPermissionPolicy(secureObjectPolicy, 0L, pUsers, pTeams, pRoles);
				int options = 0;
				if (applyToAllSubFolders)
				{
					options |= 1;
				}
				if (applyToAllItems)
				{
					options |= 2;
				}
				getRepositoryLocal().setFolderPolicy(getUserContext(), folder.getReference(), getFolderPolicy(), options);
				if (unPublishingRepository)
				{
					this.UnPublish(pUsers, pTeams, pRoles);
				}
			}
			catch (System.Exception e)
			{
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				ExceptionMap.getSingleton().handleException(t);
			}
		}
		
		/// <summary>
		/// The unpublish flag is handed to the base-class clear routine, not handled here, and the
		/// save below follows it.
		/// </summary>
		public virtual void  ClearPermissionToAll(ValreVo.ADSecureObjectType secureObjectType, bool applyToAllSubFolders, bool applyToAllItems, bool unPublishingRepository) 
		{
			try
			{
				com.renvonix.admin.SecureObjectPolicy secureObjectPolicy = this.getSecureObjectPolicy(secureObjectType);
				this.ClearPermissionToAllPolicy(secureObjectPolicy, unPublishingRepository);
				int options = 0;
				if (applyToAllSubFolders)
				{
					options |= 1;
				}
				if (applyToAllItems)
				{
					options |= 2;
				}
				getRepositoryLocal().setFolderPolicy(getUserContext(), folder.getReference(), getFolderPolicy(), options);
			}
			catch (System.Exception e)
			{
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				ExceptionMap.getSingleton().handleException(t);
			}
		}
		
		/// <summary>
		/// The out selectors are always replaced by new ones first, so after a failure the caller
		/// gets empty selectors and false.
		/// </summary>
		public virtual bool IsAccessibleToRole(ValreVo.IADTeamRole pRole, ref ValreVo.IPermissionSelector ppPermissions, ref ValreVo.INotificationSelector ppNotifications) 
		{
			try
			{
				ppPermissions = new PermissionSelector();
				ppNotifications = new NotificationSelector();
				return this.IsAccessibleToRole(getFolderPolicy(), pRole, ref ppPermissions, ref ppNotifications);
			}
			catch (System.Exception e)
			{
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				ExceptionMap.getSingleton().handleException(t);
			}
			
			return false;
		}
		
		/// <summary>
		/// Same pattern as IsAccessibleToRole, checked against the cached folder policy for a team.
		/// </summary>
		public virtual bool IsAccessibleToTeam(ValreVo.IADTeam pTeam, ref ValreVo.IPermissionSelector ppPermissions, ref ValreVo.INotificationSelector ppNotifications) 
		{
			try
			{
				ppPermissions = new PermissionSelector();
				ppNotifications = new NotificationSelector();
				return this.IsAccessibleToTeam(getFolderPolicy(), pTeam, ref ppPermissions, ref ppNotifications);
			}
			catch (System.Exception e)
			{
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				ExceptionMap.getSingleton().handleException(t);
			}
			
			return false;
		}
		
		/// <summary>
		/// Same pattern as IsAccessibleToRole, checked against the cached folder policy for a user.
		/// </summary>
		public virtual bool IsAccessibleToUser(ValreVo.IADUser pUser, ref ValreVo.IPermissionSelector ppPermissions, ref ValreVo.INotificationSelector ppNotifications) 
		{
			try
			{
				ppPermissions = new PermissionSelector();
				ppNotifications = new NotificationSelector();
				return this.IsAccessibleToUser(getFolderPolicy(), pUser, ref ppPermissions, ref ppNotifications);
			}
			catch (System.Exception e)
			{
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				ExceptionMap.getSingleton().handleException(t);
			}
			
			return false;
		}
		
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;"), JavaFlags(0x4)]
		public virtual com.renvonix.repository.IRepository getRepositoryLocal()
		{ 
			com.renvonix.repository.client.RepositoryContext rc = com.renvonix.repository.client.RepositoryContext.getSingleton();
			return rc.getRepository(folder.getRepositoryIdentifier());
		}
		
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;"), JavaFlags(0x4)]
		public virtual com.renvonix.repository.RepositoryIdentifier getRepositoryIdentifier()
		{ 
			return folder.getRepositoryIdentifier();
		}
		
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;"), JavaFlags(0x4)]
		public virtual com.renvonix.admin.SecureObjectPolicy getFolderPolicy()
		{ 
			// Fetched once per wrapper, so policy changes made outside this object after the first
			// fetch are not seen here.
			if (foldPolicy == null)
			{
				com.renvonix.admin.UserContext userContext = com.renvonix.client.ClientContext.getSingleton().getUserContext();
				com.renvonix.repository.client.RepositoryContext rc = com.renvonix.repository.client.RepositoryContext.getSingleton();
				com.renvonix.repository.IRepository repos = rc.getRepository(getRepositoryIdentifier());
				foldPolicy = repos.getFolderPolicy(userContext, folder.getReference(), null);
			}
			return foldPolicy;
		}
		
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;"), JavaFlags(0x4)]
		public virtual com.renvonix.admin.SecureObjectPolicy getSecureObjectPolicy(ValreVo.ADSecureObjectType secureObjectType)
		{ 
			// The default folder policy type returns the folder policy itself; any other type
			// selects a default child policy by the enum's integer value.
			com.renvonix.admin.SecureObjectPolicy folderPolicy = getFolderPolicy();
			com.renvonix.admin.SecureObjectPolicy secureObjectPolicy2;
			if (secureObjectType.Equals(ValreVo.ADSecureObjectType.ADDefaultFolderPolicy))
			{
				secureObjectPolicy2 = folderPolicy;
			}
			else
			{
				secureObjectPolicy2 = folderPolicy.getDefaultChildPolicy((int)secureObjectType);
			}
			return secureObjectPolicy2;
		}
		
		[JavaFlags(0x4)]
		public override bool isNotificationNonTrival(ValreVo.INotificationSelector notification)
		{ 
			int result;
			if ((!notification.Administrate && !notification.Delete) && !notification.Write)
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
			return result != 0;
		}
		
		[JavaFlags(0x4)]
		public override bool isPermissionNonTrival(ValreVo.IPermissionSelector permission)
		{ 
			int result;
			if ((!permission.Administrate && !permission.Delete) && (!permission.Read) && !permission.Write)
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
			return result != 0;
		}
		
		private com.fenvovio.jgl.Sequence getItemThumbNails()
		{ 
			// Same lazy expand-then-fetch step as get_FolderItems, but returns the item sequence
			// itself, read again after the refresh.
			com.fenvovio.jgl.Sequence items = folder.getItems();
			if (items.size() == 0)
			{
				try
				{
					com.renvonix.repository.client.RepositoryContext rc = com.renvonix.repository.client.RepositoryContext.getSingleton();
					folder = rc.expandFolder(folder.getReference());
					folder = rc.getFoldersItems(folder.getReference());
				}
				catch (System.Exception e)
				{
					java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					ExceptionMap.getSingleton().handleException(t);
				}
				
				items = folder.getItems();
			}
			return items;
		}

		[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
		public virtual object getNETCallableWrapper()
		{ 
			if (this._ncw_obj == null)
			{
				this._ncw_obj = new RenvonixFolder_NCW(this);
			}
			return this._ncw_obj;
		}
		
		[NonSerialized(), JavaFlags(0x8082), EditorBrowsable(EditorBrowsableState.Never)]
        private System.Object _ncw_obj;
		/// <summary>
		/// Explicit interface properties forward to the get_ methods, so both access paths share
		/// one implementation.
		/// </summary>
		string ValreVo.IADFolder.Reference { get { return get_Reference(); } }
		ValreVo.IADRepository ValreVo.IADFolder.Repository { get { return get_Repository(); } }
	}
}
