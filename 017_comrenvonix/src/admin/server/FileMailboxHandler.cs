/*
 * Keeps each user's mailboxes as a tree of directories under userRootDir/<encoded user
 * name>/Mailbox. Each subdirectory is a mailbox, and plain files are ignored when the tree is
 * listed or searched. Mailboxes are found by name alone: findUserMailbox runs a depth-first,
 * case-insensitive search from the Mailbox directory, so the first matching directory wins at any
 * depth. Insert, delete, rename, move and read all resolve their targets through that search and
 * then act with java.io.File calls. backup mirrors the Mailbox tree into a backup directory,
 * copying only new or archive-flagged files and removing backup entries that no longer exist live.
 */
using System;
using com.ms.vjsharp.lang;

namespace com.renvonix.admin.server
{
	public class FileMailboxHandler
	{
		private static readonly System.String ALL_FILES_WILDCARD = "*.*";
		private static readonly System.String CURRENT_DIRECTORY = ".";
		private static readonly System.String PARENT_DIRECTORY = "..";
		/// <summary>
		/// Root under which every user's directory lives; fixed at construction.
		/// </summary>
		private readonly java.io.File userRootDir;
		
		public FileMailboxHandler(java.io.File userRootDir)
		{
			this.userRootDir = userRootDir;
			// Creates the root and any missing parents so later File lookups under it have
			// somewhere to resolve.
			userRootDir.mkdirs();
		}
		
		/// <summary>
		/// Copies one user's Mailbox tree into backupDir/Users/&lt;user name&gt;/Mailbox, recording
		/// problems as text lines in backupLog instead of throwing.
		/// </summary>
		public virtual void  backup(java.io.File backupDir, com.renvonix.utils.User user, com.fenvovio.jgl.Array backupLog)
		{
			System.String escapedUserName = NameEncoder.encodeName(user.getUserName());
			java.io.File userDir = new java.io.File(userRootDir, escapedUserName);
			java.io.File mailboxDir = new java.io.File(userDir, "Mailbox");
			java.io.File backupUsersDir = new java.io.File(backupDir, "Users");
			// The raw user name becomes a backup path segment, so a name that is empty, is . or
			// .., or contains a path separator is refused and only logged.
			if (!isValidMailboxName(user.getUserName()))
			{
				backupLog.add(new java.lang.StringBuffer().append("Could not back up mailbox of user ").append(user.getUserName()).ToString());
				return ;
			}
			// Unlike the live tree, the backup path uses the unencoded user name.
			java.io.File backupMailboxDir = new java.io.File(new java.io.File(backupUsersDir, user.getUserName()), "Mailbox");
			// mkdirs is tried only when the directory is absent, because it returns false for a
			// directory that already exists.
			if (!backupMailboxDir.exists() && !backupMailboxDir.mkdirs())
			{
				backupLog.add(new java.lang.StringBuffer().append("Could not create directory ").append(backupUsersDir).ToString());
			}
			else
			{
				// Starts the recursive copy at the live Mailbox directory; a user with no live
				// Mailbox yields a null listing and nothing is copied.
				this.backupDir(mailboxDir, backupMailboxDir, backupLog);
			}
		}
		
		/// <throws>  MailboxNotFoundException </throws>
		/// <summary>  MailboxNotEmptyException
		/// </summary>
		public virtual void  deleteMailbox(System.String userName, System.String targetMailboxName)
		{
			// Throws MailboxNotFoundException when no directory matches; the match may be nested
			// at any depth.
			java.io.File dir = findUserMailbox(userName, targetMailboxName);
			System.String[] contents = dir.list();
			// A null listing is treated as empty. A non-empty mailbox is never removed, and the
			// exception names the path of its first child.
			if (contents != null && contents.Length != 0)
			{
				com.renvonix.utils.ErrorHandling.assert(false, new java.lang.StringBuffer().append("Attempt to delete non-empty mailbox ").append(targetMailboxName).ToString());
				throw new IMessageRepository.MailboxNotEmptyException(new java.io.File(dir, contents[0]).getAbsolutePath());
			}
			
			dir.delete();
		}
		
