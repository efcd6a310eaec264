using System;

namespace com.renvonix.repository.server
{
	/**
	 * A small class to hold information regarding a folder move.
	 */
public class UndoMoveData
{
	/** which repo was this folder moved to? */
	private RepositoryIdentifier repoIdentifier;
	
	/** what folder did we just move? */
	private String folderReference;
	
	
	/// <summary>
	/// Returns null until a setter has been called.
	/// </summary>
	public virtual String getFolderReference()
	{
		return this.folderReference;
	}


	public virtual RepositoryIdentifier getRepositoryIdentifier()
	{
		return this.repoIdentifier;
	}


	public virtual void setFolderReference(String folderReference)
	{
		this.folderReference = folderReference;
	}


	public virtual void setRepositoryIdentifier(RepositoryIdentifier repoIdentifier)
	{
		this.repoIdentifier = repoIdentifier;
	}
	
	
}
}
