/*
 * Collects what a save of the session's workspace needs: target name, folder, repository, vault,
 * comment, description, number, version choices and a save action fixed once at construction. The
 * constructor reads the session and initial reference and looks up the repository. It then derives
 * the vault name and, from that, the save action, which isNew, isSavedAsNewVersion, setName and
 * initializeVaultProperties consult. Setters record user edits and report each actual change to
 * the SaveWorkspaceMediator through noteChanges(this); that mediator also answers isNew and
 * isSavedAsNewVersion where the action leaves them open. Two separate workspace-type code tables
 * are kept: one is written as the secureObjectType property, the other is returned as the item
 * type.
 */
using System;

using com.renvonix.admin;
using com.renvonix.BOM;
using com.renvonix.drawing;
using com.renvonix.repository;
using com.renvonix.utils;
using com.renvonix.design;

namespace com.renvonix.engineering.client {
	
	public class SaveWorkspaceData {
		
		private static char         BACKSLASH      	= '\\';
		private static char         FORWARDSLASH      	= '/';
		
		/** A save action meaning no repository operations necessary. */
		public const short         SAVE_ACTION_NONE      	= 0;
		
		/** A save action meaning the file at the inital repository reference should be saved. */
		public const short         SAVE_ACTION_CHANGE    	= 1;
		
		/** A save action meaning the session should be saved at the current repository reference
		 or at the reference returned by the RepositoryReferenceServices. */
		public const short         SAVE_ACTION_NEW	    = 2;
		
		/** A save action meaning the current session should be saved at the repository reference returned by the RepositoryReferenceServices. */
		public const short         SAVE_ACTION_COPY_FROM_VAULT	= 3;
		
		/** A save action meaning the current session should be saved at the repository reference returned by the RepositoryReferenceServices. */
		public const short         SAVE_ACTION_COPY_FROM_FILE_SYSTEM	= 4;
		
		/** A save action meaning the current session should be saved at the repository reference
		 or at the reference returned by the RepositoryReferenceServices.  The initial reference
		 should remain unchaged*/
		public const short         SAVE_ACTION_COPY_FROM_AD_REPO	= 5;
		
		/** A save action meaning the session should be saved at the current repository reference. */
		public const short         SAVE_ACTION_COPY_VAULT_TO_VAULT	= 6;
		
		/** Presaved actions: the item is saved even when its session is clean, except during autosave. */
		public const short         SAVE_ACTION_FOR_NEW	= 7;
		public const short         SAVE_ACTION_FOR_ONLY_NAME_CHANGE	= 8;
		public const short         SAVE_ACTION_FOR_ONLY_FOLDER_CHANGE	= 9;
		public const short         SAVE_ACTION_FOR_ONLY_DESCRIPTION_CHANGE	= 10;
		
		
		private SaveWorkspaceMediator   mediator;
		/// <summary>
		/// Keeps the reference's item name even after setName changes name.
		/// </summary>
		private String             originalName;
		private String             name;
		private String             comment;
		private String             description;
		private String             folderReference;
		private bool               version;
		private IRepository        repository;
		/// <summary>
		/// Set only through setVersionReference or setPresavedVersionReference; null until then.
		/// </summary>
		private RepositoryVersionReference        versionReference;
		private String             number;
		private bool               propertyChanged;
		/// <summary>
		/// Duplicate flag, written only by setDuplicate and read by isDuplicate.
		/// </summary>
		private bool               nz;
		private IEngineeringWorkspace    workspace;
		/// <summary>
		/// Never reassigned after construction; every save-action decision compares against it.
		/// </summary>
		private RepositoryReference initialReference;
		/// <summary>
		/// True when a non-temporary reference's repository could not be had; read by
		/// isRepositoryNotFound.
		/// </summary>
		private bool               oa;
		/// <summary>
		/// Dirty state captured at construction; setSaveAction reads the session again instead.
		/// </summary>
		private bool               isDirty;
		/// <summary>
		/// Set by setPresavedVersionReference and never cleared.
		/// </summary>
		private bool               ob;
		/// <summary>
		/// Assigned only by setSaveAction, which picks among the values 0 to 6.
		/// </summary>
		private short              saveAction;
		/// <summary>
		/// Set by setVaultName only for a vault default target, or later by setVaultAndRepository;
		/// otherwise null.
		/// </summary>
		private String             vaultName;
		private Object             vaultPropertiesObject;
		/// <summary>
		/// Takes the workspace and dirty flag of the session, the workspace's description and number
		/// (which the save writes back, updateWorkspaceProperties), and the name, folder and repository
		/// of the reference; a repository that can't be had is noted for isRepositoryNotFound. A
		/// temporary reference has no folder or repository yet. The vault name is set before the
		/// save action, which compares against it.
		/// </summary>
		public SaveWorkspaceData(SaveWorkspaceMediator mediator, IEngineeringSession session, RepositoryReference reference)
		{
			this.mediator = mediator;
			this.workspace = session.getEngineeringWorkspace();
			this.initialReference = reference;
			this.isDirty = session.isDirty();
			this.description = (String) ((IWorkspace) this.workspace).getProperty("description");
			this.number = (String) ((IWorkspace) this.workspace).getProperty("number");
			this.name = reference.getItemName();
			this.originalName = this.name;
			// For a temporary reference, folder and repository stay null and oa stays false.
			if (!reference.isTemporaryReference())
			{
				// Any failure in parsing or lookup leaves the repository null, though the folder
				// may already be set; a lookup that returns null counts the same.
				try
				{
					this.folderReference = new ReferenceParser(reference.getItemReference()).getFolderReference();
					this.repository = RepositoryProviderManager.getSingleton().getRepository(mediator.getUserContext(), reference.getRepositoryIdentifier());
				}
				catch (Exception)
				{
					this.repository = null;
				}
				this.oa = (this.repository == null);
			}
			setVaultName(session);
			setSaveAction(session);
		}
		
