/*
 * Stores each message as messageDir/<id>.msg: an 8-byte reference count followed by the
 * Java-serialized Message. Ids are handed out from a counter file under the user root. The id
 * counter, count updates, reads and backup copies take per-file locks from one shared factory,
 * with readMessage taking a read lock and the others write locks. insertMessage writes a new file
 * with its starting count, increment and decrement rewrite the count in place, and decrementing
 * from one or below deletes the file. backup copies the counter and the message directory
 * incrementally by archive flag, and main is a command-line tool for inspecting message files and
 * the counter.
 */
using System;
using System.ComponentModel;
using com.ms.vjsharp.lang;

namespace com.renvonix.admin.server
{
	public class FileMessageHandler
	{
		private static readonly System.String MESSAGE_FILE_EXTENSION = ".msg";
		private static readonly System.String NEXT_MESSAGE_ID_FILE_NAME = "Next Message Id";
		/// <summary>
		/// All locking in this class goes through this one factory instance.
		/// </summary>
		private readonly com.renvonix.utils.SynchronizerFactory synchronizerFactory = new com.renvonix.utils.SynchronizerFactory();
		private readonly java.io.File messageDir;
		private readonly java.io.File messageIdFile;
		private readonly long aly = 1L;
		
		public FileMessageHandler(java.io.File messageDir, java.io.File userRootDir)
		{
			this.messageDir = messageDir;
			messageDir.mkdirs();
			// Only the path is built here; the counter file itself is created when nextMessageId
			// first opens it in rw mode.
			messageIdFile = new java.io.File(userRootDir, NEXT_MESSAGE_ID_FILE_NAME);
		}
		
