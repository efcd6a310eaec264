using System;
using System.Collections;

using com.renvonix.admin;
using com.renvonix.net;
using com.renvonix.os;
using com.renvonix.utils;
using com.renvonix.executive.locale;

using com.fenvovio.jgl;

namespace com.renvonix.repository.server
{
/***
	* A service which manages and gives access to repository objects.
	*/
public class RepositoryService : ServiceAdapter, IRepositoryService, IRemoteObserver, IExtendedObserver
//@+api-interface
{
/***
   * A constructor which opens a set of public, editable repositories, given specific path and parameter details.
   * Each parameters line is of the form
   *     <path>|<owner>|<location>
   * @param parameters - a set of strings which contain data for repository
   */
	public RepositoryService(String[] parameters)
	{
		// The maps are keyed by the identifier the opened repository reports, not the one passed
		// in, so lookups must use that value.
		publicRepositories = new HashMap();
		privateRepositories = new HashMap();
		synchronizer = new Synchronizer();
		eventQueue = new com.fenvovio.jgl.Array();

		// Validate and open each repository.
		for (int index = 0; index < parameters.Length; index++)
		{
			// A malformed or failing line is logged and skipped, so one bad entry never stops the
			// other repositories from opening.
			try
			{
				java.util.StringTokenizer tokenizer = new java.util.StringTokenizer(parameters[index], "|");
				if (tokenizer.countTokens() != 3)
					throw new java.lang.Exception("Invalid parameters string");
				// Tokens are read in order path, owner, location; the first token becomes the
				// identifier's location and the third the folder passed to openRepository.
				String location = tokenizer.nextToken();
				BoundUser owner = new BoundUser(tokenizer.nextToken()); 
				String partialName = tokenizer.nextToken();
				// A fresh GUID names the repository each time the service starts, so identifiers
				// from configuration lines differ between runs.
				RepositoryIdentifier identifier = new RepositoryIdentifier(OSAdapter.getSingleton().createNewGuid(), // use guid for name
																			location, 
																			location);
				
				
				// Configuration repositories are always editable and public, with no rename
				// handler.
				openRepository(owner, 
								identifier, 
								partialName, 
								null, 
								false, 
								true);  // public is true
			}
			catch (Exception exception)
			{
				java.lang.Throwable t1 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception); 
				ApplicationContext.advise("RepositoryService: openRepository failed for " + parameters[index] + ", exception = " + t1);
			}
		}
		
		// Register for clock events.
		ApplicationContext.getSingleton().getClock15().addObserver(this);
	}


	
/***
	* Close the design repository.
	* @param thumbnail - the thumbnail for the repository.
	*/
	public virtual void closeRepository(DesignRepositoryThumbnail thumbnail)
	{
//@+begin-body
		synchronizer.lockWrite();
		try
		{
			IRepository repository = thumbnail.getDesignRepository();
                repository.deleteObserver(this);
			// Removing from both maps covers either visibility without checking which one holds
			// the identifier.
			publicRepositories.remove(thumbnail.getIdentifier());
			privateRepositories.remove(thumbnail.getIdentifier());
			// The close event is flushed at once, before the repository itself is closed, so
			// listeners hear of it while it is still open.
			queueEvent(new RepositoryServiceEvent(RepositoryServiceEvent.TYPE_REMOVE_REPOSITORY, thumbnail, null), true);
			((Repository)repository).close();
		}
		finally
		{
			synchronizer.unlock();
		}
//@-body
	}


																
/***
	* Close the design repository.
	* @param identifier - the identifier for the repository.
	*/
	public virtual void closeRepository(RepositoryIdentifier identifier)
	{
//@+begin-body
		DesignRepositoryThumbnail thumbnail;
		// This lookup takes no lock; the write lock is only taken inside the overload it calls.
		thumbnail = (DesignRepositoryThumbnail) publicRepositories.get(identifier);
		if (thumbnail == null)
			thumbnail = (DesignRepositoryThumbnail) privateRepositories.get(identifier);
		if (thumbnail != null)
			closeRepository(thumbnail);
//@-body
	}



	
/***
	* Return a design object associated with the given identifier which supports IRepository.
	* @param identifier - the identifier for the repository.
	*/
	public virtual IRepository getRepository(RepositoryIdentifier identifier)
	{
//@+begin-body
		DesignRepositoryThumbnail thumbnail;
		thumbnail = (DesignRepositoryThumbnail) publicRepositories.get(identifier);
		if (thumbnail == null)
			thumbnail = (DesignRepositoryThumbnail) privateRepositories.get(identifier);
		if (thumbnail == null)
		{
			// An unknown identifier throws rather than returning null.
			throw new java.lang.Exception(LString.getLocalizedString("SERVER_REPOSITORY_NOT_FOUND_0", identifier.name));
		}
		
		return thumbnail.getDesignRepository();
//@-body
	}


																											 


/***
	* Return a sequence of design objects which contains RepositoryThumbnail objects.
	* @Param includePrivates - a flag that dictates if we want to also list all the private ones
	*/
	public virtual com.fenvovio.jgl.Sequence getRepositoryThumbnails(bool includePrivates)
	{
//@+begin-body
		synchronizer.lockRead();
		try
		{
			com.fenvovio.jgl.Array thumbnails;
			thumbnails = new com.fenvovio.jgl.Array();
			java.util.Enumeration enumm;
			// Public thumbnails come first, then private ones when asked for; the returned array
			// is a fresh copy owned by the caller.
			enumm = publicRepositories.elements();
			while (enumm.hasMoreElements())
				thumbnails.add(enumm.nextElement());

			if (includePrivates)
			{
				enumm = privateRepositories.elements();
				while (enumm.hasMoreElements())
					thumbnails.add(enumm.nextElement());
			}
			return thumbnails;
		}
		finally
		{
			synchronizer.unlock();
		}
//@-body
	}

																											 


/***
	* Open a repository by allowing direct access to directories and files in a folder system.
	*/
	public virtual DesignRepositoryThumbnail openRepository(BoundUser owner, RepositoryIdentifier identifier, String location,
													       IRepositoryRenameHandler renameHandler,
													       bool isReadOnly,
													       bool isPublic)
	{
//@+begin-body
		synchronizer.lockWrite();
		try
		{
			Repository repository;

			repository = new Repository(identifier, location, owner, isReadOnly);
			repository.setRepositoryRenameHandler(renameHandler);
			// The identifier is re-read from the repository so the map key matches what the
			// repository later reports in update.
			identifier = repository.getRepositoryIdentifier();

			DesignRepositoryThumbnail thumbnail;
			thumbnail = new DesignRepositoryThumbnail(identifier, repository, owner, isReadOnly);
			// Only public repositories are observed and announced; private ones raise no item or
			// open events.
			if (isPublic)
			{
				repository.addObserver(this);
				publicRepositories.put(identifier, thumbnail);
				queueEvent(new RepositoryServiceEvent(RepositoryServiceEvent.TYPE_ADD_REPOSITORY, thumbnail, null), true);
			}
			else
				privateRepositories.put(identifier, thumbnail);
			return thumbnail;
		}
		finally
		{
			synchronizer.unlock();
		}
//@-body
	}

																											 

	
/***
	* Respond to updates from repository objects.
	*/
	public virtual void update(IRemoteObservable observable, Object argument)
	{
	  // Any failure is logged and swallowed so a bad event cannot propagate back into the
	  // notifying repository.
	  try
	  {
//@+begin-body
        if (argument is ItemEvent)
		{
			IRepository repository = (IRepository) observable;
			RepositoryIdentifier identifier = repository.getRepositoryIdentifier();
			DesignRepositoryThumbnail thumbnail;
			thumbnail = (DesignRepositoryThumbnail) publicRepositories.get(identifier);
			if (thumbnail == null)
				thumbnail = (DesignRepositoryThumbnail) privateRepositories.get(identifier);
			// Events can arrive after closeRepository removed the thumbnail; those are dropped.
			if (thumbnail == null)
			{
				ApplicationContext.debug("RepositoryService.update: repository not found: " + identifier.name);
				return;
			}
			
			ItemEvent @event = (ItemEvent) argument;
			switch (@event.type)
			{
				case ItemEvent.TYPE_ITEM_UPDATE:
					// Item events are only queued; they reach listeners in a batch on the next
					// clock tick.
					queueEvent(new RepositoryServiceEvent(RepositoryServiceEvent.TYPE_ITEM_UPDATE, thumbnail,
                                @event.arguments)
								, false);
					break;
				case ItemEvent.TYPE_ADD_ITEM:
					// Arguments hold the item thumbnail at index 0 and a second value at index 1,
					// which is passed on unchanged.
					ItemThumbnail rawThumbnail = (ItemThumbnail)@event.arguments[0];
					// The thumbnail is rebuilt with a reduced profile, keeping only the fields
					// listed in trimProperties.
					ItemThumbnail newThumbnail = new ItemThumbnail(rawThumbnail.getRepositoryReference().getItemReference(),
												true,
												rawThumbnail.getLockUser(),
												rawThumbnail.getLockTimestamp(),
												rawThumbnail.getCurrentVersionID(),
												trimProperties(rawThumbnail.getProfile()),
												rawThumbnail.hasNotes(),
												rawThumbnail.getRepositoryReference(),
												rawThumbnail.getTotalSizeInBytes(),
												rawThumbnail.getTransferSizeInBytes());
												
					queueEvent( new RepositoryServiceEvent(RepositoryServiceEvent.TYPE_ADD_ITEM, thumbnail,  new Object[] {newThumbnail, @event.arguments[1] }), false );

					break;
			}
		}
//@-body
	  }
	  catch (Exception e)
	  {
          java.lang.Throwable t1 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
          ApplicationContext.advise("RepositoryService.update: " + t1);
	  }
	}


	
/***
	* Respond to updates from clocks.
	*/
	public virtual void update(ExtendedObservable observable, Object argument)
	{
//@+begin-body
		flushEvents();
//@-body
	}


	
/***
	* Clocks are of interest.
	*/
	public virtual bool wantUpdate(ExtendedObservable observable, Object argument)
	{
//@+begin-body
		return observable is Clock;
//@-body
	}


	
/***
	* Backup the specified repository.
	*/
	public virtual void backupRepository(RepositoryIdentifier identifier, 
								 com.renvonix.utils.IBackupArchive archive,
								 bool incremental,
								 com.renvonix.utils.FileSet backedUpSet)
	{
//@+begin-body
		Repository repository = (Repository) getRepository(identifier);
		repository.backup(archive, incremental, backedUpSet);
//@-body
	}


	
/***
	* Close all repositories.
	*/
	public override void shutdownService()
	{
//@+begin-body
		ApplicationContext.getSingleton().getClock15().deleteObserver(this);
		// Shutdown takes no lock and leaves both maps filled; each close failure is ignored so the
		// rest still close.
		java.util.Enumeration enumm;
		enumm = publicRepositories.elements();
		while (enumm.hasMoreElements())
		{
			DesignRepositoryThumbnail thumbnail;
			thumbnail = (DesignRepositoryThumbnail) enumm.nextElement();
			try
			{
				Repository repository;
				repository = (Repository) thumbnail.getDesignRepository();
				repository.close();
			}
			catch (Exception)
			{
			}
		}
		enumm = privateRepositories.elements();
		while (enumm.hasMoreElements())
		{
			DesignRepositoryThumbnail thumbnail;
			thumbnail = (DesignRepositoryThumbnail) enumm.nextElement();
			try
			{
				Repository repository;
				repository = (Repository) thumbnail.getDesignRepository();
				repository.close();
			}
			catch (Exception)
			{
			}
		}
//@-body
	}


	
/***
	* Flush all queued events.
	*/
	private void flushEvents()
	{
//@+begin-body
		RepositoryServiceEvent[] events = null;
		
		// The queue is copied and cleared under the lock, but observers are notified outside it so
		// a slow listener never blocks queueEvent.
		lock (eventQueue)
		{
			if (!eventQueue.isEmpty())
			{
				events = new RepositoryServiceEvent[eventQueue.size()];
				eventQueue.copyTo(events);
				eventQueue.clear();
			}
		}
		if (events != null)
		{
			setChanged();
			// Services monitors are excluded from these notifications.
			notifyObservers(events, false, 0, new NonMonitorPredicate());
		}
//@-body
	}


/***
	* Queue an event and possibly flush.
	*/
	private void queueEvent(RepositoryServiceEvent @event, bool flush)
	{
//@+begin-body
		lock (eventQueue)
		{
			// Events keep the order they were queued in; a flush sends every pending event, not
			// only this one.
			eventQueue.add(@event);
		}
		if (flush)
			flushEvents();
//@-body
	}


/// <summary>
/// Values are DesignRepositoryThumbnail objects; an identifier is expected in at most one of the
/// two maps.
/// </summary>
private readonly HashMap publicRepositories; /* Hashed by RepositoryIdentifier. */
private readonly HashMap privateRepositories; /* Hashed by RepositoryIdentifier. */
private readonly Synchronizer synchronizer;
private readonly com.fenvovio.jgl.Array eventQueue;
/// <summary>
/// Keeps eight named profile keys; any other property is dropped from rename events.
/// </summary>
private Profile trimProperties(Profile profile)
{
	Profile ret = new Profile();
    ret.setValue("description",      profile.getValue("description"));
    ret.setValue("number",           profile.getValue("number"));
    ret.setValue("name",				profile.getValue("name"));
    ret.setValue("Version_Comment",  profile.getValue("Version_Comment"));
    ret.setValue("secureObjectType",  profile.getValue("secureObjectType"));
    ret.setValue("subType",		profile.getValue("subType"));
    ret.setValue("stepFileVersion", profile.getValue("stepFileVersion"));
    ret.setValue("constituents", profile.getValue("constituents"));

	return ret;
}


/***
	* Lets every observer except services monitors receive the events.
	*/
private class NonMonitorPredicate : BinaryPredicate
{
	public virtual bool execute(Object observer, Object argument)
	{
		return ! (observer is ServicesMonitor);
	}
}


}
}