		/*====================================================================
		 * PUBLIC METHODS
		 *====================================================================*/
		
		
		public virtual void  commitSecureObjectType()
		{
			// These property values (2, 4, 8, 32) are a different table from
			// getRenvonixSecureObjectType's codes. Under format 1, a workspace that is neither
			// design, drawing nor block keeps its property unchanged.
			if (mediator.getSaveFormat() == 1)
			{
				if (workspace is IDesignWorkspace)
				{
                    workspace.setProperty("secureObjectType", new java.lang.Integer(2));
				}
				else if (workspace is IDrawingWorkspace)
				{
                    workspace.setProperty("secureObjectType", new java.lang.Integer(4));
				}
				else if (workspace is IBlockWorkspace)
				{
                    workspace.setProperty("secureObjectType", new java.lang.Integer(8));
				}
			}
			else
			{
                workspace.setProperty("secureObjectType", new java.lang.Integer(32));
			}
		}
		
		public virtual String getComment()
		{
			// Null comment, description and number all read as the empty string.
			return (comment == null)?"" : comment;
		}
		
		public virtual String getDescription()
		{
			return (description == null)?"" : description;
		}
		
		
		public virtual String getFolderReference()
		{
			return folderReference;
		}
		
		public virtual String getFullName()
		{
			// String concatenation turns a null folder into nothing, so for a temporary reference
			// this is just the name.
			return getFolderReference() + name;
		}

		public virtual String getFullNameForDisplay()
		{
			try
			{
				// On file references, forward slashes become backslashes, e.g. a display folder
				// a/b/ and name x give a\b\x. If parsing throws, the plain full name is returned.
				String fullFileNameReference = new ReferenceParser(folderReference).getFolderReferenceForDisplay() + name;
				if (isFileReference())
				{
					fullFileNameReference = fullFileNameReference.Replace(FORWARDSLASH, BACKSLASH);
				}
				return fullFileNameReference;
			}
			catch (Exception)
			{
				return getFullName();
			}
		}
		
		
		public virtual String getFullNameWithExtension()
		{
			return getFolderReference() + name + getExtension();
		}
		
		public virtual RepositoryReference getInitialRepositoryReference()
		{
			return initialReference;
		}
		
		
		public virtual int getItemType()
		{
			// Any format other than 1 always gives 5. Format 1 gives the code from
			// getRenvonixSecureObjectType.
			if (mediator.getSaveFormat() != 1)
			{
				return 5;
			}
			return getRenvonixSecureObjectType();
		}
		
		public virtual String getName()
		{
			return name;
		}
		
		public virtual String getNameWithExtension()
		{
			// The extension is the item type read from the workspace properties, the same value
			// getExtension returns.
			return name + com.renvonix.repository.ItemReferenceManipulator.getItemType(workspace.getProperties());
		}
		
		
		public virtual String getExtension()
		{
			return com.renvonix.repository.ItemReferenceManipulator.getItemType(workspace.getProperties());
		}
		
		
		public virtual String getNumber()
		{
			return (number == null)?"" : number;
		}
		
		public virtual bool getPropertyChanged()
		{
			return propertyChanged;
		}
		
		public virtual String getOriginalName()
		{
			return originalName;
		}
		