		public static void  main(System.String[] args)
		{
			
            // With no arguments or -?, usage is printed and the process exits with status 0.
            if (args.Length == 0 || com.ms.vjsharp.lang.StringImpl.equals(args[0], "-?"))
			{
				java.lang.System.@out.println("Usage:com.renvonix.admin.server.FileMessageHandler -[M|S|?]");
				java.lang.System.@out.println("\t-M:\tPrints out contents of message files [messageID].msg "
						);
				java.lang.System.@out.println("\t\tExample: -M [message1.msg] [message2.msg]");
				java.lang.System.@out.println("\t-S:\tPrints out current message ID, given a next message\t\tid file name. Optionally sets a new one"
						);
				java.lang.System.@out.println("\t  \tExample: -S [Next message ID file path] [Next message ID]"
						);
				java.lang.System.@out.println();
				
				java.lang.System.exit(0);
			}
			else
			{
				try
				{
					// -S: args[1] is the counter file. Opening in rw mode creates a missing file,
					// and readLong then fails on fewer than 8 bytes; the outer catch prints that
					// exception.
					if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(args[0], "-s"))
					{
						java.io.RandomAccessFile raf = null;
						try
						{
							java.io.File nextMessageIdFile = new java.io.File(args[1]);
							raf = new java.io.RandomAccessFile(nextMessageIdFile, "rw");
							long nextMessageId = raf.readLong();
							java.lang.System.@out.println(new java.lang.StringBuffer().append("Current next message ID is: ").append(nextMessageId).ToString());
							
							if (args.Length > 2)
							{
								// The new value overwrites the first 8 bytes and is read back from
								// offset 0, so the printout shows what the file now holds.
								long newMessageId = java.lang.Long.parseLong(args[2]);
								raf.seek(0L);
								raf.writeLong(newMessageId);
								raf.seek(0L);
								newMessageId = raf.readLong();
								java.lang.System.@out.println(new java.lang.StringBuffer().append("New next message ID is: ").append(newMessageId).ToString());
							}
						}
						finally
						{
							com.renvonix.utils.FileHelper.closeFile(raf);
						}
					}
					    else if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(args[0], "-m"))
					{
						// Dump out messages of the filenames listed following the -m
						for (int i = 0; i < args.Length; i++)
						{
							// The loop starts at index 0, so args[0] (the flag) is also tried as a
							// path. A path that does not exist prints only its Processing line.
							if (i > 0)
							{
								java.lang.System.@out.println();
							}
							java.io.File messageFile = new java.io.File(args[i]);
							java.lang.System.@out.println(new java.lang.StringBuffer().append("Processing ").append(messageFile).ToString());
							if (messageFile.exists())
							{
								java.io.FileInputStream fis = new java.io.FileInputStream(messageFile);
								java.io.DataInputStream dis = new java.io.DataInputStream(new java.io.BufferedInputStream(fis));
								 
								// Skip past the reference count
								long refCount = dis.readLong();
								java.lang.System.@out.println(new java.lang.StringBuffer().append("reference count: ").append(refCount).ToString());
								
								// The serialized Message starts right after the 8-byte count, so
								// the object stream wraps the same data stream.
								java.io.ObjectInputStream ois = new java.io.ObjectInputStream(dis);
								com.renvonix.messaging.Message message = (com.renvonix.messaging.Message) ois.readObject();
								java.lang.System.@out.println(new java.lang.StringBuffer().append("   from: ").append(message.getSender()).ToString());
								java.lang.System.@out.print("   to:");
								java.util.Enumeration toEnum = message.getUserRecipients().elements();
								while (toEnum.hasMoreElements())
								{
									java.lang.System.@out.print(new java.lang.StringBuffer().append(" ").append(toEnum.nextElement().ToString()).ToString());
								}
								java.util.Enumeration roleEnum = message.getRoleRecipients().elements();
								while (roleEnum.hasMoreElements())
								{
									java.lang.System.@out.print(new java.lang.StringBuffer().append(" ").append(roleEnum.nextElement().ToString()).ToString());
								}
								java.util.Enumeration teamEnum = message.getTeamRecipients().elements();
								while (teamEnum.hasMoreElements())
								{
									java.lang.System.@out.print(new java.lang.StringBuffer().append(" ").append(teamEnum.nextElement().ToString()).ToString());
								}
								java.lang.System.@out.println();
								java.lang.System.@out.println(new java.lang.StringBuffer().append("   subject: ").append(message.getSubject()).ToString());
								java.lang.System.@out.println(new java.lang.StringBuffer().append("   date: ").append(message.getSendTime().ToString()).ToString());
								java.lang.System.@out.println(new java.lang.StringBuffer().append("   voice: ").append(message.hasVoiceMessage()).ToString());
								java.lang.System.@out.println("   text: ");
								java.lang.System.@out.println();
								java.lang.System.@out.println(message.getTextMessage());
							}
						}
					}
				}
				catch (System.Exception e)
				{
					java.lang.Throwable yikes = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					yikes.printStackTrace();
				}
			}
		}
		
		/// <summary>
		/// Backs up the counter into backupDir/Users and the message files into backupDir/Mail,
		/// logging failures to backupLog instead of throwing. A failure in the first part does not
		/// stop the second.
		/// </summary>
		public virtual void  backup(java.io.File backupDir, com.fenvovio.jgl.Array backupLog)
		{
			// === Backup USERS MAILBOX SEQ COUNTER
			java.io.File backupUsersDir = new java.io.File(backupDir, "Users");
			if (!backupUsersDir.exists() && !backupUsersDir.mkdirs())
			{
				backupLog.add(new java.lang.StringBuffer().append("Could not create directory ").append(backupUsersDir).ToString());
			}
			else
			{
				java.io.File backupMailSeqFile = new java.io.File(backupUsersDir, NEXT_MESSAGE_ID_FILE_NAME);
				com.renvonix.utils.Synchronizer syncSeqFile = synchronizerFactory.getSynchronizer(messageIdFile);
				// The same write lock nextMessageId takes, so the counter is not copied while an
				// id is being handed out.
				syncSeqFile.lockWrite();
				try
				{
					// Copies only when there is no backup yet or the archive flag is set, then
					// clears the flag so an unchanged counter is skipped next time.
					if (!backupMailSeqFile.exists() || com.renvonix.utils.FileHelper.isArchiveSet(messageIdFile))
					{
						com.renvonix.utils.FileHelper.copyFile(messageIdFile, backupMailSeqFile);
						com.renvonix.utils.FileHelper.clearArchive(messageIdFile);
					}
				}
				    catch (System.Exception e)
				{
					java.lang.Throwable eCopy = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					backupLog.add(new java.lang.StringBuffer().append("backup of file ").append(messageIdFile).append(" failed, exception = ").append(eCopy).ToString());
				}
				finally
				{
					syncSeqFile.unlock();
				}
			}
			
			// === MAIL REPOSITORY
			java.io.File backupMailRoot = new java.io.File(backupDir, "Mail");
			if (!backupMailRoot.exists() && !backupMailRoot.mkdirs())
			{
				backupLog.add(new java.lang.StringBuffer().append("Could not create directory ").append(backupMailRoot).ToString());
			}
			else
			{
				this.backupDir(messageDir, backupMailRoot, backupLog, true);
			}
		}
		
		/// <throws>  MessageNotFoundException </throws>
		/// <summary>  MessageRepositoryIOException
		/// </summary>
		public virtual void  decrementMessageReferenceCountAndDeleteIfNecessary(long messageId)
		{
			java.io.File messageFile = getMessageFile(messageId);
			if (!messageFile.exists())
			{
				throw new IMessageRepository.MessageNotFoundException();
			}
			// The write lock covers the whole read-modify-write of the count, including deletion
			// of the file.
			com.renvonix.utils.Synchronizer synchronizer = synchronizerFactory.getSynchronizer(messageFile);
			synchronizer.lockWrite();
			java.io.RandomAccessFile raf = null;
			try
			{
				raf = new java.io.RandomAccessFile(messageFile, "rw");
				raf.seek(0L);
				long refCount = raf.readLong();
				// A count of zero or less only triggers an advisory warning and still falls
				// through to deletion below.
				if (refCount <= 0L)
				{
					com.renvonix.utils.ApplicationContext.advise(new java.lang.StringBuffer().append("Warning: attempt to reduce reference count below zero for message ").append(messageFile).ToString());
				}
				// Example: a count of 3 is rewritten as 2; a count of 1, 0 or below deletes the
				// file.
				if (refCount <= 1L)
				{
					// ref count is 0 - delete the message file.
					raf.close();
					// The handle is closed before the delete so the open file does not hold it,
					// and nulled so the finally block does not close it again.
					raf = null;
					messageFile.delete();
				}
				else
				{
					// save the new ref count.
					refCount -= 1L;
					raf.seek(0L);
					raf.writeLong(refCount);
					raf.close();
					raf = null;
				}
			}
			catch (java.io.IOException ioe)
			{
				java.io.IOException realException = ioe;
                realException.printStackTrace();
				// The IOException is printed and rethrown as MessageRepositoryIOException naming
				// the file; the lock is still released in finally.
				throw new IMessageRepository.MessageRepositoryIOException(new java.lang.StringBuffer().append("Referential integrity failed for message ").append(messageFile).append(": ").append(realException.getMessage()).ToString(), false);
			}
			finally
			{
				synchronizer.unlock();
				com.renvonix.utils.FileHelper.closeFile(raf);
			}
		}
		
		/// <throws>  MessageNotFoundException </throws>
		/// <summary>  MessageRepositoryIOException
		/// </summary>
		public virtual void  incrementMessageReferenceCount(long messageId)
		{
			java.io.File messageFile = getMessageFile(messageId);
			if (!messageFile.exists())
			{
				throw new IMessageRepository.MessageNotFoundException();
			}
			com.renvonix.utils.Synchronizer synchronizer = synchronizerFactory.getSynchronizer(messageFile);
			synchronizer.lockWrite();
			java.io.RandomAccessFile raf = null;
			try
			{
				raf = new java.io.RandomAccessFile(messageFile, "rw");
				raf.seek(0L);
				// The count is a big-endian long at offset 0, read and rewritten in place; for
				// example 2 becomes 3.
				long refCount = raf.readLong();
				refCount++;
				raf.seek(0L);
				raf.writeLong(refCount);
				raf.close();
				raf = null;
			}
			catch (java.io.IOException ioe)
			{
				java.io.IOException realException = ioe;
                realException.printStackTrace();
				throw new IMessageRepository.MessageRepositoryIOException(new java.lang.StringBuffer().append("Referential integrity failed for message ").append(messageFile).append(": ").append(realException.getMessage()).ToString(), false);
			}
			finally
			{
				synchronizer.unlock();
				com.renvonix.utils.FileHelper.closeFile(raf);
			}
		}
		
		/// <throws>  DuplicateMessageException </throws>
		/// <summary>  MessageRepositoryIOException
		/// </summary>
		public virtual void  insertMessage(com.renvonix.messaging.Message message, long referenceCount)
		{
			// The file name comes from the message's own id, so an id already on disk makes this
			// throw DuplicateMessageException.
			long messageId = message.getMessageId();
			java.io.File messageFile = getMessageFile(messageId);
			// In the unlikely event that a message with this ID already exists,
			// send the sender a bounce (although the sender would need to wait quite
			// a while for this, so this must be an extreme edge case)
			if (messageFile.exists())
			{
				com.renvonix.utils.ErrorHandling.assert(false, new java.lang.StringBuffer().append("Attempt to write duplicate message \"").append(messageFile).append("\"").ToString());
				throw new IMessageRepository.DuplicateMessageException(messageId);
			}
			
			java.io.FileOutputStream fos = null;
			try
			{
				fos = new java.io.FileOutputStream(messageFile);
				
				java.io.DataOutputStream dos = new java.io.DataOutputStream(new java.io.BufferedOutputStream(fos));
				//Need to use 8 bytes for the referenceCount
				dos.writeLong(referenceCount);
				// The serialized message follows the 8-byte count, which is why readers skip
				// exactly 8 bytes.
				java.io.ObjectOutputStream s = new java.io.ObjectOutputStream(dos);
				s.writeObject(message); 
				// Flushing the object stream pushes the buffered bytes down to fos. Only fos is
				// closed in finally, so without this flush the buffered tail would not reach the
				// file.
				s.flush();
			}
			catch (java.io.IOException e)
			{
				java.io.IOException realException = e;
				throw new IMessageRepository.MessageRepositoryIOException(new java.lang.StringBuffer().append("Unable to insert the new message: ").append(realException.getMessage()).ToString(), false);
			}
			finally
			{
				com.renvonix.utils.FileHelper.closeStream(fos);
			}
		}
		
		/// <summary>  Returns the current "nextMessageId", then increments the value for future
		/// use.  This is a blocking function, since only one thread at a time can
		/// manipulate the file that stores the next message ID.
		/// </summary>
		public virtual long nextMessageId()
		{
			// Defaults for a file with fewer than 8 bytes: return 1 and store 2.
			long result = 1L;
			long msgIdToStore = 2L;
			java.io.RandomAccessFile raf = null;
			com.renvonix.utils.Synchronizer synchronizer = synchronizerFactory.getSynchronizer(messageIdFile);
			synchronizer.lockWrite();
			try
			{
				raf = new java.io.RandomAccessFile(messageIdFile, "rw");
				// Example: a new, empty file returns 1 and stores 2; a file holding 41 returns 41
				// and stores 42.
				if (raf.length() < 8L)
				{
					raf.seek(0L);
					raf.writeLong(msgIdToStore);
				}
				else
				{
					result = raf.readLong();
					msgIdToStore = result + 1;
					raf.seek(0L);
					raf.writeLong(msgIdToStore);
				}
			}
			catch (java.io.IOException realException)
			{
				// On I/O failure only a warning is advised. result is still returned: 1 if the
				// failure came before the read, or the value read if the write failed, in which
				// case the stored value may not have advanced.
				com.renvonix.utils.ApplicationContext.advise(new java.lang.StringBuffer().append("Warning: failure saving a new message ID to the message ID file.  The next ID will be ").append(msgIdToStore).ToString());
			}
			finally
			{
				com.renvonix.utils.FileHelper.closeFile(raf);
				synchronizer.unlock();
			}
			
			return result;
		}
		
		public virtual com.renvonix.messaging.Message readMessage(long messageId)
		{
			java.io.File messageFile = getMessageFile(messageId);
			// A missing file is asserted and null is returned rather than an exception thrown,
			// unlike the reference-count methods.
			if (!messageFile.exists())
			{
				com.renvonix.utils.ErrorHandling.assert(false, new java.lang.StringBuffer().append("Attempt to read non-existent message \"").append(messageFile).append("\"").ToString());
				return null;
			}
			
			return readMessage(messageFile);
		}
		
		
		/// <summary>
		/// The same two-pass mirror as the mailbox backup. isRoot is true only at the top call,
		/// which limits the locking below to files directly in messageDir.
		/// </summary>
		private void  backupDir(java.io.File currentDir, java.io.File backupDir, com.fenvovio.jgl.Array backupLog, bool isRoot)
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
						this.backupDir(entry, backupEntry, backupLog, false);
					}
				}
				    else
				{
					com.renvonix.utils.Synchronizer synchronizer = null;
					try
					{
						if (!backupEntry.exists() || com.renvonix.utils.FileHelper.isArchiveSet(entry))
						{
							// Lock only message files, and only in the root of the message directory
							if (isRoot && com.ms.vjsharp.lang.StringImpl.endsWith(com.ms.vjsharp.lang.StringImpl.toLowerCase(entryName), MESSAGE_FILE_EXTENSION))
							{
								// The write lock keeps count updates and deletion from changing a
								// message file mid-copy. The name is lower-cased first, so .MSG
								// matches too.
								synchronizer = synchronizerFactory.getSynchronizer(entry);
								synchronizer.lockWrite();
							}
							com.renvonix.utils.FileHelper.copyFile(entry, backupEntry);
							com.renvonix.utils.FileHelper.clearArchive(entry);
						}
					}
					catch (System.Exception e)
					{
						java.lang.Throwable eCopy = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
						backupLog.add(new java.lang.StringBuffer().append("backup of file ").append(entry).append(" failed, exception = ").append(eCopy).ToString());
					}
					finally
					{
						// Unlocks only when a lock was taken, which happens only when a root .msg
						// file is being copied.
						if (synchronizer != null)
						{
							synchronizer.unlock();
						}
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
				if (!entry.exists())
				{
					// no longer exists remove it from backup folder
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
		
		/// <summary>  Fail softly - no guarantee that we're actually looking at a message file.</summary>
		private java.io.File getMessageFile(long messageId)
		{
			// Example: id 42 maps to messageDir/42.msg. The path is built whether or not the file
			// exists.
			return new java.io.File(messageDir, new java.lang.StringBuffer().append(com.ms.vjsharp.lang.StringImpl.valueOf(messageId)).append(MESSAGE_FILE_EXTENSION).ToString());
		}
		
		/// <summary>  Fail softly - no guarantee that we're actually looking at a message file.</summary>
		private com.renvonix.messaging.Message readMessage(java.io.File messageFile)
		{
			java.io.FileInputStream fis = null;
			com.renvonix.utils.Synchronizer synchronizer = synchronizerFactory.getSynchronizer(messageFile);
			// Takes a read lock, unlike the write locks of count updates, deletion and backup.
			synchronizer.lockRead();
			try
			{
				fis = new java.io.FileInputStream(messageFile);
				
				// Skip past the reference count
				java.io.DataInputStream dis = new java.io.DataInputStream(new java.io.BufferedInputStream(fis));
				// Skips the 8-byte reference count that insertMessage writes ahead of the object.
				dis.skip(8L);
				
				java.io.ObjectInputStream ois = new java.io.ObjectInputStream(dis);
				return (com.renvonix.messaging.Message) ois.readObject();
			}
			catch (System.Exception e)
			{
				// Any failure, including a cast to Message that does not fit, is advised and falls
				// through to return null.
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				com.renvonix.utils.ApplicationContext.advise(new java.lang.StringBuffer().append("Unable to read message \"").append(messageFile).append("\": ").append(t.getMessage()).ToString());
			}
			finally
			{
				synchronizer.unlock();
				com.renvonix.utils.FileHelper.closeStream(fis);
			}
			
			return null;
		}
	}
}
