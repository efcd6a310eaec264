namespace com.renvonix.repository.client
{
	using ClientContext = com.renvonix.client.ClientContext;
	using LString = com.renvonix.executive.locale.LString;
	using UserContext = com.renvonix.admin.UserContext;
	using IBusyBodyItem = com.renvonix.utils.IBusyBodyItem;
	using ObjectImpl = com.ms.vjsharp.lang.ObjectImpl;
	using ThrowableWrapper = com.ms.vjsharp.lang.ThrowableWrapper;
	using ForwardIterator = com.fenvovio.jgl.ForwardIterator;
	using HashMap = com.fenvovio.jgl.HashMap;
	using Pair = com.fenvovio.jgl.Pair;
	using SList = com.fenvovio.jgl.SList;
	using Sequence = com.fenvovio.jgl.Sequence;
	using Integer = java.lang.Integer;
	using Thread = java.lang.Thread;
	using Throwable = java.lang.Throwable;
	using System;
	
	/// <summary>
	/// This class is responsible for searching for items with specified references in a given set of repositories.
	/// 
	/// To use this class, create an instance of this class, passing in an IBusyBodyItem. Following this, call 
	/// the startSearch method. The progress of the search is reported through the busy body item.
	/// 
	/// Once the search has been started, the getSearchResults() method may then be called. This method will
	/// return the items found so far.
	/// 
	/// You may attempt to stop the search at any time by calling the stopSearch() method. The search
	/// will not stop immediately, as it must wait for the repository currently being examined to complete its findings
	/// before stopping. 
	/// </summary>
	public class RepositoryItemSearch
	{
		private IBusyBodyItem busyBody;
		private UserContext userContext;
		private bool wasCanceled;
		
		private HashMap referenceMap = null;
		
		/// <summary>
		/// Create a RepositoryItemSearch, using the specified busyBody to maintain its gui. 
		/// </summary>
		/// <param name="busyBody">
		/// </param>
		public RepositoryItemSearch(IBusyBodyItem busyBody)
		{
			this.busyBody = busyBody;
			userContext = ClientContext.getSingleton().getUserContext();
		}
		
		/// <summary>
		/// Returns the search results of the search. If the search has not yet been started, this method
		/// will return null. While the search is running, the results found so far are returned.
		/// </summary>
		/// <returns>
		/// </returns>
		public virtual HashMap getSearchResults()
		{
			return referenceMap;
		}
		
		/// <summary>
		/// Search for the list of repository items within the specified repositories.
		/// </summary>
		/// <param name="itemsToFind">
		/// </param>
		/// <param name="repositoryList">
		/// </param>
		public virtual void  startSearch(Sequence itemsToFind, Sequence repositoryList)
		{
			// in the case of the search's being stopped mid-stream
			wasCanceled = false;
			// Counted before the copy is made, so the final "found N of M" message always measures
			// against the full request, even when stopped early.
			int totalPossible = itemsToFind.size();
			
			// construct a search map and list to help with the search
			referenceMap = new HashMap();
			// The working copy shrinks as items are found, which lets later repositories be asked
			// only for what is still missing and lets the loop end early once nothing is left.
			SList itemsToFindCopy = new SList();
			ForwardIterator iter = itemsToFind.start();
			while (!iter.atEnd())
			{
				itemsToFindCopy.add(iter.nextElement());
			}
			
			// one progress step per repository
			busyBody.startInternal(repositoryList.size());
			
			ForwardIterator repoEnum = repositoryList.start();
			// Cancellation is only checked between repositories, so a stop request takes effect
			// after the current doVersionsExist call returns.
			while (!repoEnum.atEnd() && !wasCanceled && itemsToFindCopy.size() > 0)
			{
				DesignRepositoryThumbnail thumb = (DesignRepositoryThumbnail) repoEnum.nextElement();
				busyBody.setProgressTextInternal(LString.getLocalizedString("CLIENT_SEARCHING_IN_0", thumb.getIdentifier().getLocalizedName()));
				IRepository repo = thumb.getDesignRepository();
				try
				{
					// call repository checking for existence of these items
					HashMap hm = repo.doVersionsExist(userContext, itemsToFindCopy );
					
					// add the result of each item to the local one		
					ForwardIterator resultHashMapEnum = hm.start();
					while (!resultHashMapEnum.atEnd())
					{
						Pair nextPair = (Pair) resultHashMapEnum.nextElement();
						// A null second means this repository does not hold the item; it stays in
						// the copy so the next repository is asked for it.
						if (nextPair.second != null)
						{
							// The first repository to return a version wins, because the item is
							// removed from the copy and never requested again.
							referenceMap.put(nextPair.first, nextPair.second);
							itemsToFindCopy.remove(nextPair.first);
						}
					}
					
					Thread.sleep(500);
				}
				catch (System.Exception e)
				{
					// A failing repository is logged and skipped; the loop still moves on and
					// still advances the progress counter by one.
					Throwable t = ThrowableWrapper.wrapThrowable(e);
					t.printStackTrace();
				}
				
				// increment the progress counter
				busyBody.consumeInternal(1);
			}
			
			if (wasCanceled)
			{
				busyBody.setProgressTextInternal(LString.getLocalizedString("CLIENT_SEARCH_WAS_STOPPED", new Integer(referenceMap.size()), new Integer(totalPossible)));
			}
			else
			{
				busyBody.setProgressTextInternal(LString.getLocalizedString("CLIENT_SEARCH_COMPLETED_FOUND", new Integer(referenceMap.size()), new Integer(totalPossible)));
			}
		}
		
		
		/// <summary>
		/// Stop the search from proceeding after it finishes working on the current repository
		/// 
		/// Note: It is possible that the search takes a long time to actually stop, since it can
		/// only stop once the current repository has been examined.
		/// </summary>
		public virtual void  stopSearch()
		{
			wasCanceled = true;
		}
		
		/// <returns> a string representation of the object.
		/// </returns>
		public  override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
		
		/// <summary> Clones the object.
		/// 
		/// </summary>
		/// <returns> A clone of this instance.
		/// </returns>
		/// <exception cref="java.lang.CloneNotSupportedException">if the object's class does not support cloning.
		/// </exception>
		public virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