		public virtual IRepository getRepository()
		{
			return this.repository;
		}
		
		
		public virtual short getSaveAction()
		{
			return saveAction;
		}
		
		
		public virtual bool getVersion()
		{
			return version;
		}
		
		
		private void  setVaultName(IEngineeringSession session)
		{
			try
			{
				RepositoryProviderManager rpm = RepositoryProviderManager.getSingleton();
				short defTarget = mediator.getDefaultSaveTarget();
				String defVaultName = mediator.getDefaultVaultname();
				RepositoryVersionReference rvers = session.getRootSession().getCurrentVersion();
				bool isTempRef = rvers.isTemporaryReference();
				UserContext uc = mediator.getUserContext();
				// Only a vault default target sets a name: a temporary reference takes the default
				// vault, and any other asks VaultManager for the reference's vault. With any other
				// target vaultName stays null, so isVaultReference answers false.
				if (defTarget == SaveWorkspaceMediator.SAVE_TARGET_VAULT && initialReference.isTemporaryReference())
				{
					vaultName = defVaultName;
				}
				else if (defTarget == SaveWorkspaceMediator.SAVE_TARGET_VAULT)
				{
					vaultName = VaultManager.getSingleton().getVaultNameFromReference(initialReference);
				}
			}
			catch (Exception t)
			{
				// Failures are reported, not thrown; the vault name stays as it was, and the
				// constructor still goes on to setSaveAction.
				Exception e;
				e = t;
				ApplicationContext.getSingleton().getProblemReporter().report(e);
			}
		}
		
		private void  setSaveAction(IEngineeringSession session)
		{
			// A reference never saved to a repository always becomes a new save.
			if (initialReference.isTemporaryReference())
			{
				saveAction = SAVE_ACTION_NEW;
			}
			else
			{
				RepositoryProviderManager rpm = RepositoryProviderManager.getSingleton();
				
				short defTarget = mediator.getDefaultSaveTarget();
				String defVaultName = mediator.getDefaultVaultname();
				RepositoryVersionReference rvers = session.getRootSession().getCurrentVersion();
				bool isTempRef = rvers.isTemporaryReference();
				UserContext uc = mediator.getUserContext();
				
				// For Save As, the branches are tried in order. Example: vault target, initial
				// reference in vault A, default vault a. The case-insensitive compare finds them
				// equal, no copy branch applies, and the action is SAVE_ACTION_NEW.
				if (mediator.isSaveAs())
				{
					if (defTarget == SaveWorkspaceMediator.SAVE_TARGET_VAULT && rpm.isWindowsFileReference(uc, initialReference))
					{
						saveAction = SAVE_ACTION_COPY_FROM_FILE_SYSTEM;
					}
					else if (defTarget == SaveWorkspaceMediator.SAVE_TARGET_VAULT && rpm.isFileVaultReference(uc, initialReference) && String.Compare(defVaultName, vaultName, true) != 0)
					{
						saveAction = SAVE_ACTION_COPY_VAULT_TO_VAULT;
					}
					else if (defTarget == SaveWorkspaceMediator.SAVE_TARGET_WINDOWS && rpm.isFileVaultReference(uc, initialReference))
					{
						saveAction = SAVE_ACTION_COPY_FROM_VAULT;
					}
					else
					{
						saveAction = SAVE_ACTION_NEW;
					}
				}
				else if(isTempRef && defTarget == SaveWorkspaceMediator.SAVE_TARGET_WINDOWS ||
					rpm.isWindowsFileReference(uc, rvers))
				{
					if (rpm.isWindowsFileReference(uc, initialReference))
					{ 
						// Same storage kind as the current version: save in place only if the
						// session is dirty, otherwise there is nothing to do.
						saveAction = (session.isDirty()) ? SAVE_ACTION_CHANGE : SAVE_ACTION_NONE;
					}
					else if (rpm.isFileVaultReference(uc, initialReference))
					{
						saveAction = SAVE_ACTION_COPY_FROM_VAULT;
					}
					else
					{
						saveAction = SAVE_ACTION_COPY_FROM_AD_REPO;
					}
				}
				else if(isTempRef && defTarget == SaveWorkspaceMediator.SAVE_TARGET_VAULT || 
					rpm.isFileVaultReference(uc, rvers))
				{
					if (rpm.isFileVaultReference(uc, initialReference))
					{
						saveAction = (session.isDirty()) ? SAVE_ACTION_CHANGE : SAVE_ACTION_NONE;
					}
					else
					{
						if (rpm.isWindowsFileReference(uc, initialReference))
						{
							saveAction = SAVE_ACTION_COPY_FROM_FILE_SYSTEM;
						}
						else
						{
							saveAction = SAVE_ACTION_COPY_FROM_AD_REPO;
						}
					}
				}
				else if (rpm.isFileVaultReference(uc, initialReference))
				{
					saveAction = SAVE_ACTION_COPY_FROM_VAULT;
				}
				else if (rpm.isWindowsFileReference(uc, initialReference))
				{
					saveAction = SAVE_ACTION_COPY_FROM_FILE_SYSTEM;
				}
				else
				{
					saveAction = SAVE_ACTION_CHANGE;
				}
			}
		}
		