		/// <throws>  MailboxNotFoundException </throws>
		public virtual void  insertMailbox(System.String userName, System.String parentMailboxName, System.String newMailboxName)
		{
			System.String escapedUserName = NameEncoder.encodeName(userName);
			
			// A null value for parentMailboxName means the client wants to create a
			// new top-level mailbox (i.e. a new child of the "Mailbox" directory).
			java.io.File parentMailboxDir = null;
			if (parentMailboxName == null)
			{
				// The top-level Mailbox directory is used as parent without checking that it
				// exists; mkdirs below creates it if needed.
				parentMailboxDir = new java.io.File(new java.io.File(userRootDir, escapedUserName), "Mailbox");
			}
			else
			{
				parentMailboxDir = findUserMailbox(userName, parentMailboxName);
				if (parentMailboxDir == null)
				{
					com.renvonix.utils.ErrorHandling.assert(false, new java.lang.StringBuffer().append("Could not create the new mailbox \"").append(newMailboxName).append("\" because the parent mailbox \"").append(parentMailboxName).append("\" does not exist.").ToString());
					return ;
				}
			}
			
			// Validation runs after the parent is resolved, so an unknown parent is reported
			// before a bad name.
			if (!isValidMailboxName(newMailboxName))
			{
				com.renvonix.utils.ErrorHandling.assert(false, new java.lang.StringBuffer().append("Could not create the new mailbox \"").append(newMailboxName).append("\" because the name is not a valid mailbox name.").ToString());
				return ;
			}
			
			java.io.File dir = new java.io.File(parentMailboxDir, newMailboxName);
			// An existing directory only produces an advisory warning, so repeating an insert
			// changes nothing.
			if (dir.exists())
			{
				com.renvonix.utils.ApplicationContext.advise(new java.lang.StringBuffer().append("Warning: attempt to create existing mailbox \"").append(dir).append("\"").ToString());
				return ;
			}
			// mkdirs also creates the parent chain, for example the user's Mailbox directory on a
			// first top-level insert.
			dir.mkdirs();
		}
		
		/// <summary>  Returns true if and only if the indicated mailbox exists for the
		/// indicated user.
		/// </summary>
		public virtual bool mailboxExists(System.String userName, System.String mailboxName)
		{
			// Creates the Mailbox directory first, so asking about a new user leaves its top level
			// in place. Asking for "Mailbox" itself then returns true, because findMailbox matches
			// the start directory's own name.
			setupUserMailbox(userName);
			try
			{
				findUserMailbox(userName, mailboxName);
				return true;
			}
			catch (IMessageRepository.MailboxNotFoundException e)
			{
				// Mailbox is not there.
				return false;
			}
		}
		
		/// <throws>  MailboxNotFoundException </throws>
		public virtual void  moveMailbox(System.String userName, System.String mailboxNameToMove, System.String newParentMailboxName)
		{
			java.io.File mailboxToMove = findUserMailbox(userName, mailboxNameToMove);
			java.io.File newParentMailbox = findUserMailbox(userName, newParentMailboxName);
			
			// The moved directory takes the name as the caller spelled it, which may differ in
			// case from the directory found, since the search ignores case.
			java.io.File newPath = new java.io.File(newParentMailbox, mailboxNameToMove);
			mailboxToMove.renameTo(newPath);
		}
		
