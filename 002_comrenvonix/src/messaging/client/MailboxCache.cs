using java.io;
using java.lang;
using java.security;
using java.util;

namespace com.renvonix.messaging.client{

	/*
	$ The mailbox cache represents a mailbox hierarchy cached (i.e. stored) locally.  
	$ Utilities are provided for manipulating mailboxes and messages, each of which is
	$ represented as a file on the local filesystem.
	*/
	public partial class MailboxCache : com.renvonix.utils.IExtendedObserver
	{
		private const string PARENT_DIRECTORY = "..";
		private const string MESSAGE_FILE_EXTENSION = ".msg";
		private CachedMailbox rootMailbox;
		private string cachePath;

		//$ Establish the mailbox cache.
		public MailboxCache() {
			try {
				loadCache();
				com.renvonix.client.ClientContext.getSingleton().addObserver(this);
			} catch (System.Exception exception) {
				com.renvonix.utils.ApplicationContext.logException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception));
			}
		}
		//$ .Net wants us to implement this because we are an extended observer
		public virtual bool wantUpdate(com.renvonix.utils.ExtendedObservable observable, System.Object argument) {
			return true;
		}
		//$ The online change can happen after initialization
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void update(com.renvonix.utils.ExtendedObservable observable, System.Object argument) {
			// Going offline marks the whole tree as unsynchronized, so each mailbox is fetched
			// again once the client is back online. The check on class initialization avoids
			// creating the client context from inside a notification.
			if(com.renvonix.client.ClientContext.isClassInitialized() && !com.renvonix.client.ClientContext.getSingleton().isOnline()) {
				if(rootMailbox != null) {
					rootMailbox.setSynchronizedTree(false);
				}
			}
		}
		//$ ------------------------------------------------------------------
		//$ Cache Manipulation
		//$ ------------------------------------------------------------------
		
		//$ Clear the cache.
		public virtual void clearCache() {
			rootMailbox = null;
			com.renvonix.utils.FileHelper.removeDirectoryTree(cachePath);
		}
		
		//$ Reload the cache.
		public virtual void loadCache() {
			string mailboxPath = com.ms.wfc.io.File.combine(getCachePath(), "Mailbox");
			if(com.ms.wfc.io.File.exists(mailboxPath)) {
				rootMailbox = _loadCacheMailboxes(mailboxPath);
			} else {
				//$ Store an empty mailbox so we don't have to refresh it during this connection.
				com.ms.wfc.io.File.createDirectories(mailboxPath);
				rootMailbox = new CachedMailbox(this, null, "Mailbox");
			}
		}
		
		//$ ------------------------------------------------------------------
		//$ Manipulating Mailboxes
		//$ ------------------------------------------------------------------
		
		//$ Create a mailbox.
		//$ @see AdminClient#createMailbox(UserContext, String, String)
		public virtual Mailbox createMailbox(Mailbox parentMailbox, string newMailboxName) {
			com.renvonix.client.ClientContext clientContext = com.renvonix.client.ClientContext.getSingleton();
			clientContext.getAdmin().createMailbox(clientContext.getUserContext(), parentMailbox.getName(), newMailboxName);
			// The cast holds because CachedMailbox.addChild(string) creates a CachedMailbox.
			CachedMailbox newMailbox = (CachedMailbox)parentMailbox.addChild(newMailboxName);
			_insertMailbox(newMailbox);
			newMailbox.setSynchronized(true);
			return newMailbox;
		}
		
		//$ Rename a mailbox.
		public virtual void renameMailbox(Mailbox mailbox, string newName) {
			com.renvonix.client.ClientContext clientContext = com.renvonix.client.ClientContext.getSingleton();
			/* we have to tell the server since the caches are local */
			clientContext.getAdmin().renameMailbox(clientContext.getUserContext(), mailbox.getName(), newName);
			/* local stuff: */
			string mailboxPath = getMailboxPath(mailbox);
			// Both paths are derived before setName, while the mailbox still carries its old name.
			string parentMailboxPath = getParentMailboxPath(mailbox);
			string newMailboxPath = com.ms.wfc.io.File.combine(parentMailboxPath, newName);
			if(com.ms.wfc.io.File.exists(mailboxPath)) {
				/* correct scenario: a mailbox with Messages i.e. folder */
				com.ms.wfc.io.File.rename(mailboxPath, newMailboxPath);
			} else {
				/* else: new and empty maibox is synchronized with the server */
				com.ms.wfc.io.File.createDirectories(newMailboxPath);
			}
			//$ Rename the mailbox after we move the file.
			mailbox.setName(newName);
		}
		
		//$ Move a mailbox with its contents to a new parent mailbox.
		//$ @see AdminClient#moveMailbox(UserContext, String, String)
		public virtual void moveMailbox(Mailbox mailboxToMove, Mailbox newParentMailbox) {
			com.renvonix.client.ClientContext clientContext = com.renvonix.client.ClientContext.getSingleton();
			clientContext.getAdmin().moveMailbox(clientContext.getUserContext(), mailboxToMove.getName(), newParentMailbox.getName());
			// The old path is taken before the tree is changed, because the path is derived from
			// the parent chain. After moveMailbox the same call yields the new location.
			string oldMailboxPath = getMailboxPath(mailboxToMove);
			//$ Move/Rename the mailbox
			mailboxToMove.moveMailbox(newParentMailbox);
			string newMailboxPath = getMailboxPath(mailboxToMove);
			com.ms.wfc.io.File.rename(oldMailboxPath, newMailboxPath);
		}
		
		//$ Delete a mailbox. If the mailbox is already deleted or we're performing a
		//$ permanent delete then it is destroyed, otherwise it is moved to Deleted Items.
		public virtual void deleteMailbox(Mailbox mailboxToDelete) {
			com.renvonix.client.ClientContext clientContext = com.renvonix.client.ClientContext.getSingleton();
			string mailboxPath = getMailboxPath(mailboxToDelete);
			// Mailboxes that are already inside Deleted Items are destroyed on the server and on
			// disk. Any other mailbox is moved into Deleted Items, both on disk and in the tree.
			if(mailboxToDelete.isInsideDeletedItems()) {
				//$ Permanent destroy.
				clientContext.getAdmin().destroyMailbox(clientContext.getUserContext(), mailboxToDelete.getName());
				com.renvonix.utils.FileHelper.removeDirectoryTree(mailboxPath);
				mailboxToDelete.delete();
			} else {
				//$ Send the mailbox to the recycle bin.
				clientContext.getAdmin().moveMailbox(clientContext.getUserContext(), mailboxToDelete.getName(), "Deleted Items");
				Mailbox deletedItemsMailbox = rootMailbox.findMailbox("Deleted Items");
				string deletedItemsMailboxPath = getMailboxPath(deletedItemsMailbox);
				com.renvonix.utils.FileHelper.moveDirectoryTree(mailboxPath, deletedItemsMailboxPath);
				mailboxToDelete.moveMailbox(deletedItemsMailbox);
			}
		}
		
		//$ Empty a mailbox.
		public virtual void emptyMailbox(Mailbox mailbox) {
			com.renvonix.client.ClientContext clientContext = com.renvonix.client.ClientContext.getSingleton();
			clientContext.getAdmin().emptyMailbox(clientContext.getUserContext(), mailbox.getName());
			string mailboxPath = getMailboxPath(mailbox);
			string files = com.ms.wfc.io.File.combine(mailboxPath, "*.*");
			string[] filenames = com.ms.wfc.io.File.getFiles(files);
			if(filenames != null) {
				for(int i = 0; i < filenames.Length; i ++) {
					string filename = filenames[i];
					//$ ALWAYS SKIP THESE!!!
					if((filename == ".") || (filename == PARENT_DIRECTORY)) {
						continue;
					}
					string filenamePath = com.ms.wfc.io.File.combine(mailboxPath, filename);
					// Subfolders are removed along with the files, so the whole folder contents
					// are cleared on disk.
					if(com.ms.wfc.io.File.isDirectory(filenamePath)) {
						com.renvonix.utils.FileHelper.removeDirectoryTree(filenamePath);
					} else {
						com.ms.wfc.io.File.delete(filenamePath);
					}
				}
			}
			mailbox.empty();
		}

		//$ ------------------------------------------------------------------
		//$ Manipulating Messages
		//$ ------------------------------------------------------------------
		
		//$ Insert a message (ie: directly save to this message mailbox)
		public virtual void insertMessage(Message message) {
			Mailbox mailbox = message.getMailbox();
			string mailboxPath = getMailboxPath(mailbox);
			_insertMessage(mailboxPath, message);
		}

		//$ Send a message (ie: send to server, server pops message over)
		public virtual void sendMessage(Message messageToSend) {
			com.renvonix.client.ClientContext clientContext = com.renvonix.client.ClientContext.getSingleton();
			long messageId = clientContext.getAdmin().sendUserMessage(clientContext.getUserContext(), messageToSend);
			/* make sure local copy is synchronized with server */
			messageToSend.setMessageId(messageId);
			Mailbox mailbox = rootMailbox.findMailbox("Sent Items");
			messageToSend.setMailbox(mailbox);
		}
		
		//$ Move a message to another mailbox.
		public virtual void moveMessage(Message messageToMove, Mailbox newParentMailbox) {
			com.renvonix.client.ClientContext clientContext = com.renvonix.client.ClientContext.getSingleton();
			Mailbox oldParentMailbox = messageToMove.getMailbox();
			// Moving a message to its own mailbox does nothing, not even a call to the server.
			if(oldParentMailbox.Equals(newParentMailbox)) {
				return;
			}
			clientContext.getAdmin().moveMessage(clientContext.getUserContext(), oldParentMailbox.getName(),
				newParentMailbox.getName(), messageToMove.getMessageId());
			string oldMailboxPath = getMailboxPath(oldParentMailbox);
			string newMailboxPath = getMailboxPath(newParentMailbox);
			// The file is removed from the old folder and then written to the new one, and the new
			// name gets the next free copy number.
			_deleteMessage(oldMailboxPath, messageToMove);
			_insertMessage(newMailboxPath, messageToMove);
		}
		
		//$ Delete a message. If the message is in Deleted Items or we're deleting
		//$ a message from an Outgoing Mail mailbox then destroy it, else move it
		//$ to Deleted Items.
		public virtual bool deleteMessage(Message messageToDelete) {
			com.renvonix.client.ClientContext clientContext = com.renvonix.client.ClientContext.getSingleton();
			Mailbox mailbox = messageToDelete.getMailbox();
			// The return value is true when the message was destroyed and false when it was moved
			// to Deleted Items. A failure on the server side is only logged, and the local file is
			// removed anyway.
			bool becomingInactive = mailbox.isDeletedMailbox() || mailbox.isInsideDeletedItems();
			if(becomingInactive) {
				try {
					clientContext.getAdmin().deleteMessage(clientContext.getUserContext(), mailbox.getName(), messageToDelete.getMessageId());
				} catch(System.Exception et) {
					com.renvonix.utils.ApplicationContext.logException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(et));
				}
				string mailboxPath = getMailboxPath(mailbox);
				_deleteMessage(mailboxPath, messageToDelete);
			} else {
				Mailbox deletedItemsMailbox = rootMailbox.findMailbox("Deleted Items");
				moveMessage(messageToDelete, deletedItemsMailbox);
			}
			return becomingInactive;
		}
		
		//$ Read the messages in a mailbox.
		public virtual Message[] readMessages(Mailbox mailbox) {
			CachedMailbox cachedMailbox = (CachedMailbox)mailbox;
			// Resynchronizing happens only when online, so offline reads serve whatever files are
			// on disk.
			if((!cachedMailbox.getSynchronized()) && com.renvonix.client.ClientContext.getSingleton().isOnline()) {
				//$ Resynchronize this mailbox
				_updateMailboxMessages(cachedMailbox);
			}
			return _readMessages(cachedMailbox);
		}

		//$ ------------------------------------------------------------------
		//$ Mailbox Access
		//$ ------------------------------------------------------------------
		
		//$ Get/synchronize the root mailbox.
		public virtual Mailbox getRootMailbox() {
			if(rootMailbox == null) {
				loadCache();
			}
			// The server is asked only when the root is missing, or when it is unsynchronized
			// while the client is online. Offline, the tree loaded from disk is returned
			// unchanged.
			if((rootMailbox == null) || ((rootMailbox != null) && (!rootMailbox.getSynchronized()) && com.renvonix.client.ClientContext.getSingleton().isOnline())) {
				Mailbox serverRootMailbox = com
				  .renvonix
				  .client
				  .ClientContext
				  .getSingleton()
				  .getAdmin()
				  .getMailboxesForUser(
					com.renvonix.client.ClientContext.getSingleton().getUserContext()
				  );
				// The disk folders are reconciled against the old tree before that tree is
				// replaced. After this the root is a fresh tree built from the server copy, marked
				// synchronized, while its child mailboxes start out unsynchronized.
				_updateMailboxes(rootMailbox, serverRootMailbox);
				rootMailbox = new CachedMailbox(this, null, serverRootMailbox);
				rootMailbox.setSynchronized(true);
			}
			return rootMailbox;
		}

		//$ ------------------------------------------------------------------
		//$ Private Methods
		//$ ------------------------------------------------------------------
		
		//$ Recursively create a hierarchy of cached mailboxes from the specified folder tree.
		private CachedMailbox _loadCacheMailboxes(string path) {
			// Every subdirectory becomes a child mailbox. Loose files are skipped here, since they
			// are messages rather than folders.
			string parentName = com.ms.wfc.io.File.getName(path);
			CachedMailbox parent = new CachedMailbox(this, null, parentName);
			string files = com.ms.wfc.io.File.combine(path, "*.*");
			string[] subdirNames = com.ms.wfc.io.File.getFiles(files);
			for(int i = 0; i < subdirNames.Length; i ++) {
				string name = subdirNames[i];
				//$ ALWAYS SKIP THESE!!!
				if((name == ".") || (name == PARENT_DIRECTORY)) {
					continue;
				}
				string subpath = com.ms.wfc.io.File.combine(path, name);
				if(com.ms.wfc.io.File.isDirectory(subpath)) {
					CachedMailbox child = _loadCacheMailboxes(subpath);
					//$ Add any folders we found to this 'parent' folder
					parent.addChild(child);
				}
			}
			return parent;
		}
		
		/*
		$ Recursively update the old set of mailboxes with the new set. "TRICKY"
		$ - Work down the old mailbox tree
		$     - If it is in the new tree keep it (to keep headers and body), and
		$       remove it from the new tree.
		$     - else, put the copy in the new tree and delete it on the old tree.
		$   Note: the iterator automatically goes to the right mailbox.
		$ - Work down the new mailbox tree.
		$     - the remaining new branches indicate mailboxes that were added on the server.
		$   Note: the iterator automatically goes to the right mailbox.
		$ - Work down the old mailbox tree.
		$     - remaining old branches indicate mailboxes that were deleted on the server.
		$     - delete these from the filesystem.
		*/
		public virtual void _updateMailboxes(Mailbox oldMailbox, Mailbox newMailbox) {
			// The children of the old tree are cloned so that matched entries can be removed from
			// the copy while the original list stays intact. Whatever is left in the copy
			// afterwards has no counterpart on the server.
			Enumeration newChildren = newMailbox.getChildren().elements();
			com.fenvovio.jgl.Sequence oldChildrenCopy = (com.fenvovio.jgl.Sequence)oldMailbox.getChildren().MemberwiseClone();
			while(newChildren.hasMoreElements()) {
				bool newFolderFound = true;
				Mailbox newChildMailbox = (Mailbox)newChildren.nextElement();
				Enumeration oldChildrenCopyEnumeration = oldChildrenCopy.elements();
				while(oldChildrenCopyEnumeration.hasMoreElements()) {
					Mailbox oldChildMailbox = (Mailbox)oldChildrenCopyEnumeration.nextElement();
					//$ Preserve messages.
					if(oldChildMailbox.Equals(newChildMailbox)) {
						newFolderFound = false;
						// A matching folder is kept and walked recursively, so its files stay on
						// disk. Only folders that are new on the server get a directory created
						// for them.
						_updateMailboxes(oldChildMailbox, newChildMailbox);
						oldChildrenCopy.remove(oldChildMailbox);
						break;
					}
				}
				if(newFolderFound) {
					_insertMailbox(newChildMailbox);
				}
			}
			Enumeration notFoundMailboxesEnumeration = oldChildrenCopy.elements();
			while(notFoundMailboxesEnumeration.hasMoreElements()) {
				Mailbox deleteFolder = (Mailbox)notFoundMailboxesEnumeration.nextElement();
				// Folders that are no longer on the server are removed from disk together with all
				// their stored messages.
				_deleteMailbox(deleteFolder);
			}
		}

		//$ Insert a local folder.
		public virtual void _insertMailbox(Mailbox mailbox) {
			string mailboxPath = getMailboxPath(mailbox);
			com.ms.wfc.io.File.createDirectories(mailboxPath);
		}
		
		//$ Delete a local folder.
		public virtual void _deleteMailbox(Mailbox deletedMailbox) {
			string mailboxPath = getMailboxPath(deletedMailbox);
			com.renvonix.utils.FileHelper.removeDirectoryTree(mailboxPath);
		}
		
		//$ Get the full local path for the given folder.
		public virtual string getMailboxPath(Mailbox mailbox) {
			string folderPath = "";
			for(Mailbox parentMailbox = mailbox; parentMailbox != null; parentMailbox = parentMailbox.getParent()) {
				string name = parentMailbox.getName();
				if((name == ".") || (name == "..") || (System.IO.Path.GetFileName(name) != name)) {
					throw new System.ArgumentException("Invalid mailbox name: " + name);
				}
				// The path is built from the leaf upward, so each parent name is prefixed. For
				// "Inbox" under the root "Mailbox" the result is cachePath\Mailbox\Inbox\, always
				// ending in a backslash.
				folderPath = name + '\\' + folderPath;
			}
			string basePath = cachePath + '\\';
			folderPath = basePath + folderPath;
			// Each mailbox name is checked on the way up the parent chain, and the resolved path
			// must still start with the resolved cache root. A name such as "..", or one holding a
			// directory separator, is refused with ArgumentException before any file call uses it.
			string fullBasePath = System.IO.Path.GetFullPath(basePath);
			string fullFolderPath = System.IO.Path.GetFullPath(folderPath);
			// The comparison ignores case because Windows paths are not case sensitive.
			if(!fullFolderPath.StartsWith(fullBasePath, System.StringComparison.OrdinalIgnoreCase)) {
				throw new System.ArgumentException("Mailbox path is outside the cache: " + folderPath);
			}
			return folderPath;
		}
		
		//$ Get the full local path for the parent of the given folder.
		public virtual string getParentMailboxPath(Mailbox mailbox) {
			Mailbox parentMailbox = mailbox.getParent();
			return getMailboxPath(parentMailbox);
		}
		
		//$ Update the messages in a particular mailbox.
		private void _updateMailboxMessages(CachedMailbox mailbox) {
			
			string mailboxPath = getMailboxPath(mailbox);
			com.ms.wfc.io.File.createDirectories(mailboxPath);
			Message[] messages = new Message[0];
			// Any failure is logged and the mailbox stays unsynchronized, so the next read tries
			// again. Files that were already deleted or written stay that way.
			try {
				//$ Determine the remote messages in this mailbox.
				long[] remote = com.renvonix.client.ClientContext.getSingleton().getAdmin().readMessageReferencesInMailbox(com.renvonix.client.ClientContext.getSingleton().getUserContext(), mailbox.getName());
				//$ Determine the local messages in this mailbox.
				long[] local = _readMessageIds(mailbox);

				//$ Determine the local messages not in this mailbox (ie: moved/deleted messages).
				com.fenvovio.jgl.Array remoteNew = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.HashSet localOld = new com.fenvovio.jgl.HashSet();
				for(int i = 0; i < local.Length; i ++) {
					// localOld starts as every local id, and ids the server still has are removed
					// from it. What remains are messages that were moved or deleted on the server.
					localOld.add(new Long(local[i]));
				}
				for(int i = 0; i < remote.Length; i ++) {
					long newRemote = remote[i];
					bool foundLocally = false;
					for(int j = 0; j < local.Length; j ++) {
						long oldLocal = local[j];
						if(newRemote == oldLocal) {
							localOld.remove(new Long(oldLocal));
							/* remote message was locally found: we should not delete it from the local mailbox */
							foundLocally = true;
							break;
						}
					}
					if(!foundLocally) {
						/* remote message was not locally found */
						remoteNew.add(new Long(newRemote));
					}
				}
				//$ Delete these old messages.
				Enumeration localOldEnumeration = localOld.elements();
				while(localOldEnumeration.hasMoreElements()) {
					Long messageId = (Long)localOldEnumeration.nextElement();
					_deleteMessage(mailboxPath, messageId.longValue());
				}

				//$ Determine the remote messages in this mailbox not stored locally (ie: new messages).
				/* not doing this was responsible for the typical missing part
				of a message to disappear when you move it (typically it happened under normal conditions
				with all messages, no matter what size) */
				if(remoteNew.size() > 0) {
					long[] newIds = new long[remoteNew.size()];
					for(int i = 0; i < newIds.Length; i ++) {
						Long boxedLong = (Long)remoteNew.at(i);
						newIds[i] = boxedLong.longValue();
					}

					//$ Cache these messages locally.
					messages = com.renvonix.client.ClientContext.getSingleton().getAdmin().readMessages(com.renvonix.client.ClientContext.getSingleton().getUserContext(),
						mailbox.getName(), newIds);
					for(int i = 0; i < messages.Length; i ++) {
						_insertMessage(mailboxPath, messages[i]);
					}
				}
				
				//$ We've now synchronized the entire mailbox.
				mailbox.setSynchronized(true);
			} catch(System.Exception exception) {
				com.renvonix.utils.ApplicationContext.logException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception));
			}
		}
		
		//$ Reads a message from the local store.
		//$ @see MailboxCache#_writeMessage(String,Message).
		public virtual Message _readMessage(string fileName) {
			
			// This returns null when the file cannot be read or deserialized. Callers skip the
			// null entries.
			FileInputStream fileIn = null;
			Message message = null;
			try {
				fileIn = new FileInputStream(fileName);
				ObjectInputStream objectIn = new ObjectInputStream(new BufferedInputStream(fileIn));
				message = (Message)objectIn.readObject();
			} catch(System.Exception exception) {
				com.renvonix.utils.ApplicationContext.advise("Unable to read message \"" + fileName + "\": " + com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception).getMessage());
			} finally {
				try {
					if(fileIn != null) {
						fileIn.close();
					}
				} catch(System.Exception) {
					/* ignore it */
				}
			}
			
			return message;
		}
		
		//$ Writes a message to the local store.
		//$ @see MailboxCache#_readMessage(String).
		public virtual void _writeMessage(string path, Message message) {
			
			FileOutputStream fileOut = null;
			try {
				fileOut = new FileOutputStream(path);
				ObjectOutputStream objectOut = new ObjectOutputStream(new BufferedOutputStream(fileOut));
				objectOut.writeObject(message);
				objectOut.close();
				// The stream is closed after a successful write, and the finally block closes the
				// file stream on every path.
				return;
			} catch(System.Exception e) {
				com.renvonix.utils.ApplicationContext.logException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			} finally {
				if(fileOut != null) { 
					try {
						fileOut.close();
					} catch(System.Exception t) {
						com.renvonix.utils.ApplicationContext.logException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(t));
					}
				}
			}
		}
		
		//$ Delete a message (from the local store).
		public virtual void _deleteMessage(Message message) {
			Mailbox  mailbox = message.getMailbox();
			string   mailboxPath = getMailboxPath(mailbox);
			_deleteMessage(mailboxPath, message.getMessageId());
		}
	
		//$ Delete a message (from the local store).
		public virtual void _deleteMessage(string mailboxPath, Message message) {
			_deleteMessage(mailboxPath, message.getMessageId());
		}
		
		//$ Delete a message (from the local store).
		//$ Changed from delete message so message can be deleted even if not loaded.
		public virtual void _deleteMessage(string mailboxPath, long messageId) {
			// The wildcard matches every copy of this id. Only the first matching file is deleted
			// on each call, and directories that match are skipped.
			string wild = com.ms.wfc.io.File.combine(mailboxPath, java.lang.Long.toString(messageId) + ".*" + MESSAGE_FILE_EXTENSION);
			string[] fullMessageNames = com.ms.wfc.io.File.getFiles(wild);
			for(int i = 0; i < fullMessageNames.Length; i ++) {
				string fullMessageName = fullMessageNames[i];
				string fullMessagePath = com.ms.wfc.io.File.combine(mailboxPath, fullMessageName);
				if(com.ms.wfc.io.File.isDirectory(fullMessagePath)) {
					continue;
				}
				com.ms.wfc.io.File.delete(fullMessagePath);
				break;
			}
		}
		
		//$ Insert a message to the local store
		public virtual void _insertMessage(string mailboxPath, Message message) {
			if(message != null) {
				long messageId = message.getMessageId();
				// Message files are named id.n plus the extension. For id 42 the first free name
				// among 42.1, 42.2 and so on is taken, so copies of one id never overwrite each
				// other. Only an existing file, not a directory, counts as taken.
				string messagePath = com.ms.wfc.io.File.combine(mailboxPath, java.lang.Long.toString(messageId) + ".");
				string fullMessageName = null;
				int idn = 0;
				do {
					idn += 1;
					fullMessageName = messagePath + idn + MESSAGE_FILE_EXTENSION;
				} while(com.ms.wfc.io.File.exists(fullMessageName) && (! com.ms.wfc.io.File.isDirectory(fullMessageName)));
				_writeMessage(fullMessageName, message);
			}
		}
		
		//$ Read the messages in a mailbox.
		//$ @param mailbox The mailbox to read messages from.
		//$ @return Messages in the specified mailbox.
		private Message[] _readMessages(CachedMailbox mailbox) {
			com.fenvovio.jgl.Array messages = new com.fenvovio.jgl.Array();
			string mailboxPath = getMailboxPath(mailbox);
			string files = com.ms.wfc.io.File.combine(mailboxPath, "*.*");
			string[] filenames = com.ms.wfc.io.File.getFiles(files);
			for(int i = 0; i < filenames.Length; i ++) {
				string filename = filenames[i];
				string filenamePath = com.ms.wfc.io.File.combine(mailboxPath, filename);
				if(com.ms.wfc.io.File.isDirectory(filenamePath)) {
					continue;
				}
				Message message = _readMessage(filenamePath);
				if(message != null) {
					messages.add(message);
					// Each message loaded from disk is attached to the mailbox it was read from.
					message.setMailbox(mailbox);
				}
			}
			Message[] result = new Message[messages.size()];
			messages.copyTo(result);
			return result;
		}
		
		//$ Get the ids of the messages stored locally in a mailbox.
		private long[] _readMessageIds(CachedMailbox mailbox) {
			com.fenvovio.jgl.Array messageIds = new com.fenvovio.jgl.Array();
			string mailboxPath = getMailboxPath(mailbox);
			string files = com.ms.wfc.io.File.combine(mailboxPath, "*.*");
			string[] filenames = com.ms.wfc.io.File.getFiles(files);
			for(int i = 0; i < filenames.Length; i ++) {
				string filename = filenames[i];
				string filenamePath = com.ms.wfc.io.File.combine(mailboxPath, filename);
				if(com.ms.wfc.io.File.isDirectory(filenamePath)) {
					continue;
				}
				/* add only the ID path part of the file name xxx.nnn.memberOf */
				string segment = filename.Substring(0, filename.IndexOf('.'));
				messageIds.add(new Long(segment));
			}
			/* convert to primitive long array */
			long[] boxedResult = new long[messageIds.size()];
			for(int i = 0; i < messageIds.size(); i ++) {
				java.lang.Long boxedValue = (java.lang.Long)messageIds.at(i);
				boxedResult[i] = boxedValue.longValue();
			}
			return boxedResult;
		}
		
		//$ Gets the root path of the current user's local storage.
		public virtual string getCachePath() {
			// The path is resolved once and then kept. Before login this returns null without
			// storing it, so a later call can try again.
			if(cachePath == null) {
				try {
					com.renvonix.admin.UserContext userContext = com.renvonix.security.SecurityContext.getLocalUserContext();
					if(userContext == null) {
						com.renvonix.utils.ApplicationContext.advise("Warning: attempt to access mailbox cache before login.");
						return null;
					}
					cachePath = com.renvonix.client.ClientContext.getSingleton().getCurrentUserNonRoamingDirectory(true).getAbsolutePath();
				} catch(System.Exception exception) {
					com.renvonix.utils.ApplicationContext.logException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception));
				}
			}
			return cachePath;
		}

		/* inner class */
		private partial class CachedMailbox : Mailbox
		{
			private MailboxCache owner;
			private bool mailboxSynchronized;
			/* synchronized mailbox (used to be on the outer class and update of cache was global) */
			public CachedMailbox(MailboxCache cache, CachedMailbox parent, string name) : base(parent, name) {
				owner = cache;
				mailboxSynchronized = false;
			}
			/// <summary>
			/// The server tree is copied recursively into CachedMailbox nodes, each of which starts
			/// unsynchronized.
			/// </summary>
			public CachedMailbox(MailboxCache cache, CachedMailbox parent, Mailbox existingMailbox) : base(parent, existingMailbox.getName()) {
				owner = cache;
				mailboxSynchronized = false;
				Enumeration mailboxChildren = existingMailbox.getChildren().elements();
				while(mailboxChildren.hasMoreElements()) {
					Mailbox child = (Mailbox)mailboxChildren.nextElement();
					CachedMailbox cacheChild = new CachedMailbox(cache, this, child);
					addChild(cacheChild);
				}
			}
			//$ synchronized mailbox (online change can happen later)
			public virtual bool getSynchronized() {
				return mailboxSynchronized;
			}
			public virtual void setSynchronized(bool mailboxSynchronized) {
				this.mailboxSynchronized = mailboxSynchronized;
			}
			//$ synchronized mailbox (online change can happen later)
			public virtual void setSynchronizedTree(bool isSynchronzied) {
				this.setSynchronized(isSynchronzied);
				Enumeration mailboxChildren = this.getChildren().elements();
				while(mailboxChildren.hasMoreElements()) {
					CachedMailbox child = (CachedMailbox)mailboxChildren.nextElement();
					child.setSynchronizedTree(isSynchronzied);
				}
			}
			/* override required to make the cached version match the server folder hierarchy */
			public override Mailbox addChild(string mailboxName) {
				return addChild(new CachedMailbox(owner, this, mailboxName));
			}
		}
	}
}