		public virtual String getVaultName()
		{
			return vaultName;
		}
		
		public virtual Object getVaultProperties()
		{
			return vaultPropertiesObject;
		}
		
		public virtual RepositoryVersionReference getVersionReference()
		{
			return versionReference;
		}
		
		/// <exception cref="com.renvonix.repository.RepositoryException"></exception>
		public virtual void  initializeVaultProperties()
		{
			// Nothing is prepared for a clean in-place save. SAVE_ACTION_CHANGE updates the
			// existing vault document's properties from the workspace profile and throws if
			// copying fails; every other action builds a new property object from the profile.
			if (initialReference != null && saveAction != SAVE_ACTION_NONE)
			{
				com.renvonix.repository.VaultManager vaultMetadataManager = com.renvonix.repository.VaultManager.getSingleton();
				
				Profile props = workspace.getProperties();
				if (saveAction == SAVE_ACTION_CHANGE)
				{
					String filePath = initialReference.getFilepathFromFileReference();
					vaultPropertiesObject = vaultMetadataManager.getDocumentProperties(getVaultName(), filePath);
					bool success = vaultMetadataManager.copyCommonPropertiesFromProfile(props, vaultPropertiesObject, vaultName);
					if (!success)
					{
						throw new RepositoryException("Error updating vault metadata", false);
					}
				}
				else
				{
					vaultPropertiesObject = vaultMetadataManager.createNewPropertiesSilent(props, getVaultName());
				}
			}
		}
		
		
		public virtual bool isDuplicate()
		{
			return nz;
		}
		
		public virtual bool isFileReference()
		{
			try
			{
				if (repository != null)
				{
					// Type 1 is the only identifier type treated as a file reference; a null
					// repository or a reported lookup error gives false.
					return repository.getRepositoryIdentifier().type == 1;
				}
			}
			catch (Exception e)
			{
				ApplicationContext.getSingleton().getProblemReporter().report(e);
			}
			return false;
		}
		
		
		public virtual bool isVaultReference()
		{
			try
			{
				// Needs both a vault name and a repository; without either the answer is false.
				if (vaultName != null && repository != null)
				{
					return com.renvonix.repository.VaultManager.getSingleton().isFileVault(this.repository);
				}
			}
			catch (Exception e)
			{
				ApplicationContext.getSingleton().getProblemReporter().report(e);
			}
			return false;
		}
		
		
		public virtual bool isNew()
		{
			// Copies from the file system, a vault or another repository are always new.
			// SAVE_ACTION_COPY_VAULT_TO_VAULT is not in this list, but isSavedAsNewVersion returns
			// false for it, so the mediator decides.
			if (getSaveAction() == SAVE_ACTION_COPY_FROM_FILE_SYSTEM || getSaveAction() == SAVE_ACTION_COPY_FROM_VAULT || getSaveAction() == SAVE_ACTION_COPY_FROM_AD_REPO)
			{
				return true;
			}
			if (isSavedAsNewVersion())
			{
				return false;
			}
			return mediator.isNew(this);
		}
		
		public virtual bool isRepositoryNotFound()
		{
			return oa;
		}
		
		
		public virtual bool isSavedAsNewVersion()
		{
			// No copy action, vault-to-vault included, counts as a new version; otherwise the
			// mediator judges from the initial reference.
			if (getSaveAction() == SAVE_ACTION_COPY_FROM_FILE_SYSTEM || getSaveAction() == SAVE_ACTION_COPY_FROM_VAULT || getSaveAction() == SAVE_ACTION_COPY_FROM_AD_REPO || getSaveAction() == SAVE_ACTION_COPY_VAULT_TO_VAULT)
			{
				return false;
			}
			return mediator.isSavedAsNewVersion(initialReference);
		}
		
		
		public virtual void  setComment(String comment)
		{
			// Setters of this kind ignore null and unchanged values, so the mediator hears only
			// about real changes.
			if (comment != null && !comment.Equals(this.comment))
			{
				this.comment = comment;
				mediator.noteChanges(this);
			}
		}
		
