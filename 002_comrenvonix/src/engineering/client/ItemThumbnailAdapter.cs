/*
 * Holds one ItemThumbnail and uses it to load a block definition or a workspace from the
 * repository through an engineering mediator's session. The custom-symbol methods first resolve a
 * thumbnail for the given repository identifier, which also replaces the wrapped thumbnail. They
 * then fetch the current serialized workspace for that thumbnail's repository reference and hand
 * it to the session to load. Because of that replacement, later calls and ToString act on the
 * resolved thumbnail, not the one given to the constructor.
 */
using System;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.io;
using com.renvonix.repository;
using com.renvonix.repository.client;
using com.renvonix.client;
using com.renvonix.utils;
using com.renvonix.admin;

namespace com.renvonix.engineering.client
{
	/// <summary>Wraps an ItemThumbnail and loads the block definitions and workspaces
	///  of the item it refers to.
	/// 
	/// </summary>
	public class ItemThumbnailAdapter
	{
		/// <summary>
		/// Replaced by getItemThumbnailForCustomSymbols as well as by setItemThumbnail; it must be
		/// non-null before ToString or any load is called, since both dereference it.
		/// </summary>
		private ItemThumbnail itemThumbnail;

		public ItemThumbnailAdapter(ItemThumbnail itemThumbnail)
		{
			this.itemThumbnail = itemThumbnail;
		}

		/// <summary>Gets item name
		/// </summary>
        /// <returns>name</returns>
		public override System.String ToString()
		{
			return this.itemThumbnail.getName();
		}

		[JavaThrownExceptions("1;java/lang/Exception;")]
		public virtual IBlockDefinition getBlockDefinitionForCustomSymbols(EngineeringMediator mediator, RepositoryIdentifier identifier)
		{
			// This call overwrites the wrapped thumbnail as a side effect before the definition is
			// loaded.
			ItemThumbnail itemThumbnail = this.getItemThumbnailForCustomSymbols(identifier);

			IBlockDefinition blockDefinition = getBlockDefinitionForCustomSymbols(mediator, 
				itemThumbnail, identifier);  
			return blockDefinition;
		}

		[JavaThrownExceptions("1;java/lang/Exception;")]
		public virtual IBlockDefinition getBlockDefinitionForItemThumbnail(EngineeringMediator mediator, ItemThumbnail itemThumbnail)
		{
			ClientContext embeddedContext = ClientContext.getSingleton();
			// Uses the thumbnail passed in, not the wrapped one, and takes the session from the
			// mediator directly rather than through its engineering context as the custom-symbol
			// path does.
			ISerializedWorkspace serializedWorkspace = RepositoryContext.getSingleton().getCurrentWorkspace(itemThumbnail.getRepositoryReference(), false);
			IBlockDefinition blockDefinition = mediator.getEngineeringSession().loadBlockDefinition(serializedWorkspace);
			return blockDefinition;
		}

		[JavaThrownExceptions("1;java/lang/Exception;")]
		public virtual ItemThumbnail getItemThumbnailForCustomSymbols(RepositoryIdentifier identifier)
		{
			// The repository is looked up with the current user's context, and the chosen
			// thumbnail is stored in the field, so this call changes what the adapter wraps.
			this.itemThumbnail = getItemThumbnailForSymbols(RepositoryProviderManager.getSingleton().getRepository(
                ClientContext.getSingleton().getUserContext(), identifier));
			return this.itemThumbnail;
		}

		[JavaThrownExceptions("1;java/lang/Exception;")]
		public virtual IWorkspace getWorkspaceForCustomSymbols(EngineeringMediator mediator, RepositoryIdentifier identifier)
		{
			ItemThumbnail itemThumbnail = this.getItemThumbnailForCustomSymbols(identifier);

			return getWorkspaceForCustomSymbols(mediator, itemThumbnail, identifier);
		}

		
		public virtual ItemThumbnail getItemThumbnail()
		{			
			return this.itemThumbnail;
		}
		
		public virtual void setItemThumbnail(ItemThumbnail itemThumbnail)
		{			
			this.itemThumbnail = itemThumbnail;					
		}
	

		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		private com.renvonix.repository.ItemThumbnail getItemThumbnailForSymbols(com.renvonix.repository.IRepository repository)
		{            
			ItemThumbnail tempItemThumbnail;
			// For a repository whose identifier type is 1 the wrapped thumbnail is kept as is; any
			// other type asks the repository's history for a thumbnail with the same repository
			// reference.
			if (repository.getRepositoryIdentifier().type == 1)
			{
				tempItemThumbnail = this.itemThumbnail;
			}
			else
			{
				// pull the item thumbnail forward from the repository history
				UserContext userContext = ClientContext.getSingleton().getUserContext();
				tempItemThumbnail = repository.getHistory(userContext, this.itemThumbnail.getRepositoryReference());
			}
			return tempItemThumbnail;
		}


		[JavaThrownExceptions("1;java/lang/Exception;")]
		private IBlockDefinition getBlockDefinitionForCustomSymbols(EngineeringMediator mediator, 
			ItemThumbnail itemThumbnail, RepositoryIdentifier identifier)
		{
			
			// just load the workspace from the server...
			ISerializedWorkspace serializedWorkspace = RepositoryContext.getSingleton().getCurrentWorkspace(itemThumbnail.getRepositoryReference(), false);
			// The session here is reached through the mediator's engineering context.
			IBlockDefinition blockDefinition = mediator.getEngineeringContext().getEngineeringSession().loadBlockDefinition(serializedWorkspace);
			return blockDefinition;
		}



		[JavaThrownExceptions("1;java/lang/Exception;")]
		private IWorkspace getWorkspaceForSystemSymbols(EngineeringMediator mediator, 
			ItemThumbnail itemThumbnail)
		{
			ISerializedWorkspace serializedWorkspace = RepositoryContext.getSingleton().getCurrentWorkspace(itemThumbnail.getRepositoryReference(), false);
			IWorkspace workspace = mediator.getEngineeringSession().loadWorkspace(serializedWorkspace);
			return workspace;
		}


		[JavaThrownExceptions("1;java/lang/Exception;")]
		private IWorkspace getWorkspaceForCustomSymbols(EngineeringMediator mediator, 
			ItemThumbnail itemThumbnail, RepositoryIdentifier identifier)
		{
						
			ISerializedWorkspace serializedWorkspace = RepositoryContext.getSingleton().getCurrentWorkspace(itemThumbnail.getRepositoryReference(), false);
			IWorkspace workspace = mediator.getEngineeringContext().getEngineeringSession().loadWorkspace(serializedWorkspace);
			return workspace;
		}


		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			// base.MemberwiseClone makes a shallow copy, so the clone wraps the same ItemThumbnail
			// object as this adapter.
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
