/*
 * Keeps one shared client-side mailbox state: a MailboxCache of mailboxes and messages, two
 * listener lists, and counters for messages received and sent. Incoming and sent messages pass
 * through onUserMessageReceived or onRepositoryMessageReceived. These file an unfiled message in
 * the Inbox, store it in the cache, tell the received-message listeners and then the mailbox
 * listeners. Mailbox and message edits first check the target mailbox's permissions and throw
 * IllegalArgumentException when refused. Otherwise they delegate to the cache and report removals
 * and additions to mailbox listeners. Listeners are wrapped so that each call can be handed to an
 * IThreadBroker instead of run directly.
 */
namespace com.renvonix.messaging.client
{
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using com.fenvovio.jgl;
	using com.renvonix.admin.client;
	using com.renvonix.client;
	using com.renvonix.executive.locale;
	using com.renvonix.net;
	using com.renvonix.server;
	using com.renvonix.utils;
	using Array = com.fenvovio.jgl.Array;
	using Class = java.lang.Class;
	using Enumeration = java.util.Enumeration;
	using IllegalArgumentException = java.lang.IllegalArgumentException;
	using StringBuffer = java.lang.StringBuffer;
	using Throwable = java.lang.Throwable;

	[JavaInterfaces("2;com/renvonix/utils/IAutoSingleton;com/renvonix/utils/IAuditable;")]
	public sealed partial class MailboxContext : ExtendedObservable, IAutoSingleton, IAuditable
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(0x800A)]
		private static Class classObject = Class.forName("com.renvonix.messaging.client.MailboxContext");
		/// <summary>
		/// Created lazily by getSingleton or initializeClass; selfDestruct sets it back to null, so
		/// the next getSingleton builds and registers a fresh instance.
		/// </summary>
		private static MailboxContext singleton;
		private const string AUDIT_CLIENT_MAIL_MESSAGES_RECEIVED = "Client Mail Messages Received";
		private const string AUDIT_CLIENT_MAIL_MESSAGES_SENT = "Client Mail Messages Sent";
		/// <summary>
		/// Starts false and changes only through setMailboxVisitedAfterNewMessage; nothing in this
		/// class resets it when a message arrives.
		/// </summary>
		private bool mailboxVisitedAfterNewMessage;
		private MailboxCache mailboxCache;
		private ClientContext clientContext;
		/// <summary>
		/// Holds ReceivedMessageListener wrappers rather than the callers' listeners; removal
		/// depends on the wrappers' Equals.
		/// </summary>
		private Array receivedMessageListeners;
		private Array mailboxMessageListeners;
		/// <summary>
		/// Incremented only for messages that arrive with no mailbox; reported by getAuditItems.
		/// </summary>
		private readonly Counter messagesReceivedCounter;
		/// <summary>
		/// Incremented once per sendMessage, and only after the cache send and the local delivery
		/// both return without throwing.
		/// </summary>
		private readonly Counter messagesSentCounter;

		/// <summary>
		/// Wraps a caller's IReceivedMessageListener with an optional IThreadBroker. With no
		/// broker, each event goes straight to the listener on the calling thread. Otherwise the
		/// event is packaged as a BinaryFunction and passed to the broker's execute.
		/// </summary>
		[JavaFlags(42)]
		[JavaInterfaces("1;com/renvonix/messaging/client/IReceivedMessageListener;")]
		private class ReceivedMessageListener: IReceivedMessageListener
		{
			private readonly IReceivedMessageListener listener;
			private readonly IThreadBroker threadBroker;
			[JavaFlags(0)]
			public ReceivedMessageListener(IReceivedMessageListener listener, IThreadBroker threadBroker)
			{
				this.listener = listener;
				this.threadBroker = threadBroker;
			}
			public virtual void onUserMessageReceived(Message newMessage)
			{
				if (threadBroker == null)
				{
					listener.onUserMessageReceived(newMessage);
				}
				else
				{
					threadBroker.execute(null, new MailboxContext.ReceivedMessageListener.UserMessageReceivedFunction(this, newMessage), null, null);
				}
			}

			public virtual void onRepositoryMessageReceived(Message newMessage)
			{
				if (threadBroker == null)
				{
					listener.onRepositoryMessageReceived(newMessage);
				}
				else
				{
					threadBroker.execute(null, new MailboxContext.ReceivedMessageListener.RepositoryMessageReceivedFunction(this, newMessage), null, null);
				}
			}

			/// <summary>
			/// Compares only the wrapped listeners and ignores the broker, so
			/// removeReceivedMessageListener can find an entry with a wrapper built with a null
			/// broker. Anything that is not a ReceivedMessageListener, including null, is unequal.
			/// </summary>
			public override bool Equals(object that)
			{
				bool result;
				MailboxContext.ReceivedMessageListener rml;
				if (!(that is MailboxContext.ReceivedMessageListener))
				{
					result = false;
				}
				else
				{
					rml = (MailboxContext.ReceivedMessageListener)that;
					result = rml.listener.Equals(this.listener);
				}
				return result;
			}

			[JavaFlags(0x408005)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(0x408001)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}

			/// <summary>
			/// Carries one message to the owner's wrapped listener when the broker runs it; both
			/// execute arguments are ignored and the result is always null.
			/// </summary>
			[JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;")]
			[JavaFlags(32)]
			[InnerAttribute]
			public class UserMessageReceivedFunction: BinaryFunction
			{
				[JavaFlags(16)]
				public readonly Message newMessage;
				[JavaFlags(0x8002)]
				[EditorBrowsable(EditorBrowsableState.Never)]
				private MailboxContext.ReceivedMessageListener owner;

				public virtual object execute(object dummy1, object dummy2)
				{
					this.owner.listener.onUserMessageReceived(this.newMessage);
					return null;
				}

				public UserMessageReceivedFunction(MailboxContext.ReceivedMessageListener owner, Message newMessage)
				{
					this.owner = owner;
					if (owner == null)
						ObjectImpl.getClass(owner);
					this.newMessage = newMessage;
				}

				[JavaFlags(0x408005)]
				[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
				public virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}

				[JavaFlags(0x408001)]
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}
			
			/// <summary>
			/// Same scheme as UserMessageReceivedFunction, but delivers the repository-message
			/// event.
			/// </summary>
			[JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;")]
			[JavaFlags(32)]
			[InnerAttribute]
			public class RepositoryMessageReceivedFunction: BinaryFunction
			{
				[JavaFlags(16)]
				public readonly Message newMessage;
				[EditorBrowsable(EditorBrowsableState.Never)]
				[JavaFlags(0x8002)]
				private MailboxContext.ReceivedMessageListener owner;

				public virtual object execute(object dummy1, object dummy2)
				{
					this.owner.listener.onRepositoryMessageReceived(this.newMessage);
					return null;
				}

				public RepositoryMessageReceivedFunction(MailboxContext.ReceivedMessageListener owner, Message newMessage)
				{
					this.owner = owner;
					if (owner == null)
						ObjectImpl.getClass(owner);
					this.newMessage = newMessage;
				}

				[JavaFlags(0x408005)]
				[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
				public virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}

				[JavaFlags(0x408001)]
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}
		}

		/// <summary>
		/// Same wrapping scheme as ReceivedMessageListener, for mailbox add and remove events.
		/// </summary>
		[JavaFlags(0x2A)]
		[JavaInterfaces("1;com/renvonix/messaging/client/IMailboxMessageListener;")]
		private class MailboxMessageListener: IMailboxMessageListener
		{
			private readonly IMailboxMessageListener listener;
			private readonly IThreadBroker threadBroker;
			[JavaFlags(0)]
			public MailboxMessageListener(IMailboxMessageListener listener, IThreadBroker threadBroker)
			{
				this.listener = listener;
				this.threadBroker = threadBroker;
			}

			public virtual void onMessageRemoved(Message message)
			{
				if (threadBroker == null)
				{
					listener.onMessageRemoved(message);
				}
				else
				{
					threadBroker.execute(null, new MailboxContext.MailboxMessageListener.MessageRemovedFunction(this, message), null, null);
				}
			}

			public virtual void onMessageAdded(Message message)
			{
				if (threadBroker == null)
				{
					listener.onMessageAdded(message);
				}
				else
				{
					threadBroker.execute(null, new MailboxContext.MailboxMessageListener.MessageAddedFunction(this, message), null, null);
				}
			}

			/// <summary>
			/// Equality uses only the wrapped listener, so removeMailboxMessageListener matches an
			/// entry whatever broker was given at registration.
			/// </summary>
			public override bool Equals(object that)
			{
				bool result;
				MailboxContext.MailboxMessageListener msgBindConfig;
				if (!(that is MailboxContext.MailboxMessageListener))
				{
					result = false;
				}
				else
				{
					msgBindConfig = (MailboxContext.MailboxMessageListener)that;
					result = msgBindConfig.listener.Equals(this.listener);
				}
				return result;
			}

			[JavaFlags(0x408005)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(0x408001)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}

			/// <summary>
			/// Deferred onMessageRemoved call for one message, handed to the broker; both execute
			/// arguments are ignored.
			/// </summary>
			[JavaFlags(32)]
			[JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;")]
			[InnerAttribute]
			public class MessageRemovedFunction: BinaryFunction
			{
				[JavaFlags(16)]
				public readonly Message message;
				[JavaFlags(0x8002)]
				[EditorBrowsable(EditorBrowsableState.Never)]
				private MailboxContext.MailboxMessageListener owner;

				public virtual object execute(object dummy1, object dummy2)
				{
					this.owner.listener.onMessageRemoved(this.message);
					return null;
				}

				public MessageRemovedFunction(MailboxContext.MailboxMessageListener owner, Message message)
				{
					this.owner = owner;
					if (owner == null)
						ObjectImpl.getClass(owner);
					this.message = message;
				}

				[JavaFlags(0x408005)]
				[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
				public virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}

				[JavaFlags(0x408001)]
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}

			[JavaFlags(32)]
			[JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;")]
			[InnerAttribute]
			public class MessageAddedFunction: BinaryFunction
			{
				[JavaFlags(16)]
				public readonly Message message;
				[JavaFlags(0x8002)]
				[EditorBrowsable(EditorBrowsableState.Never)]
				private MailboxContext.MailboxMessageListener owner;

				public virtual object execute(object dummy1, object dummy2)
				{
					this.owner.listener.onMessageAdded(this.message);
					return null;
				}

				public MessageAddedFunction(MailboxContext.MailboxMessageListener owner, Message message)
				{
					this.owner = owner;
					if (owner == null)
						ObjectImpl.getClass(owner);
					this.message = message;
				}

				[JavaFlags(0x408005)]
				[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
				public virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}

				[JavaFlags(0x408001)]
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}
		}

		/// <summary>
		/// Private, so instances come only from getSingleton or initializeClass. Each construction
		/// registers the new instance with the application context as an auto-singleton and with
		/// its auditor, then creates an empty MailboxCache.
		/// </summary>
		private MailboxContext()
		{
			this.clientContext = ClientContext.getSingleton();
			this.receivedMessageListeners = new Array();
			this.mailboxMessageListeners = new Array();
			this.messagesReceivedCounter = new Counter();
			this.messagesSentCounter = new Counter();
			ApplicationContext.getSingleton().registerAutoSingleton(this);
			ApplicationContext.getSingleton().getAuditor().registerAuditable(this);
			mailboxCache = new MailboxCache();
		}

		/// <summary>
		/// Only drops the static reference; this instance's listeners, cache and registrations are
		/// left as they are.
		/// </summary>
		public void selfDestruct()
		{
			MailboxContext.singleton = null;
		}

		/// <summary>
		/// Returns an empty Array unless the Orb class is initialized and its singleton reports
		/// mode 1. In that case it holds two items carrying the current received and sent counts.
		/// </summary>
		public Sequence getAuditItems(Auditor auditor)
		{
			Array items = new Array();
			if (Orb.isClassInitialized() && Orb.getSingleton().getMode() == 1)
			{
				items.add(auditor.newAuditItem("Client Mail Messages Received", this.messagesReceivedCounter.getCount()));
				items.add(auditor.newAuditItem("Client Mail Messages Sent", this.messagesSentCounter.getCount()));
			}
			return items;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public static MailboxContext getSingleton()
		{
			// The null check and creation run under the same lock as initializeClass and
			// isInitialized, so concurrent first calls produce a single instance.
			lock (MailboxContext.classObject)
			{
				if (MailboxContext.singleton == null)
				{
					MailboxContext.singleton = new MailboxContext();
				}
				return MailboxContext.singleton;
			}
		}

		/// <summary>
		/// Same creation as getSingleton without returning the instance; if one already exists,
		/// nothing happens.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void initializeClass()
		{
			lock (MailboxContext.classObject)
			{
				if (MailboxContext.singleton == null)
				{
					MailboxContext.singleton = new MailboxContext();
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public static bool isInitialized()
		{
			bool singleton;
			lock (MailboxContext.classObject)
			{
				singleton = MailboxContext.singleton != null;
			}
			return singleton;
		}

		public void onUserMessageReceived(Message message)
		{
			// A message that already has a mailbox stays there and is not counted. Only an unfiled
			// message is counted as received and placed in the Inbox. If the Inbox lookup throws,
			// the exception is wrapped and dropped, and the message continues with no mailbox.
			if (message.getMailbox() == null)
			{
				this.messagesReceivedCounter.add(1L);
				try
				{
					message.setMailbox(this.getInbox());
				}
				catch (Exception x)
				{
					Throwable t = ThrowableWrapper.wrapThrowable(x);
				}
			}
			// Order of steps: cache insert, received-message listeners, client alert, then mailbox
			// listeners through onMessageAdded.
			mailboxCache.insertMessage(message);
			Enumeration listenerEnum = this.receivedMessageListeners.elements();
			while (listenerEnum.hasMoreElements())
			{
				// Each entry is a wrapper made by addReceivedMessageListener, which may hand the
				// call to a broker instead of running it now.
				IReceivedMessageListener listener = (IReceivedMessageListener)listenerEnum.nextElement();
				if (listener != null)
				{
					listener.onUserMessageReceived(message);
				}
			}
			// No client alert is issued when the sender equals the current user, as with messages
			// sent through sendMessage without a preset sender.
			if (!ClientContext.getSingleton().getUserContext().getUser().Equals(message.getSender()))
			{
				ClientContext.getSingleton().issueClientAlert(new MessageAlert(message));
			}
			this.onMessageAdded(message);
		}

		/// <summary>
		/// Same steps as onUserMessageReceived, but it raises the repository event on listeners and
		/// issues no client alert.
		/// </summary>
		public void onRepositoryMessageReceived(Message message)
		{
			if (message.getMailbox() == null)
			{
				this.messagesReceivedCounter.add(1L);
				try
				{
					message.setMailbox(this.getInbox());
				}
				catch (Exception x)
				{
					Throwable t = ThrowableWrapper.wrapThrowable(x);
				}
			}
			mailboxCache.insertMessage(message);
			Enumeration listenerEnum = this.receivedMessageListeners.elements();
			while (listenerEnum.hasMoreElements())
			{
				IReceivedMessageListener listener = (IReceivedMessageListener)listenerEnum.nextElement();
				if (listener != null)
				{
					listener.onRepositoryMessageReceived(message);
				}
			}
			this.onMessageAdded(message);
		}

		public void onMessageRemoved(Message message)
		{
			// Notifies each registered mailbox listener wrapper in list order; the cache is not
			// touched here.
			Enumeration listenerEnum = this.mailboxMessageListeners.elements();
			while (listenerEnum.hasMoreElements())
			{
				IMailboxMessageListener listener = (IMailboxMessageListener)listenerEnum.nextElement();
				if (listener != null)
				{
					listener.onMessageRemoved(message);
				}
			}
		}

		public void onMessageAdded(Message message)
		{
			Enumeration listenerEnum = this.mailboxMessageListeners.elements();
			while (listenerEnum.hasMoreElements())
			{
				IMailboxMessageListener listener = (IMailboxMessageListener)listenerEnum.nextElement();
				if (listener != null)
				{
					listener.onMessageAdded(message);
				}
			}
		}

		public void addMailboxMessageListener(IMailboxMessageListener listener, IThreadBroker threadBroker)
		{
			// Each call appends a new wrapper, so registering the same listener twice makes it
			// receive each event twice.
			this.mailboxMessageListeners.add(new MailboxContext.MailboxMessageListener(listener, threadBroker));
		}

		public void removeMailboxMessageListener(IMailboxMessageListener listener)
		{
			// The temporary wrapper has no broker; matching uses only the listener, through the
			// wrapper's Equals.
			this.mailboxMessageListeners.remove(new MailboxContext.MailboxMessageListener(listener, null));
		}

		public void addReceivedMessageListener(IReceivedMessageListener listener, IThreadBroker threadBroker)
		{
			this.receivedMessageListeners.add(new MailboxContext.ReceivedMessageListener(listener, threadBroker));
		}

		public void removeReceivedMessageListener(IReceivedMessageListener listener)
		{
			this.receivedMessageListeners.remove(new MailboxContext.ReceivedMessageListener(listener, null));
		}

		[JavaThrownExceptions("1;java/lang/Throwable;")]
		public Mailbox getInbox()
		{
			// Looks up a mailbox by name from the cache's root; this is also the lookup used to
			// file unfiled incoming messages.
			return this.getMailboxes().findMailbox("Inbox");
		}

		[JavaThrownExceptions("1;java/lang/Throwable;")]
		public Mailbox getDeletedItems()
		{
			return this.getMailboxes().findMailbox("Deleted Items");
		}

		public bool getMailboxVisitedAfterNewMessage()
		{
			return this.mailboxVisitedAfterNewMessage;
		}

		public void setMailboxVisitedAfterNewMessage(bool value)
		{
			this.mailboxVisitedAfterNewMessage = value;
			// Only a true value calls noteChanges to notify observers; setting false changes the
			// flag silently.
			if (value)
			{
				this.noteChanges();
			}
		}

		[JavaThrownExceptions("1;java/lang/Throwable;")]
		public Mailbox getMailboxes()
		{
			return mailboxCache.getRootMailbox();
		}

		[JavaThrownExceptions("1;java/lang/Throwable;")]
		public Mailbox createMailbox(Mailbox parentMailbox, string newMailboxName)
		{
			// Each edit checks permission on the Mailbox first. On refusal the cache is left
			// untouched and the exception message joins a localized prefix with the mailbox.
			if (!parentMailbox.mayContainChildMailboxes())
			{
				throw new IllegalArgumentException(new StringBuffer().append(LString.getLocalizedString("CLIENT_THE_MAILBOX")).append(parentMailbox).append(" may not contain any other mailboxes.").ToString());
			}
			return mailboxCache.createMailbox(parentMailbox, newMailboxName);
		}

		[JavaThrownExceptions("1;java/lang/Throwable;")]
		public void renameMailbox(Mailbox mailbox, string newName)
		{
			if (!mailbox.mayRename())
			{
				throw new IllegalArgumentException(new StringBuffer().append(LString.getLocalizedString("CLIENT_THE_MAILBOX")).append(mailbox.getName()).append(" cannot be renamed.").ToString());
			}
			mailboxCache.renameMailbox(mailbox, newName);
		}

		[JavaThrownExceptions("1;java/lang/Throwable;")]
		public void moveMailbox(Mailbox mailboxToMove, Mailbox newParentMailbox)
		{
			if (!mailboxToMove.mayMoveTo(newParentMailbox))
			{
				throw new IllegalArgumentException(new StringBuffer().append(LString.getLocalizedString("CLIENT_THE_MAILBOX")).append(mailboxToMove.getName()).append(" cannot be moved to the mailbox ").append(newParentMailbox).append(".").ToString());
			}
			mailboxCache.moveMailbox(mailboxToMove, newParentMailbox);
		}

		[JavaThrownExceptions("1;java/lang/Throwable;")]
		public void deleteMailbox(Mailbox mailboxToDelete)
		{
			if (!mailboxToDelete.mayDelete())
			{
				throw new IllegalArgumentException(new StringBuffer().append(LString.getLocalizedString("CLIENT_THE_MAILBOX")).append(mailboxToDelete.getName()).append(" may not be deleted.").ToString());
			}
			mailboxCache.deleteMailbox(mailboxToDelete);
		}

		[JavaThrownExceptions("1;java/lang/Throwable;")]
		public void emptyMailbox(Mailbox mailboxToEmpty)
		{
			if (!mailboxToEmpty.mayEmpty())
			{
				// Uses a different localized key than the other checks and appends the mailbox
				// itself rather than its name.
				throw new IllegalArgumentException(new StringBuffer().append(LString.getLocalizedString("CLIENT_THE_MAILBOX_")).append(mailboxToEmpty).append("\" may not be emptied.").ToString());
			}
			mailboxCache.emptyMailbox(mailboxToEmpty);
		}

		[JavaThrownExceptions("1;java/lang/Throwable;")]
		public void sendMessage(Message messageToSend)
		{
			// A message without a sender is stamped with the current user before sending.
			if (messageToSend.getSender() == null)
			{
				messageToSend.setSender(this.clientContext.getUserContext().getUser());
			}
			// After the cache sends it, the message is delivered locally as a user message. It is
			// therefore filed in the Inbox if it has no mailbox, cached, and passed to listeners.
			// The sent counter rises only if both steps succeed.
			mailboxCache.sendMessage(messageToSend);
			this.onUserMessageReceived(messageToSend);
			this.messagesSentCounter.add(1L);
		}

		[JavaThrownExceptions("1;java/lang/Throwable;")]
		public void moveMessage(Message messageToMove, Mailbox newParentMailbox)
		{
			// Only the destination is checked. Afterwards the order matters: removal listeners see
			// the message while it still names its old mailbox, then it is re-pointed and
			// announced as added.
			if (!newParentMailbox.mayContainMessages())
			{
				throw new IllegalArgumentException(new StringBuffer().append(LString.getLocalizedString("CLIENT_THE_MAILBOX")).append(newParentMailbox).append(" may not contain messages.").ToString());
			}
			mailboxCache.moveMessage(messageToMove, newParentMailbox);
			this.onMessageRemoved(messageToMove);
			messageToMove.setMailbox(newParentMailbox);
			this.onMessageAdded(messageToMove);
		}

		[JavaThrownExceptions("1;java/lang/Throwable;")]
		public void deleteMessage(Message messageToDelete)
		{
			// True from the cache means the message is gone, and listeners hear only a removal.
			// False means it is kept, re-filed under Deleted Items and announced as added there.
			// For example, a false result for an Inbox message yields onMessageRemoved, then
			// onMessageAdded with Deleted Items as its mailbox.
			bool deleted = mailboxCache.deleteMessage(messageToDelete);
			this.onMessageRemoved(messageToDelete);
			if (!deleted)
			{
				Mailbox deletedItems = this.getMailboxes().findMailbox("Deleted Items");
				messageToDelete.setMailbox(deletedItems);
				this.onMessageAdded(messageToDelete);
			}
		}

		[JavaThrownExceptions("1;java/lang/Throwable;")]
		public Message[] readMessages(Mailbox mailbox)
		{
			return mailboxCache.readMessages(mailbox);
		}

		[JavaFlags(0x408005)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(0x408001)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