		/// <throws>  MailboxNotFoundException </throws>
		public virtual com.renvonix.messaging.Mailbox readMailboxesForUser(System.String userName, System.String startMailboxName)
		{
			com.renvonix.messaging.Mailbox topMailbox = null;
			java.io.File startDir = null;
			System.String escapedUserName = NameEncoder.encodeName(userName);
			// With no start name the whole tree is read under a root node named Mailbox. A missing
			// Mailbox directory yields a root with no children because list returns null.
			if (startMailboxName == null)
			{
				java.io.File userDir = new java.io.File(userRootDir, escapedUserName);
				startDir = new java.io.File(userDir, "Mailbox");
				topMailbox = new com.renvonix.messaging.Mailbox(null, "Mailbox");
			}
			else
			{
				startDir = findUserMailbox(userName, startMailboxName);
				// The root node takes the caller's spelling of the name, not the directory's.
				topMailbox = new com.renvonix.messaging.Mailbox(null, startMailboxName);
			}
			buildMailboxTree(topMailbox, startDir);
			return topMailbox;
		}
		
		/// <throws>  MailboxNotFoundException </throws>
		public virtual void  renameMailbox(System.String userName, System.String oldMailboxName, System.String newMailboxName)
		{
			System.String escapedUserName = NameEncoder.encodeName(userName);
			java.io.File oldDir = findUserMailbox(userName, oldMailboxName);
			if (!isValidMailboxName(newMailboxName))
			{
				com.renvonix.utils.ErrorHandling.assert(false, new java.lang.StringBuffer().append("Could not rename mailbox \"").append(oldMailboxName).append("\" to \"").append(newMailboxName).append("\" because the name is not a valid mailbox name.").ToString());
				return ;
			}
			// Cuts the old name's length off the end of the absolute path and appends the new
			// name. For /r/u/Mailbox/Work renamed to Jobs, the 4 characters of Work are dropped,
			// leaving /r/u/Mailbox/, then a separator and Jobs are added; java.io.File collapses
			// the doubled separator. The cut lines up because the case-insensitive match requires
			// equal length.
			java.io.File newDir = new java.io.File(oldDir.getAbsolutePath().Substring(0, (oldDir.getAbsolutePath().Length) - (oldMailboxName.Length)) + java.io.File.separatorChar + newMailboxName);
			oldDir.renameTo(newDir);
		}
		
		/// <throws>  MailboxNotFoundException </throws>
		public virtual java.io.File findUserMailbox(System.String userName, System.String targetMailboxName)
		{
			System.String escapedUserName = NameEncoder.encodeName(userName);
			java.io.File userDir = new java.io.File(userRootDir, escapedUserName);
			java.io.File mailboxDir = new java.io.File(userDir, "Mailbox");
			// The search starts at the Mailbox directory itself, so a target named Mailbox in any
			// case resolves to the top level.
			java.io.File target = findMailbox(mailboxDir, targetMailboxName);
			if (target == null)
				throw new IMessageRepository.MailboxNotFoundException(userName, targetMailboxName);
			
			return target;
		}
		
		
		/// <summary>
		/// Recursively copies a live directory into its backup counterpart, then deletes backup
		/// entries with no live counterpart, so the backup follows additions, changes and removals.
		/// </summary>
		private void  backupDir(java.io.File currentDir, java.io.File backupDir, com.fenvovio.jgl.Array backupLog)
		{
			System.String[] entries = currentDir.list();
			for (int i = 0; entries != null && i < entries.Length; i++)
			{
				System.String entryName = entries[i];
				java.io.File entry = new java.io.File(currentDir, entryName);
				java.io.File backupEntry = new java.io.File(backupDir, entryName);
				
				if (entry.isDirectory())
				{
					if (!backupEntry.exists() && !backupEntry.mkdirs())
					{
						backupLog.add(new java.lang.StringBuffer().append("Could not create directory ").append(backupEntry).ToString());
					}
					else
					{
						this.backupDir(entry, backupEntry, backupLog);
					}
				}
				else
				{
					try
					{
						// === file
						if (!backupEntry.exists() || com.renvonix.utils.FileHelper.isArchiveSet(entry))
						{
							com.renvonix.utils.FileHelper.copyFile(entry, backupEntry);
							com.renvonix.utils.FileHelper.clearArchive(entry);
						}
					}
					catch (System.Exception e)
					{
						// A failure on one file is logged and the loop continues with the next
						// entry.
						java.lang.Throwable eCopy = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
						backupLog.add(new java.lang.StringBuffer().append("backup of file ").append(entry).append(" failed, exception = ").append(eCopy).ToString());
					}
				}
			}
			
			// remove any entries in backup not in 'active'
			System.String [] backupEntries = backupDir.list();
			for (int i = 0; backupEntries != null && i < backupEntries.Length; i++)
			{
				System.String entryName = backupEntries[i];
				java.io.File backupEntry = new java.io.File(backupDir, entryName);
				
				java.io.File entry = new java.io.File(currentDir, entryName);
				// Runs after the copy pass, so anything present live, including what was just
				// copied, is kept.
				if (!entry.exists())
				{
					if (backupEntry.isDirectory())
					{
						com.renvonix.utils.FileHelper.deleteDirectoryTree(backupEntry);
					}
					else
					{
						backupEntry.delete();
					}
				}
			}
		}
		