		public virtual void  setDescription(String description)
		{
			if (description != null && !description.Equals(this.description))
			{
				this.description = description;
				mediator.noteChanges(this);
			}
		}
		
		
		public virtual void  setFolderReference(String folderReference)
		{
			if (folderReference != null && !folderReference.Equals(this.folderReference))
			{
				this.folderReference = folderReference;
				mediator.noteChanges(this);
			}
		}
		
		/// <summary>Moves the item to a folder of another repository, such as the root's.</summary>
		public virtual void  setFolderReferenceAndRepository(String folderReference, IRepository repository)
		{
			// The repository is replaced even when the folder is unchanged, and that alone does
			// not notify the mediator.
			this.repository = repository;
			setFolderReference(folderReference);
		}
		
		/// <summary>Moves the item into the named vault and its repository.</summary>
		public virtual void  setVaultAndRepository(String vaultName, IRepository repository)
		{
			// Neither value is compared, and the mediator is not notified.
			this.vaultName = vaultName;
			this.repository = repository;
		}
		
		public virtual void  setName(String name)
		{
			// While saving as a new version the name stays fixed and the call is ignored;
			// setNameForFileToVault skips this check.
			if (!isSavedAsNewVersion())
			{
				if (name != null && !name.Equals(this.name))
				{
					this.name = name;
					mediator.noteChanges(this);
				}
			}
		}
		
		public virtual void  setNameForFileToVault(String name)
		{
			if (name != null && !name.Equals(this.name))
			{
				this.name = name;
				mediator.noteChanges(this);
			}
		}
		
		public virtual void  setNumber(String number)
		{
			if (number != null && !number.Equals(this.number))
			{
				this.number = number;
				mediator.noteChanges(this);
			}
		}
		
		public virtual void  setPropertyChanged(bool changed)
		{
			// Unlike the text setters, these notify the mediator on every call, even with the same
			// value.
			this.propertyChanged = changed;
			mediator.noteChanges(this);
		}
		
		
		public virtual void  setVersion(bool version)
		{
			this.version = version;
			mediator.noteChanges(this);
		}
		
		public virtual void  setVersionReference(RepositoryVersionReference versionReference)
		{
			// A null reference is ignored; an equal one changes nothing and sends no notice.
			if (versionReference != null)
			{
				if (!versionReference.Equals(this.versionReference))
				{
					this.versionReference = versionReference;
					mediator.noteChanges(this);
				}
			}
		}
		
		public virtual void  setPresavedVersionReference(RepositoryVersionReference versionReference)
		{
			// The presaved flag is set before the reference is checked, so it becomes true even
			// for a null or unchanged reference.
			ob = true;
			setVersionReference(versionReference);
		}
		
		public virtual bool isPresaved()
		{
			return ob;
		}
		
		public virtual bool isSessionDirty()
		{
			// Returns the snapshot taken at construction, not the session's live state.
			return isDirty;
		}
		
		public virtual void  setVaultProperties(Object metaDataObject)
		{
			this.vaultPropertiesObject = metaDataObject;
		}
		
		public virtual void  setDuplicate(bool isDuplicate)
		{
			this.nz = isDuplicate;
		}
		
		public virtual int getRenvonixSecureObjectType()
		{
			int secureType;
			// Codes by workspace kind: for a design, a part gives 7 if sheet metal or 1 if not,
			// raised to 9 or 8 when it is a catalog feature part, and any other design gives 2.
			// Drawing gives 3, block 4, BOM table 6, anything else 0. E.g. a catalog feature
			// sheet-metal part gives 9.
			if (workspace is IDesignWorkspace)
			{
				IDesign design = ((IDesignWorkspace) workspace).getOwnedDesign();
				if (design is IDesignPart)
				{
					IDesignPart part = (IDesignPart) design;
					if (part.isSheetMetalPart())
					{
						secureType = part.isCatalogFeaturePart() ? 9 : 7;
					}
					else
					{
						secureType = part.isCatalogFeaturePart() ? 8 : 1;
					}
				}
				else
				{
					secureType = 2;
				}
			}
			else if (workspace is IDrawingWorkspace)
			{
				secureType = 3;
			}
			else if (workspace is IBlockWorkspace)
			{
				secureType = 4;
			}
			else if (workspace is IBOMTableWorkspace)
			{
				secureType = 6;
			}
			else
			{
				secureType = 0;
			}
			return secureType;
		}
	}
}
