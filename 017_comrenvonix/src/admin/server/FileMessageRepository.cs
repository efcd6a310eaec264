/*
 * Implements IMessageRepository on the file system by delegating to three handlers:
 * FileMailboxHandler for a user's mailbox folders, FileMessageReferenceHandler for reference
 * files, and FileMessageHandler for stored messages, their counts, ids and backup. Each call that
 * names a user first takes that user's write lock from synchronizerFactory, works inside try, and
 * unlocks in finally, so the lock is released even when a handler throws. Domain reference calls
 * resolve the domain's "Mail" folder under domainRootDir and take no lock. Message-level calls go
 * straight to messageHandler, also without locking.
 */
using System;
using @java;
using com.renvonix.utils;
using com.renvonix.messaging;
using @com.ms.vjsharp;
using @com.ms.vjsharp.lang;

namespace com.renvonix.admin.server
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/admin/server/IMessageRepository;")]
	public class FileMessageRepository : IMessageRepository
	{
		/// <summary>
		/// Name of the sub-folder inside each domain folder that holds that domain's reference
		/// files.
		/// </summary>
		private const System.String DOMAIN_MAILBOX = "Mail";
		
		/// <summary>
		/// Source of the per-user locks, asked for a synchronizer by user name on every user-scoped
		/// call.
		/// </summary>
		private readonly com.renvonix.utils.SynchronizerFactory synchronizerFactory;
		private readonly FileMailboxHandler mailboxHandler;
		private readonly FileMessageReferenceHandler messageReferenceHandler;
		private readonly FileMessageHandler messageHandler;
		private readonly java.io.File domainRootDir;
		
		//------------------------------------------------------------------------------
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public FileMessageRepository(java.io.File messageDir, java.io.File usersDir, java.io.File domainRootDir)
		{
			// The three directories are only passed on or stored here. FileMessageHandler receives
			// both the message and the users folder, and domainRootDir is kept for
			// getDomainMessageDir.
			synchronizerFactory = new com.renvonix.utils.SynchronizerFactory();
			mailboxHandler = new FileMailboxHandler(usersDir);
			messageHandler = new FileMessageHandler(messageDir, usersDir);
			messageReferenceHandler = new FileMessageReferenceHandler();
			
			this.domainRootDir = domainRootDir;
		}
		//------------------------------------------------------------------------------
		public virtual void  backup(java.io.File backupDir, com.renvonix.utils.User[] users, com.fenvovio.jgl.Array backupLog)
		{
			// Messages are backed up first with no user lock. Then each user's mailboxes are
			// copied under that user's write lock, one user at a time, so at most one user is
			// locked by this loop at any moment.
			messageHandler.backup(backupDir, backupLog);
			for ( int u = 0; u < users.Length; u++ )
			{
				com.renvonix.utils.User user = users[u];
				com.renvonix.utils.Synchronizer userSynchronizer = synchronizerFactory.getSynchronizer(user.getUserName());
				userSynchronizer.lockWrite();
				try
				{
					mailboxHandler.backup(backupDir, user, backupLog);
				}
				finally
				{
					userSynchronizer.unlock();
				}
			}
		}
		//------------------------------------------------------------------------------
		public virtual void beginTransaction()
		{
		}
		//------------------------------------------------------------------------------
		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/admin/server/IMessageRepository+MailboxNotFoundException;com/renvonix/admin/server/IMessageRepository+MailboxNotEmptyException;")]
		public virtual void  deleteMailbox(System.String userName, System.String targetMailboxName)
		{
			// Shared pattern of the user-scoped methods: lock by user name, delegate, and release
			// in finally. Exceptions such as MailboxNotFoundException reach the caller only after
			// the unlock.
			com.renvonix.utils.Synchronizer userSynchronizer = synchronizerFactory.getSynchronizer(userName);
			userSynchronizer.lockWrite();
			try
			{
				mailboxHandler.deleteMailbox(userName, targetMailboxName);
			}
			finally
			{
				userSynchronizer.unlock();
			}
		}
		//------------------------------------------------------------------------------
		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/admin/server/IMessageRepository+DomainNotFoundException;com/renvonix/admin/server/IMessageRepository+MessageReferenceNotFoundException;")]
		public virtual void  deleteMessageReferenceInDomain(System.String domain, long messageId)
		{
			// Throws DomainNotFoundException before any reference file is touched when the domain
			// folder is missing.
			java.io.File domainMsgDir = getDomainMessageDir(domain);
			// Removes one copy of the message's reference in the domain folder.
			messageReferenceHandler.deleteMessageReference(domainMsgDir, messageId);
		}
		//------------------------------------------------------------------------------
		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/admin/server/IMessageRepository+MailboxNotFoundException;com/renvonix/admin/server/IMessageRepository+MessageReferenceNotFoundException;")]
		public virtual void  deleteMessageReferenceInMailbox(System.String userName, System.String mailboxName, long messageId)
		{
			com.renvonix.utils.Synchronizer userSynchronizer = synchronizerFactory.getSynchronizer(userName);
			userSynchronizer.lockWrite();
			try
			{
				// The mailbox folder is looked up after the lock is taken, so the lookup and the
				// delete both run while the user's write lock is held.
				java.io.File mailboxDir = mailboxHandler.findUserMailbox(userName, mailboxName);
				messageReferenceHandler.deleteMessageReference(mailboxDir, messageId);
			}
			finally
			{
				userSynchronizer.unlock();
			}
		}
		//------------------------------------------------------------------------------
		public virtual void  endTransaction()
		{
		}
		//------------------------------------------------------------------------------
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/server/IMessageRepository+MailboxNotFoundException;")]
		public virtual void  insertMailbox(System.String userName, System.String parentMailboxName, System.String newMailboxName)
		{
			com.renvonix.utils.Synchronizer userSynchronizer = synchronizerFactory.getSynchronizer(userName);
			userSynchronizer.lockWrite();
			try
			{
				mailboxHandler.insertMailbox(userName, parentMailboxName, newMailboxName);
			}
			finally
			{
				userSynchronizer.unlock();
			}
		}
		//------------------------------------------------------------------------------
		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/admin/server/IMessageRepository+DuplicateMessageException;com/renvonix/admin/server/IMessageRepository+MessageRepositoryIOException;")]
		public virtual void  insertMessage(com.renvonix.messaging.Message message, long referenceCount)
		{
			// No user lock is taken here, since this call names no user; the starting reference
			// count is passed through unchanged.
			messageHandler.insertMessage(message, referenceCount);
		}
		//------------------------------------------------------------------------------
		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/admin/server/IMessageRepository+MessageNotFoundException;com/renvonix/admin/server/IMessageRepository+MessageRepositoryIOException;")]
		public virtual void  incrementMessageReferenceCount(long messageId)
		{
			messageHandler.incrementMessageReferenceCount(messageId);
		}
		//------------------------------------------------------------------------------
        [com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/admin/server/IMessageRepository+MessageNotFoundException;com/renvonix/admin/server/IMessageRepository+MessageRepositoryIOException;")]
        public virtual void  decrementMessageReferenceCountAndDeleteIfNecessary(long messageId)
		{
            // All count handling, including any removal of the message, is left to messageHandler.
            messageHandler.decrementMessageReferenceCountAndDeleteIfNecessary(messageId);
		}
		//------------------------------------------------------------------------------
		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/admin/server/IMessageRepository+DomainNotFoundException;com/renvonix/admin/server/IMessageRepository+DuplicateMessageException;")]
		public virtual void  insertMessageReferenceInDomain(System.String domain, long messageId)
		{
			java.io.File domainMsgDir = getDomainMessageDir(domain);
			// Each call adds another copy file instead of checking for an existing one. Inserting
			// id 5 twice into an empty folder leaves 5.0.ref and 5.1.ref, and the domain listing
			// then reports 5 twice.
			messageReferenceHandler.insertMessageReference(domainMsgDir, messageId);
		}
		//------------------------------------------------------------------------------
		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/admin/server/IMessageRepository+MailboxNotFoundException;com/renvonix/admin/server/IMessageRepository+DuplicateMessageException;")]
		public virtual void  insertMessageReferenceInMailbox(System.String userName, System.String mailboxName, long messageId)
		{
			com.renvonix.utils.Synchronizer userSynchronizer = synchronizerFactory.getSynchronizer(userName);
			userSynchronizer.lockWrite();
			try
			{
				java.io.File dir = mailboxHandler.findUserMailbox(userName, mailboxName);
				messageReferenceHandler.insertMessageReference(dir, messageId);
			}
			finally
			{
				userSynchronizer.unlock();
			}
		}
		//------------------------------------------------------------------------------
		public virtual bool  mailboxExists(System.String userName, System.String mailboxName)
		{
			com.renvonix.utils.Synchronizer userSynchronizer = synchronizerFactory.getSynchronizer(userName);
			userSynchronizer.lockWrite();
			try
			{
				// This read-only check also takes the write lock, not a separate read lock.
				return mailboxHandler.mailboxExists(userName, mailboxName);
			}
			finally
			{
				userSynchronizer.unlock();
			}
		}
		//------------------------------------------------------------------------------
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/server/IMessageRepository+MailboxNotFoundException;")]
		public virtual void  moveMailbox(System.String userName, System.String mailboxNameToMove, System.String newParentMailboxName)
		{
			com.renvonix.utils.Synchronizer userSynchronizer = synchronizerFactory.getSynchronizer(userName);
			userSynchronizer.lockWrite();
			try
			{
				mailboxHandler.moveMailbox(userName, mailboxNameToMove, newParentMailboxName);
			}
			finally
			{
				userSynchronizer.unlock();
			}
		}
		//------------------------------------------------------------------------------
		public virtual long nextMessageId()
		{
			// Id allocation is delegated without any user lock.
			return messageHandler.nextMessageId();
		}
		//------------------------------------------------------------------------------
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/server/IMessageRepository+MailboxNotFoundException;")]
		public virtual Mailbox readMailboxesForUser(System.String userName, System.String startMailboxName)
		{
			com.renvonix.utils.Synchronizer userSynchronizer = synchronizerFactory.getSynchronizer(userName);
			userSynchronizer.lockWrite();
			try
			{
				// The value is computed inside try, and the finally block unlocks before the
				// result reaches the caller.
				return mailboxHandler.readMailboxesForUser(userName, startMailboxName);
			}
			finally
			{
				userSynchronizer.unlock();
			}
		}
		//------------------------------------------------------------------------------
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/server/IMessageRepository+MessageNotFoundException;")]
		public virtual com.renvonix.messaging.Message readMessage(long messageId)
		{
			com.renvonix.messaging.Message tmp = messageHandler.readMessage(messageId);
            return tmp;
		}
		//------------------------------------------------------------------------------
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/server/IMessageRepository+DomainNotFoundException;")]
		public virtual long[] readMessageReferencesInDomain(System.String domain)
		{
			// Unlike the mailbox variant, this reads the domain folder without any user lock.
			java.io.File domainMsgDir = getDomainMessageDir(domain);
			return messageReferenceHandler.readMessageReferencesInDirectory(domainMsgDir);
		}
		//------------------------------------------------------------------------------
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/server/IMessageRepository+MailboxNotFoundException;")]
		public virtual long[] readMessageReferencesInMailbox(System.String userName, System.String mailboxName)
		{
			com.renvonix.utils.Synchronizer userSynchronizer = synchronizerFactory.getSynchronizer(userName);
			userSynchronizer.lockWrite();
			try
			{
				java.io.File mailboxDir = mailboxHandler.findUserMailbox(userName, mailboxName);
				// Returns one entry per copy file in the mailbox, in directory listing order.
				return messageReferenceHandler.readMessageReferencesInDirectory(mailboxDir);
			}
			finally
			{
				userSynchronizer.unlock();
			}
		}
		//------------------------------------------------------------------------------
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/server/IMessageRepository+MailboxNotFoundException;")]
		public virtual void  renameMailbox(System.String userName, System.String oldMailboxName, System.String newMailboxName)
		{
			com.renvonix.utils.Synchronizer userSynchronizer = synchronizerFactory.getSynchronizer(userName);
			userSynchronizer.lockWrite();
			try
			{
				mailboxHandler.renameMailbox(userName, oldMailboxName, newMailboxName);
			}
			finally
			{
				userSynchronizer.unlock();
			}
		}
		//------------------------------------------------------------------------------
		public virtual void  rollback()
		{
		}
		//------------------------------------------------------------------------------
		private java.io.File getDomainMessageDir(System.String domainName)
		{
			// The domain name is used as a direct child of domainRootDir, so for domain "d1" the
			// reference folder is domainRootDir/d1/Mail.
			java.io.File domainDir = new java.io.File(domainRootDir, domainName);
			// A missing domain folder, or a plain file of that name, counts as an unknown domain.
			// The Mail sub-folder is created only for domains whose folder already exists.
			if (!domainDir.isDirectory())
				throw new IMessageRepository.DomainNotFoundException(domainName);
			java.io.File domainMsgDir = new java.io.File(domainDir, DOMAIN_MAILBOX);
			// The mail folder of a known domain is created on demand.
			domainMsgDir.mkdirs();
			return domainMsgDir;
		}
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			// The value from ObjectImpl.clone is discarded, and the object returned is the shallow
			// copy from base.MemberwiseClone.
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
