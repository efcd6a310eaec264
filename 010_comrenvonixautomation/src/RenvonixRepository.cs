/*
 * Represents one repository from a DesignRepositoryThumbnail and passes its identifier to
 * RenvonixPublishable. The inherited Publish and UnPublish calls and the checks here therefore act
 * on this repository's policy. Each IsPublished check fetches the current publishing policy and
 * returns false if that fetch fails and ExceptionMap's handler returns. RootFolder opens the
 * repository for the current user on every access.
 */
using System;
using System.Runtime.InteropServices;
using ValreVo;
using RepositoryIdentifier = com.renvonix.repository.RepositoryIdentifier;
using com.renvonix.admin;
using com.renvonix.automation;
using com.renvonix.repository.client;

namespace com.renvonix.automation
{
	using System;
	using System.Runtime.InteropServices;
	using ValreVo;
	using RepositoryIdentifier = com.renvonix.repository.RepositoryIdentifier;
	using UserContext = com.renvonix.admin.UserContext;
	using RepositoryContext = com.renvonix.repository.client.RepositoryContext;
	
	/// <summary> This object represents a single external Repository that is visible to the user </summary>
	[ClassInterface(ClassInterfaceType.None), ComVisible(true)]
	public class RenvonixRepository:RenvonixPublishable, ValreVo.IADRepository
	{
		private RenvonixRoot root;
		private com.renvonix.repository.DesignRepositoryThumbnail repository;
        [NonSerialized]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private  object _ncw_obj;
		
		/// <summary>
		/// Reads repository.getIdentifier() before the body runs, so the thumbnail must not be
		/// null.
		/// </summary>
		public RenvonixRepository(RenvonixRoot root, com.renvonix.repository.DesignRepositoryThumbnail repository):base(repository.getIdentifier())
		{
			this.root = root;
			this.repository = repository;
		}
		
		public virtual ADObjectType Type
		{
			get
			{
				return ValreVo.ADObjectType.AD_Repository;
			}
			
		}
		
		public virtual System.String Name
		{
			get
			{
				// The name comes from the thumbnail's identifier, the same identifier that the
				// publishing calls use.
				return this.repository.getIdentifier().name;
			}
			
		}
		
		public virtual IADRoot Root
		{
			get
			{
				return root;
			}
			
		}
		
		public virtual IADFolder RootFolder
		{
			get
			{
				IADFolder ret = null;
				try
				{
					UserContext ex = com.renvonix.client.ClientContext.getSingleton().getUserContext();
					// Each access opens the repository again with the current user context and
					// returns a new RenvonixFolder; on failure the result is null if the handler
					// returns.
					return new RenvonixFolder(root, this.repository.getDesignRepository().openRepository(ex));
				}
				catch (System.Exception ex)
				{
					java.lang.Throwable ex2 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
					ExceptionMap.getSingleton().handleException(ex2);
				}
				return ret;
			}
			
		}
		
		public virtual bool IsPublished()
		{
			try
			{
				PublishingPolicy ex = getPublishingPolicy();
				// True when any roles, teams or users are listed; the owner alone does not count,
				// so a policy with only an owner reports false.
				return ex.getRoles().isEmpty() && ex.getTeamNames().isEmpty() && ex.getUsers().isEmpty()?false:true;
			}
			catch (System.Exception ex)
			{
				java.lang.Throwable ex2 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				ExceptionMap.getSingleton().handleException(ex2);
			}
			return false;
		}
		
		public virtual bool IsPublishedToRole(IADTeamRole pRole)
		{
			try
			{
				// A Role built from the team name and role name is looked up in the policy's role
				// collection.
				Role ex = new Role(pRole.TeamName, pRole.RoleName);
				return getPublishingPolicy().getRoles().contains(ex);
			}
			catch (System.Exception ex)
			{
				java.lang.Throwable ex2 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				ExceptionMap.getSingleton().handleException(ex2);
			}
			return false;
		}
		
		public virtual bool IsPublishedToTeam(IADTeam pTeam)
		{
			try
			{
				return getPublishingPolicy().getTeamNames().contains(pTeam.Name);
			}
			catch (System.Exception ex)
			{
				java.lang.Throwable ex2 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				ExceptionMap.getSingleton().handleException(ex2);
			}
			return false;
		}
		
		public virtual bool IsPublishedToUser(IADUser pUser)
		{
			try
			{
				BoundUser ex = new BoundUser(pUser.Name);
				PublishingPolicy ex2 = getPublishingPolicy();
				// The owner counts as published to, even when not listed among the policy's users.
				if (ex2.owner.Equals(ex))
					return true;
				else
					return ex2.getUsers().contains(ex);
			}
			catch (System.Exception ex2)
			{
				java.lang.Throwable ex3 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex2);
				ExceptionMap.getSingleton().handleException(ex3);
			}
			return false;
		}
		/// <summary>
		/// Created on the first request and cached, so later calls return the same wrapper object.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual object getNETCallableWrapper()
		{
			if (_ncw_obj == null)
			{
				_ncw_obj = new RenvonixRepository_NCW(this);
			}
			return _ncw_obj;
		}
	}
}