		/// <summary>
		/// Depth-first: each subdirectory becomes a child node and is descended into before its
		/// next sibling, and plain files are skipped. Child order follows File.list, which is
		/// unspecified.
		/// </summary>
		private void  buildMailboxTree(com.renvonix.messaging.Mailbox currentMailbox, java.io.File currentMailboxDir)
		{
			System.String[] childrenDirs = currentMailboxDir.list();
			for (int i = 0; childrenDirs != null && i < childrenDirs.Length; i++)
			{
				System.String childName = childrenDirs[i];
				java.io.File child = new java.io.File(currentMailboxDir, childName);
				if (child.isDirectory())
				{
					com.renvonix.messaging.Mailbox childMailbox = currentMailbox.addChild(childName);
					buildMailboxTree(childMailbox, child);
				}
			}
		}
		
		/// <summary>  Will return null if the indicated mailbox is not under the indicated
		/// directory.
		/// </summary>
		private java.io.File findMailbox(java.io.File currentMailboxDir, System.String targetMailboxName)
		{
			// get the names withOUT the path
			if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(currentMailboxDir.getName(), targetMailboxName))
			{
				return currentMailboxDir;
			}
			
			// Children are searched depth-first in list order, so when two mailboxes share a name
			// the one reached first is returned.
			System.String[] childrenDirs = currentMailboxDir.list();
			for (int i = 0; childrenDirs != null && i < childrenDirs.Length; i++)
			{
				java.io.File child = new java.io.File(currentMailboxDir, childrenDirs[i]);
				if (child.isDirectory())
				{
					java.io.File target = findMailbox(child, targetMailboxName);
					if (target != null)
					{
						return target;
					}
				}
			}
			
			return null;
		}
		
		/// <summary>
		/// Rejects null, empty, . and .., and any name containing /, \ or the platform separator,
		/// so a name can only denote a single directory level under its parent.
		/// </summary>
		private static bool isValidMailboxName(System.String name)
		{
			if (name == null || name.Length == 0 || name.Equals(CURRENT_DIRECTORY) || name.Equals(PARENT_DIRECTORY))
			{
				return false;
			}
			return name.IndexOf('/') < 0 && name.IndexOf('\\') < 0 && name.IndexOf(java.io.File.separatorChar) < 0;
		}
		
		private void  setupUserMailbox(System.String userName)
		{
			System.String escapedUserName = NameEncoder.encodeName(userName);
			java.io.File userDir = new java.io.File(userRootDir, escapedUserName);
			java.io.File mailboxDir = new java.io.File(userDir, "Mailbox");
			// Just in case the mailbox hasn't been created yet, create the top level.
			// If it already exists, that's fine -- no error will result.
			mailboxDir.mkdirs();
		}
	}
}
