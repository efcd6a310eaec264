/*
 * Serves the read-side queries and transfer setup of a repository. It checks which version
 * references still exist and are readable, empties the recycle bin, and prepares copy and move
 * manifests. It also collects constituent maps and trees, and returns folder views, policies,
 * properties, item history and item thumbnails. Most methods follow the same frame: Tracer.push
 * and Profiling.pushMethod, a lookup in store, an access check through getItemLock or
 * getFolderLock and checkAccess, then the result. In most methods any exception is wrapped by
 * ThrowableWrapper and rethrown through makeRepositoryException, and finally blocks pop the
 * profile and trace. Constituent maps and trees are filled by calling loadConstituents repeatedly
 * until no unloaded references for this repository's identifier remain.
 */
using com.renvonix.admin;
using com.renvonix.admin.server;
using com.fenvovio.jgl;
using com.renvonix.repository;
using com.renvonix.repository.store;
using com.renvonix.utils;
using com.renvonix.net;
using com.renvonix.server;
using com.renvonix.executive.locale;
using Throwable = java.lang.Throwable;
using ThrowableWrapper = com.ms.vjsharp.lang.ThrowableWrapper;

namespace com.renvonix.repository.server
{
	public partial class Repository
		: RemoteObservable, IRepository, IOrbEventSubscriber
	{
		public virtual HashMap doVersionsExist(UserContext userContext, Sequence versionReferences)
		{
			string METHOD_NAME = "doVersionsExist";
			object result = Tracer.push( this, METHOD_NAME, new object[] { userContext, versionReferences } );
			object methodProfile = null;
			try {
				methodProfile = Profiling.pushMethod( "REPOSITORY.doVersionsExist" );

				// map keys each store reference back to the caller's original version reference,
				// so the result can be keyed by what the caller passed in; list keeps the input
				// order for the matching pass below.
				HashMap map = new HashMap();
				SList list = new SList();
				ForwardIterator it = versionReferences.start();
				while( ! it.atEnd() ) {
					RepositoryVersionReference repoRef =  ( RepositoryVersionReference )it.nextElement();
					StoreItemReference itemRef = new StoreItemReference( repoRef.getGuid() );
					map.put( itemRef, repoRef );
					list.add( itemRef );
				}
				HashMap versionMap = new HashMap();
				// The bare GUID references are resolved through the store first. Items found to be
				// in the recycle bin are then dropped, so they are treated like items that do not
				// exist.
				StoreMapping mapping = store.getFullFledgedItemReferences( list );
				Sequence items = mapping.getNewReferences();
				SList realItems = new SList();
				ForwardIterator it2 = items.start();
				while( ! it2.atEnd() ) {
					StoreItemReference itemRef = ( StoreItemReference )it2.nextElement();
					if( ! isInRecycleBin( itemRef  ) ) {
						realItems.add( itemRef );
					}
				}
				// When nothing survives resolution and recycle-bin filtering, the store is not
				// queried and an empty map is returned.
				if( realItems.size() > 0 ) {
					// Only the active version of each item is loaded, so every match below reports
					// the item's current version rather than the one the caller named.
					Sequence storeItems = store.getItems( realItems, StoreWhere.where().isActiveVersion(), StoreWhere.ALL, StoreWhere.ALL );
					ForwardIterator it3 = list.start();
					while( ! it3.atEnd() ) {
						// Each input reference is matched by a linear scan of the loaded items. An
						// input with no match (nonexistent or in the recycle bin) adds no entry to
						// versionMap.
						StoreItemReference itemRef = ( StoreItemReference )it3.nextElement();
						ForwardIterator it4 = storeItems.start();
						while( ! it4.atEnd() ) {
							StoreItem storeItem = ( StoreItem ) it4.nextElement();
							StoreItemReference itemRef1 = storeItem.getItemReference();
							if( itemRef.Equals( itemRef1 ) ) {
								// Removing the matched item shortens later scans. The break right
								// after it stops the scan so this iterator is not advanced after
								// the sequence was changed. Because the item is gone, a later
								// input equal to an already matched one finds nothing.
								storeItems.remove( storeItem );
								RepositoryVersionReference repoVerRef = (RepositoryVersionReference)map.get( itemRef );
								StoreVersion storeVersion = storeItem.getVersion( storeItem.getActiveVersionNumber() );
								RepositoryVersionReference repoVerRef1 = createRepositoryVersionReference( storeVersion.getVersionReference() );
							
								SecureObjectLock3 secureLock = getItemLock( storeItem );
								bool fileAccess = checkAccess( secureLock, userContext, 1L );
								// A reference the user may not read still gets an entry, but as a
								// Pair of the current reference and Integer 0 instead of the bare
								// reference. Example: inputs A, B and C, with B in the recycle bin
								// and C unreadable, give A mapped to its current reference, C
								// mapped to a Pair, and no key for B.
								if( fileAccess == false ) {
									versionMap.put( repoVerRef, new Pair( repoVerRef1, new java.lang.Integer( 0 ) ) );
								} else {
									versionMap.put( repoVerRef, repoVerRef1 );
								}
								break;
							}
						}
					}
				}
				return versionMap;
			} catch( System.Exception ex ) {
				Throwable t;
				t = ThrowableWrapper.wrapThrowable( ex );
				throw makeRepositoryException( t, null, true );
			} finally {
				Profiling.popMethod( methodProfile );
				Tracer.pop( result );
			}
		}

		public virtual void emptyRecycleBin( UserContext userContext, Guid browserID )
		{
			string METHOD_NAME = "emptyRecycleBin";
			object result = Tracer.push( this, METHOD_NAME, new object[] { userContext, browserID } );
			object methodProfile = null;
			try {
				// The read-only check sits outside the inner try, so its exception reaches the
				// caller directly. It is not rewrapped with the recycle-bin operation message.
				if( readOnlyMode ) {
					throw new RepositoryUserException( "ERR_REPO_REPO_IS_READONLY", identifier.name );
				}
				try {
					methodProfile = Profiling.pushMethod( "REPOSITORY.emptyRecycleBin" );
					StoreCollection recycleBin = store.getCollection( recycleBinRoot, 
																	  0,
																	  StoreWhere.ALL,
																	  StoreWhere.NONE,
																	  StoreWhere.NONE,
																	  StoreWhere.ALL,
																	  StoreWhere.NONE,
																	  StoreWhere.NONE );
					SecureObjectLock3 secureLock = getFolderLock( recycleBin );
					// Permission is checked against the recycle bin collection's own folder lock
					// with mask 4L. This happens before anything is deleted, so a refused user
					// leaves the bin untouched.
					if( checkAccess( secureLock, userContext, 4L ) == false ) {
						throw new RepositoryUserException( "ERR_REPO_NO_PERMISSION_TO_EMPTY_RECYCLEBIN", true );
					}
					store.emptyCollection( recycleBinRoot );
					// The change items tied to this browser are cleared only after the collection
					// was emptied. A failure in emptyCollection skips this step.
					clearChangeItems( userContext, browserID );
				} catch( System.Exception ex ) {
					Throwable t;
					t = ThrowableWrapper.wrapThrowable( ex );
					throw makeRepositoryException( t, LString.getLocalizedString( "SERVER_REPO_OP_EMPTY_RECYCLE_BIN" ), true );
				} finally {
					Profiling.popMethod( methodProfile );
				}
			} finally {
				Tracer.pop( result );
			}
		}

		public virtual CopyManifest fillCopyManifest( UserContext userContext, CopyManifest manifestToFill, PeerEndPoint targetRepoPeerEndPoint, IBusyBodyItem busyBody ) 
		{
			string tempLocation = null;
			object methodProfile = null;
			try {
				methodProfile = Profiling.pushMethod( "REPOSITORY.fillCopyManifest" );
				// The temporary location is kept per repository identifier inside the manifest. A
				// manifest that already carries one for this repository reuses it, and otherwise
				// the current time in milliseconds, as a decimal string, becomes the location.
				tempLocation = manifestToFill.getTempLocationForRepo( identifier );
				if( tempLocation == null ) {
					tempLocation = java.lang.Long.toString( java.lang.System.currentTimeMillis() );
					manifestToFill.setTempLocationForRepo( identifier, tempLocation );
				}
				// The copy is registered under the temporary location before the transfer peer is
				// recorded and the manifest is filled. Any failure after this point is undone by
				// unregisterCopy in the catch block.
				copyUserMonitor.registerCopy( tempLocation, userContext.getUser() );
				addTransferPeerData( targetRepoPeerEndPoint, tempLocation );
				// Delegates to the overload that does the actual filling, passing true.
				return fillCopyManifest( userContext, manifestToFill, true, busyBody );
			} catch( System.Exception ex ) {
				Throwable t;
				//gotta unregister the copy bit since we're bailing out
				t = ThrowableWrapper.wrapThrowable( ex );
				copyUserMonitor.unregisterCopy( tempLocation );
				throw makeRepositoryException( t, LString.getLocalizedString("SERVER_REPO_OP_COPY"), true );
			} finally {
				Profiling.popMethod( methodProfile );
			}
		}

		public virtual MoveManifest fillMoveManifest( UserContext userContext, MoveManifest manifestToFill, PeerEndPoint targetRepoPeerEndPoint, IBusyBodyItem busyBody ) 
		{
			string tempLocation = null;
			object methodProfile = null;
			try {
				methodProfile = Profiling.pushMethod( "REPOSITORY.fillMoveManifest" );		
				// Same temporary-location handling as fillCopyManifest. The move registers through
				// copyUserMonitor as well and is unregistered on failure.
				tempLocation = manifestToFill.getTempLocationForRepo( identifier );
				if( tempLocation == null ) {
					tempLocation = java.lang.Long.toString( java.lang.System.currentTimeMillis() );
					manifestToFill.setTempLocationForRepo( identifier, tempLocation );
				}
				copyUserMonitor.registerCopy( tempLocation, userContext.getUser() );
				addTransferPeerData( targetRepoPeerEndPoint, tempLocation );
				return fillMoveManifest( userContext, manifestToFill, true, busyBody );
			} catch( System.Exception ex ) {
				Throwable t;
				t = ThrowableWrapper.wrapThrowable( ex );
				copyUserMonitor.unregisterCopy( tempLocation );
				throw makeRepositoryException( t, LString.getLocalizedString("SERVER_REPO_OP_MOVE"), true );
			} finally {
				Profiling.popMethod( methodProfile );
			}
		}	

		public virtual Sequence getConstituents( UserContext userContext, RepositoryReference repoReference )
		{
			string METHOD_NAME = "getConstituents";
			object result = Tracer.push( this, METHOD_NAME, new object[] { userContext, repoReference } );
			object methodProfile = null;
			try {
				methodProfile = Profiling.pushMethod( "REPOSITORY.getConstituents (item)" );
				StoreItemReference itemRef = new StoreItemReference( repoReference.getGuid() );
				// This overload always reads the item's active version, both for the lock check
				// and for the constituents returned.
				StoreWhere where = StoreWhere.where().isActiveVersion();
				StoreItem item = store.getItem( itemRef, where, StoreWhere.ALL, StoreWhere.ALL );
				//See if the user has enough rights to even get the constituent list
				SecureObjectLock3 secureLock = getItemLock( item );
				// Mask 1L is the same check getItem and getHistory use before returning anything
				// about the item.
				if( ! checkAccess( secureLock, userContext, 1L ) ) {
					throw new RepositoryUserException( "SERVER_UNABLE_TO_RETRIEVE", repoReference.toDisplayString() );
				}
				StoreVersion version = item.getVersion( item.getActiveVersionNumber() );
				return doGetConstituents( version );
			} catch( System.Exception e ) {
				Throwable t;
				t = ThrowableWrapper.wrapThrowable( e );
				throw makeRepositoryException( t, null, true );
			} finally {
				Profiling.popMethod( methodProfile );
				Tracer.pop( result );
			}
		}

		public virtual Sequence getConstituents( UserContext userContext, RepositoryVersionReference repoReference )
		{
			string METHOD_NAME = "getConstituents";
			object result = Tracer.push( this, METHOD_NAME, new object[] { userContext, repoReference } );
			object methodProfile = null;
			try {
				methodProfile = Profiling.pushMethod( "REPOSITORY.getConstituents (version)" );
				int versionNumber = repoReference.getVersionNumber();
				StoreItemReference itemRef = new StoreItemReference( repoReference.getGuid() );
				// Unlike the RepositoryReference overload, the store query selects the version
				// whose __VersionNumber property matches the requested number. The constituents
				// then come from that version rather than the active one.
				StoreWhere where = StoreWhere.where().hasProperty( "__VersionNumber", 1, versionNumber );
				StoreItem item = store.getItem( itemRef, where, StoreWhere.ALL, StoreWhere.ALL );
				//See if the user has enough rights to even get the constituent list
				SecureObjectLock3 secureLock = getItemLock( item );
				if( ! checkAccess( secureLock, userContext, 1L ) ) {
					throw new RepositoryUserException( "SERVER_UNABLE_TO_RETRIEVE", repoReference.toDisplayString() );
				}
				StoreVersion version = item.getVersion( versionNumber );
				return doGetConstituents( version );
			} catch( System.Exception e ) {
				Throwable t;
				t = ThrowableWrapper.wrapThrowable( e );
				throw makeRepositoryException( t, null, true );
			} finally {
				Profiling.popMethod( methodProfile );
				Tracer.pop( result );
			}
		}

		/// <summary>
		/// The constituents of the version and of its own constituents, as far as they are in this
		/// repository; those of other repositories stay unloaded for their own repository to fill
		/// (callers combine the maps).
		/// </summary>
		public virtual ConstituentMap getConstituentMap( UserContext userContext, RepositoryVersionReference reference )
		{
			try {
				// The map starts from the single reference. Each call to loadConstituents can add
				// new unloaded references, namely constituents of the ones just loaded, so the
				// sequence is queried again after every round. The loop ends only when that query
				// returns an empty sequence.
				ConstituentMap map = new ConstituentMap( reference );
				Sequence unloaded = map.getUnloadedReferencesForRepo( identifier );
				while( unloaded.size() > 0 ) {
					loadConstituents( userContext, unloaded, map );
					unloaded = map.getUnloadedReferencesForRepo( identifier );
				}
				return map;
			} catch( System.Exception e ) {
				// There is no profiling or tracing here, unlike in getConstituentMapLocalOnly.
				throw makeRepositoryException( ThrowableWrapper.wrapThrowable( e ), null, true );
			}
		}

		/// <summary>
		/// As getConstituentMap, filling a tree.
		/// </summary>
		public virtual ConstituentsTree getConstituentsTree( UserContext userContext, RepositoryVersionReference reference )
		{
			try {
				ConstituentsTree tree = new ConstituentsTree( reference );
				Sequence unloaded = tree.getUnloadedReferencesForRepo( identifier );
				while( unloaded.size() > 0 ) {
					loadConstituents( userContext, unloaded, tree );
					unloaded = tree.getUnloadedReferencesForRepo( identifier );
				}
				return tree;
			} catch( System.Exception e ) {
				throw makeRepositoryException( ThrowableWrapper.wrapThrowable( e ), null, true );
			}
		}

		public virtual ConstituentMap getConstituentMapLocalOnly( UserContext userContext, Sequence repoVersionRefs )
		{
			string METHOD_NAME = "getConstituentMapLocalOnly";
			object result = Tracer.push( this, METHOD_NAME, new object[] { userContext, repoVersionRefs } );
			object methodProfile = null;
			try {
				methodProfile = Profiling.pushMethod( "REPOSITORY.getConstituentMapLocalOnly" );
				// Seeded with a whole sequence of version references, so a single call expands
				// several roots into one map. Only references belonging to this repository's
				// identifier are loaded.
				ConstituentMap map = new ConstituentMap( repoVersionRefs );
				Sequence unloaded = map.getUnloadedReferencesForRepo( identifier );
				while( unloaded.size() > 0 ) {
					loadConstituents( userContext, unloaded, map );
					unloaded = map.getUnloadedReferencesForRepo( identifier );
				}
				return map;
			} catch( System.Exception e ) {
				Throwable t;
				t = ThrowableWrapper.wrapThrowable( e );
				throw makeRepositoryException( t, null, true );
			} finally {
				Profiling.popMethod( methodProfile );
				Tracer.pop( result );
			}
		}

		public virtual ConstituentsTree getConstituentsTreeLocalOnly( UserContext userContext, Sequence repoVersionRefs ) 
		{
			string METHOD_NAME = "getConstituentsTreeLocalOnly";
			object result = Tracer.push( this, METHOD_NAME, new object[] { userContext, repoVersionRefs } );
			object methodProfile = null;
			try {
				methodProfile = Profiling.pushMethod( "REPOSITORY.getConstituentsTreeLocalOnly" );
				// Same expansion as getConstituentMapLocalOnly, collected into a ConstituentsTree
				// instead of a flat map.
				ConstituentsTree tree = new ConstituentsTree( repoVersionRefs );
				Sequence unloaded = tree.getUnloadedReferencesForRepo( identifier );
				while( unloaded.size() > 0 ) {
					loadConstituents( userContext, unloaded, tree );
					unloaded = tree.getUnloadedReferencesForRepo( identifier );
				}
				return tree;
			} catch( System.Exception e ) {
				Throwable t;
				t = ThrowableWrapper.wrapThrowable( e );
				throw makeRepositoryException( t, null, true );
			} finally {
				Profiling.popMethod( methodProfile );
				Tracer.pop( result );
			}
		}

		public virtual RepositoryVersionReference getCurrentRepositoryReference( UserContext userContext, RepositoryReference repoReference ) 
		{
	        string METHOD_NAME = "getCurrentRepositoryReference";
	        object result = Tracer.push( this, METHOD_NAME, new object[] { userContext, repoReference } );
			object methodProfile = null;
			try {
				methodProfile = Profiling.pushMethod( "REPOSITORY.getCurrentRepositoryReference" );
				StoreItemReference itemReference = new StoreItemReference( repoReference.getGuid() );
				// The existence check comes first, so a missing GUID yields a user error naming
				// the reference rather than a store failure.
				if( ! store.doesExist( itemReference ) ) {
					throw new RepositoryUserException( "SERVER_THE_FOLLOWING_ITEM", repoReference.toDisplayString() );
				}
				// Only the item record is needed, not its versions, since just the active version
				// number is read from it.
				StoreItem storeItem = store.getItem( itemReference, StoreWhere.NONE, StoreWhere.ALL, StoreWhere.NONE );
				if( isInRecycleBin( storeItem.getItemReference() ) ) {
					// For an item in the recycle bin, the error is worded with the item name taken
					// from a reference built for recycle-bin items.
					RepositoryReference repoReference2 = createRepositoryReferenceForItemInRecycleBin( storeItem );
					throw new RepositoryUserException( "ERR_REPO_NO_ACCESS_TO_ITEMS_IN_RECYCLEBIN", repoReference2.getItemName() );
				}
				int versionNumber = storeItem.getActiveVersionNumber();
				// Pairs the caller's reference with the active version number. Example: an item
				// whose active version is 3 yields a version reference for version 3.
				return new RepositoryVersionReference( repoReference, versionNumber );
			} catch( System.Exception ex ) {
				Throwable t;
				t = ThrowableWrapper.wrapThrowable( ex );
				throw makeRepositoryException( t, null, true );
			} finally {
				Profiling.popMethod( methodProfile );
				Tracer.pop( result );
			}
		}

		public virtual FolderThumbnail getFolder( UserContext userContext, string folderReference ) 
		{
			string METHOD_NAME = "getFolder";
	        object result = Tracer.push( this, METHOD_NAME, new object[] { userContext, folderReference } );
			object methodProfile = null;
			try {
				methodProfile = Profiling.pushMethod( "REPOSITORY.getFolder" );
				// The repository owner gets the owner view without the user context, and every
				// other user goes through the visitor path, which receives the context. There is
				// no catch block, so exceptions from either path reach the caller unwrapped.
				if( owner.Equals( userContext.getUser() ) ) {
					return getFolderForOwner( folderReference );
				} else {
					return getFolderForVisitor( userContext, folderReference );
				}
			} finally {
				Profiling.popMethod( methodProfile );
				Tracer.pop( result );
			}
		}

	    public virtual FolderThumbnail getFoldersOnly( UserContext userContext, string folderReference )
	    {
	        string METHOD_NAME = "getFoldersOnly";
	        object result = Tracer.push( this, METHOD_NAME, new object[] { userContext, folderReference } );
	        object methodProfile = null;
	        try {
	            methodProfile = Profiling.pushMethod( "REPOSITORY.getFoldersOnly" );
	            // Also has no catch block, so doGetFoldersOnly exceptions propagate as thrown.
	            return doGetFoldersOnly( userContext, folderReference );
	        } finally {
	            Profiling.popMethod( methodProfile );
	            Tracer.pop( result );
	        }
	    }

		public virtual SecureObjectPolicy getFolderPolicy( UserContext userContext, string folderReference, Out adminOut ) 
		{
			string METHOD_NAME = "getFolderPolicy";
	        object result = Tracer.push( this, METHOD_NAME, new object[] { userContext, folderReference, adminOut } );
			object methodProfile = null;
			try {
				methodProfile = Profiling.pushMethod( "REPOSITORY.getFolderPolicy" );
				StoreCollectionReference reference = createStoreCollectionReference( folderReference ); 
				StoreCollection collection = store.getCollection( reference, 
																  0,
																  StoreWhere.ALL,
																  StoreWhere.NONE,
																  StoreWhere.NONE,
																  StoreWhere.ALL,
																  StoreWhere.NONE,
																  StoreWhere.NONE );
				SecureObjectLock3 secureLock = getFolderLock( collection );
				// Reading the policy needs mask 1L on the folder lock. A refusal names the folder
				// in its display form parsed from the reference string.
				if( checkAccess( secureLock, userContext, 1L ) == false ) {
					ReferenceParser referenceParser = new ReferenceParser( folderReference );
					throw new RepositoryUserException( "ERR_REPO_NO_PERMISSION_FOR_FOLDER_POLICY", referenceParser.getFolderReferenceForDisplay() );
				}
				BoundUser user = userContext.getUser();
				int tmp;
				// The caller counts as admin when they are the repository owner or pass the 8L
				// check on the same lock.
				if( user.Equals( owner ) || checkAccess( secureLock, userContext, 8L ) ) {
					tmp = 1;
				} else {
					tmp = 0;
				}
				bool isAdmin = tmp != 0;
				// adminOut is optional. When it is given, it receives the admin flag as a
				// java.lang.Boolean.
				if( adminOut != null ) {
					adminOut.setArgument( new java.lang.Boolean( isAdmin ) );
				}
				IServerAdmin admin = ServerContext.getSingleton().getAdmin();
				// The policy is built by the server admin singleton from the owner, the calling
				// user, the admin flag and the folder's lock.
				return admin.lockToPolicy( owner, user, isAdmin, secureLock );
			} catch( System.Exception ex ) {
				Throwable t;
				t = ThrowableWrapper.wrapThrowable( ex );
				throw makeRepositoryException( t, null, true );
			} finally {
				Profiling.popMethod( methodProfile );
				Tracer.pop( result );
			}
		}

		public virtual FolderProperties getFolderProperties( UserContext userContext, string folderReference )
		{
			string METHOD_NAME = "getFolderProperties";
	        object result = Tracer.push( this, METHOD_NAME, new object[] { userContext, folderReference } );
			object methodProfile = null;
			try {
				methodProfile = Profiling.pushMethod( "REPOSITORY.getFolderProperties" );
				StoreCollectionReference reference = createStoreCollectionReference( folderReference ); 
				// The lock is taken straight from the collection reference, without loading the
				// collection as getFolderPolicy does.
				SecureObjectLock3 secureLock = getFolderLock( reference );
				if( checkAccess( secureLock, userContext, 1L ) == false ) {
					ReferenceParser referenceParser = new ReferenceParser( folderReference );
					throw new RepositoryUserException( "ERR_REPO_NO_FOLDER_PROPERTIES", referenceParser.getFolderReferenceForDisplay() );
				}
				FolderProperties folderProperties = new FolderProperties();
				// The helper fills folderProperties in place and signals with false when no
				// properties can be given. That result is turned into a RepositoryException keyed
				// for the recycle bin rather than a user exception.
				if( ! getFolderProperties( userContext, reference, folderProperties ) ) {
					throw new RepositoryException( "ERR_REPO_NO_FOLDER_PROP_FOR_RECYCLEBIN", true );
				}
				return folderProperties;
			} catch( System.Exception ex ) {
				Throwable t;
				t = ThrowableWrapper.wrapThrowable( ex );
				throw makeRepositoryException( t, null, true  );
			} finally {
				Profiling.popMethod( methodProfile );
				Tracer.pop( result );
			}
		}

		public virtual ItemThumbnail getHistory( UserContext userContext, RepositoryReference repoReference )
		{
			string METHOD_NAME = "getHistory";
	        object result = Tracer.push( this, METHOD_NAME, new object[] { userContext, repoReference } );
			object methodProfile = null;
			try {
				methodProfile = Profiling.pushMethod( "REPOSITORY.getHistory" );
				StoreItemReference sir = new StoreItemReference( repoReference.getGuid() );
				// Both a missing item and an item in the recycle bin raise
				// ItemDoesNotExistException, so trashed items look absent to history callers.
				if( ! store.doesExist( sir ) ) {
					throw new ItemDoesNotExistException( repoReference );
				}
				// All versions are loaded, because the history is built from every version of the
				// item, not just the active one.
				StoreItem item = store.getItem( sir, StoreWhere.ALL, StoreWhere.ALL, StoreWhere.ALL );
				if( isInRecycleBin( item.getItemReference() ) ) {
					throw new ItemDoesNotExistException( repoReference );
				}
				SecureObjectLock3 secureLock = getItemLock( item );
				if( checkAccess( secureLock, userContext, 1L ) == false ) {
					throw new RepositoryUserException( "ERR_REPO_NO_PERMISSION_TO_READ_HISTORY", repoReference.toDisplayString() );
				}
				// The thumbnail is created first, and addHistoryToItemThumbnail then adds the
				// history to that thumbnail.
				ItemThumbnail itemThumbnail = createItemThumbnail( item );
				addHistoryToItemThumbnail( itemThumbnail, item );
				return itemThumbnail;
			} catch( System.Exception ex ) {
				Throwable t;
				t = ThrowableWrapper.wrapThrowable( ex );
				throw makeRepositoryException( t, null, true );
			} finally {
				Profiling.popMethod( methodProfile );
				Tracer.pop( result );
			}
		}

		public virtual ItemThumbnail getItem( UserContext userContext, RepositoryReference repoReference ) 
		{
			string METHOD_NAME = "getItem";
	        object result = Tracer.push( this, METHOD_NAME, new object[] { userContext, repoReference } );
			object methodProfile = null;
			try {
				methodProfile = Profiling.pushMethod( "REPOSITORY.getItem" );
				StoreItemReference itemRef = new StoreItemReference( repoReference.getGuid() );
				if( ! store.doesExist( itemRef ) ) {
					throw new RepositoryUserException( "SERVER_THE_FOLLOWING_ITEM", repoReference.toDisplayString() );
				}
				// Only the active version is loaded, so the returned thumbnail describes the
				// item's current version.
				StoreWhere where = StoreWhere.where().isActiveVersion();
				StoreItem item = store.getItem( itemRef, where, StoreWhere.ALL, StoreWhere.ALL );
				SecureObjectLock3 secureLock = getItemLock( item );
				// Mask 1L is checked on the item's lock before any thumbnail data is built.
				if( checkAccess( secureLock, userContext, 1L ) == false ) {
					throw new RepositoryUserException( "ERR_REPO_NO_PERMISSION_TO_READ_ITEM", repoReference.toDisplayString() );
				}
				return createItemThumbnail( item );
			} catch( System.Exception ex ) {
				Throwable t;
				t = ThrowableWrapper.wrapThrowable( ex );
				throw makeRepositoryException( t, null, true  );
			} finally {
				Profiling.popMethod( methodProfile );
				Tracer.pop( result );
			}
		}
	}
}
