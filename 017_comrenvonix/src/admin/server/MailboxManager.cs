/*
 * Keeps per-user mailboxes and messages on a file-backed message repository, and turns failures
 * into AdminException. Almost every public method first pushes a trace frame and reads the user
 * name from the caller's context. It then delegates to the single repository, wraps any exception
 * in AdminException and pops the trace frame in finally. A message is stored once and referenced
 * from each mailbox that holds it, with a reference count that goes up per added reference and
 * down through deleteMessage. Multi-step changes (destroy, empty, move, save) run between
 * beginTransaction and endTransaction and call rollback in their catch block. The send methods
 * save the message first and only then hand it to the callback's issueMessage with one of the
 * TYPE_ codes.
 */
using System;
using com.renvonix.utils;
using com.renvonix.audio;
using com.renvonix.messaging;
using com.renvonix.repository;

namespace com.renvonix.admin.server
{

	public sealed class MailboxManager
	{
		/// <summary>
		/// Supplies both the principal lookup that getUniqueRecipients needs (this object is passed
		/// straight to it) and the delivery hook the send methods call after a message is saved.
		/// </summary>
		public interface MailboxManager_ICallback : com.renvonix.messaging.Message.PrincipalProvider
		{
			/// <summary>
			/// type is one of the TYPE_ constants; sendSystemMessage passes null recipients with
			/// TYPE_BROADCAST, while the other senders pass the unique recipient list.
			/// </summary>
			void  issueMessage(Message message, int type, com.fenvovio.jgl.Sequence recipeints);
		}
		/// <summary>
		/// Codes passed to issueMessage: sendSystemMessage uses TYPE_BROADCAST, sendUserMessage
		/// uses TYPE_USER and sendRepositoryMessage uses TYPE_REPOSITORY.
		/// </summary>
		public const int TYPE_BROADCAST = 0;
		public const int TYPE_USER = 1;
		public const int TYPE_REPOSITORY = 2;
		
		/// <summary>
		/// Used as both the subject and the body of the message saved into a newly created Inbox.
		/// </summary>
		private const System.String WELCOME_MESSAGE = "Welcome to Renvonix Design.";
		/// <summary>
		/// Upper bound on segments returned by one readMessageAudioSegments call; with 10 segments,
		/// starting at 0 returns 4 and starting at 8 returns 2.
		/// </summary>
		private const int MAX_SEGMENT_RETURN = 4;
		
		/// <summary>
		/// Compared case-insensitively with the sender's and each recipient's serverAlias to decide
		/// whether they have mailboxes on this server.
		/// </summary>
		private readonly System.String serverAlias;
		private readonly IMessageRepository messageRepository;
		private readonly MailboxManager_ICallback callback;
		
		
		/// <exception cref="java.lang.Exception">  
		/// </exception>
		public MailboxManager(SystemInfoManager systemInfoManager, System.String serverAlias, MailboxManager_ICallback callback)
		{
			 {
				this.serverAlias = serverAlias;
				this.callback = callback;
				// One repository is built per manager from three directories, and every method
				// below shares it, including its transaction state.
				messageRepository = new FileMessageRepository(systemInfoManager.getMailDirectory(), systemInfoManager.getLocalUsersDirectory(), systemInfoManager.getDomainsDirectory());
			}
		}
		
		public void  backup(java.io.File backupDir, User[] users, com.fenvovio.jgl.Array backupLog)
		{
			// Unlike the other methods, this has no trace frame and no AdminException wrapping, so
			// repository exceptions reach the caller unchanged.
			messageRepository.backup(backupDir, users, backupLog);
		}
		
		
		public void  createMailbox(UserContext userContext, System.String parentMailboxName, System.String childMailboxName)
		{
			// The token returned by push is popped in finally, so the trace stack stays balanced
			// even when the body throws.
			System.Object __traceObject = Tracer.push(this, "createMailbox", new System.Object[]{userContext, parentMailboxName, childMailboxName});
			try
			{
				System.String username = userContext.getUser().getUserName();
				messageRepository.insertMailbox(username, parentMailboxName, childMailboxName);
			}
			catch (System.Exception __dummyCatchVar0)
			{
				System.Exception e = __dummyCatchVar0;
				throw new AdminException(e);
			}
			finally
			{
				Tracer.pop(__traceObject);
			}
		}
		
		
		/// <exception cref="com.renvonix.admin.AdminException">  
		/// </exception>
		public void  deleteAllMessageReferencesInMailbox(UserContext userContext, System.String mailboxName)
		{
			System.Object __traceObject = Tracer.push(this, "deleteAllMessageReferencesInMailbox", new System.Object[]{userContext, mailboxName});
			try
			{
				//Read and then delete all of the message references in this mailbox.
				long[] messageIDs = messageRepository.readMessageReferencesInMailbox(userContext.getUser().getUserName(), mailboxName);
				// A mailbox with no references (null or empty array) returns at once with nothing
				// changed.
				if (messageIDs == null || messageIDs.Length == 0)
					return ;
				for (int i = 0; i < messageIDs.Length; i++)
				{
					long messageID = messageIDs[i];
					// Going through deleteMessage decrements the reference count as well as
					// removing the reference; a mailbox holding three messages causes three
					// removals and three decrements. The first failure stops the loop.
					deleteMessage(userContext, mailboxName, messageID);
				}
			}
			catch (System.Exception __dummyCatchVar1)
			{
				System.Exception e = __dummyCatchVar1;
				throw new AdminException(e);
			}
			finally
			{
				Tracer.pop(__traceObject);
			}
		}
		
		
		/// <exception cref="com.renvonix.admin.AdminException">  
		/// </exception>
		public void  deleteMailboxTree(UserContext userContext, Mailbox mailboxTree)
		{
			System.Object __traceObject = Tracer.push(this, "deleteMailboxTree", new System.Object[]{userContext, mailboxTree});
			try
			{
				// Children are deleted before their parent (post-order), so the recursion depth
				// equals the depth of the mailbox tree.
				for (java.util.Enumeration it = mailboxTree.getChildren().elements(); it.hasMoreElements(); )
				{
					Mailbox m = (Mailbox) it.nextElement();
					deleteMailboxTree(userContext, m);
				}
				System.String name = mailboxTree.getName();
				deleteAllMessageReferencesInMailbox(userContext, name);
				// The mailbox is removed only after its references are gone, so every message it
				// held has already had its count decremented.
				messageRepository.deleteMailbox(userContext.getUser().getUserName(), name);
			}
			catch (System.Exception __dummyCatchVar2)
			{
				System.Exception e = __dummyCatchVar2;
				throw new AdminException(e);
			}
			finally
			{
				Tracer.pop(__traceObject);
			}
		}
		
		
		/// <exception cref="com.renvonix.admin.AdminException">  
		/// </exception>
		public void  deleteMessage(UserContext userContext, System.String mailboxName, long messageId)
		{
			System.Object __traceObject = Tracer.push(this, "deleteMessage", new System.Object[]{userContext, mailboxName, new java.lang.Long(messageId)});
			try
			{
				System.String username = userContext.getUser().getUserName();
				// The reference is removed first and the count decremented second, so a message
				// whose count reaches its end state is no longer listed in this mailbox.
				messageRepository.deleteMessageReferenceInMailbox(username, mailboxName, messageId);
				messageRepository.decrementMessageReferenceCountAndDeleteIfNecessary(messageId);
			}
			catch (System.Exception __dummyCatchVar3)
			{
				System.Exception e = __dummyCatchVar3;
				throw new AdminException(e);
			}
			finally
			{
				Tracer.pop(__traceObject);
			}
		}
		
		
		/// <exception cref="com.renvonix.admin.AdminException">  
		/// </exception>
		public void  destroyMailbox(UserContext userContext, System.String mailboxName)
		{
			System.Object __traceObject = Tracer.push(this, "destroyMailbox", new System.Object[]{userContext, mailboxName});
			try
			{
				System.String username = userContext.getUser().getUserName();
				// The tree rooted at mailboxName is read before the transaction starts. The whole
				// recursive delete then runs inside one transaction, so a failure in any child
				// rolls back every deletion.
				Mailbox mailboxTree = messageRepository.readMailboxesForUser(username, mailboxName);
				messageRepository.beginTransaction();
				deleteMailboxTree(userContext, mailboxTree);
				messageRepository.endTransaction();
			}
			catch (System.Exception __dummyCatchVar4)
			{
				System.Exception e = __dummyCatchVar4;
				// AdminExceptions thrown by the nested deleteMailboxTree calls land here too, so
				// rollback runs for failures at any depth.
				messageRepository.rollback();
				throw new AdminException(e);
			}
			finally
			{
				Tracer.pop(__traceObject);
			}
		}
		
		
		/// <exception cref="com.renvonix.admin.AdminException">  
		/// </exception>
		public void  emptyMailbox(UserContext userContext, System.String mailboxName)
		{
			System.Object __traceObject = Tracer.push(this, "emptyMailbox", new System.Object[]{userContext, mailboxName});
			try
			{
				System.String username = userContext.getUser().getUserName();
				messageRepository.beginTransaction();
				// The named mailbox itself is kept; only its message references and all of its
				// descendant mailboxes are removed, all in one transaction.
				deleteAllMessageReferencesInMailbox(userContext, mailboxName);
				Mailbox mailboxTree = messageRepository.readMailboxesForUser(userContext.getUser().getUserName(), mailboxName);
				// The tree read for the name is searched again for that name to get the node whose
				// children are deleted.
				Mailbox inboxMailboxSubtree = mailboxTree.findMailbox(mailboxName);
				com.fenvovio.jgl.Sequence childMailboxes = inboxMailboxSubtree.getChildren();
				for (java.util.Enumeration it = childMailboxes.elements(); it.hasMoreElements(); )
				{
					Mailbox m = (Mailbox) it.nextElement();
					deleteMailboxTree(userContext, m);
				}
				messageRepository.endTransaction();
			}
			catch (System.Exception __dummyCatchVar5)
			{
				System.Exception e = __dummyCatchVar5;
				messageRepository.rollback();
				throw new AdminException(e);
			}
			finally
			{
				Tracer.pop(__traceObject);
			}
		}
		
		public void  ensureMailboxExists(BoundUser user)
		{
			System.Object __traceObject = Tracer.push(this, "ensureMailboxExists", new System.Object[]{user});
			try
			{
				System.String username = user.getUserName();
				// The welcome message is saved only in the branch that creates the Inbox, so a
				// user receives it once, when the Inbox first appears.
				if (!messageRepository.mailboxExists(username, "Inbox"))
				{
					messageRepository.insertMailbox(username, "Mailbox", "Inbox");
					// Id and times start as zero; saveNewMessage assigns the real id and send
					// time. The sender is the server's own user name, which saveNewMessage checks
					// to skip a Sent Items reference.
					Message tempWelcomeMessage = new Message(0, 0, 0, new BoundUser("Renvonix"), null, WELCOME_MESSAGE, null, WELCOME_MESSAGE, null);
					tempWelcomeMessage.addUserRecipient(user);
					// saveNewMessage calls ensureMailboxExists again for this user. The Inbox
					// already exists by then, so no second welcome is sent, while Deleted Items
					// and Sent Items may be created by that nested call.
					saveNewMessage(tempWelcomeMessage);
				}
				if (!messageRepository.mailboxExists(username, "Deleted Items"))
				{
					messageRepository.insertMailbox(username, "Mailbox", "Deleted Items");
				}
				if (!messageRepository.mailboxExists(username, "Sent Items"))
				{
					messageRepository.insertMailbox(username, "Mailbox", "Sent Items");
				}
			}
			catch (System.Exception __dummyCatchVar6)
			{
				System.Exception e = __dummyCatchVar6;
				// Failures are only reported, not rethrown, so callers such as getMailboxesForUser
				// and saveNewMessage carry on even if a default mailbox could not be created.
				ApplicationContext.getSingleton().getProblemReporter().report(e, false, false);
			}
			finally
			{
				Tracer.pop(__traceObject);
			}
		}
		
		
		/// <exception cref="com.renvonix.admin.AdminException">  
		/// </exception>
		public Mailbox getMailboxesForUser(UserContext userContext)
		{
			System.Object __traceObject = Tracer.push(this, "getMailboxesForUser", new System.Object[]{userContext});
			try
			{
				// Default mailboxes are made first so the tree read next always includes them when
				// creation succeeds. Passing null as the name reads the user's whole tree.
				ensureMailboxExists(userContext.getUser());
				System.String username = userContext.getUser().getUserName();
				return messageRepository.readMailboxesForUser(username, null);
			}
			catch (System.Exception __dummyCatchVar7)
			{
				System.Exception e = __dummyCatchVar7;
				throw new AdminException(e);
			}
			finally
			{
				Tracer.pop(__traceObject);
			}
		}
		
		public long getNextMessageId()
		{
			System.Object __traceObject = Tracer.push(this, "getNextMessageId", new System.Object[]{});
			try
			{
				// There is no catch here, so repository exceptions propagate unwrapped.
				return messageRepository.nextMessageId();
			}
			finally
			{
				Tracer.pop(__traceObject);
			}
		}
		
		/// <exception cref="com.renvonix.admin.AdminException">  
		/// </exception>
		public void  moveMailbox(UserContext userContext, System.String mailboxNameToMove, System.String newParentMailboxName)
		{
			System.Object __traceObject = Tracer.push(this, "moveMailbox", new System.Object[]{userContext, mailboxNameToMove, newParentMailboxName});
			try
			{
				// Only a direct move onto itself is rejected, using a case-sensitive comparison.
				// The AdminException thrown is caught by the catch below and wrapped in another
				// AdminException.
				if (mailboxNameToMove.Equals(newParentMailboxName))
				{
					throw new AdminException("A mailbox cannot be moved onto itself.", false);
				}
				System.String username = userContext.getUser().getUserName();
				messageRepository.moveMailbox(username, mailboxNameToMove, newParentMailboxName);
			}
			catch (System.Exception __dummyCatchVar8)
			{
				System.Exception e = __dummyCatchVar8;
				throw new AdminException(e);
			}
			finally
			{
				Tracer.pop(__traceObject);
			}
		}
		
		/// <exception cref="com.renvonix.admin.AdminException">  
		/// </exception>
		public void  moveMessage(UserContext userContext, long messageId, System.String oldMailboxName, System.String newMailboxName)
		{
			System.Object __traceObject = Tracer.push(this, "moveMessage", new System.Object[]{userContext, new java.lang.Long(messageId), oldMailboxName, newMailboxName});
			try
			{
				System.String username = userContext.getUser().getUserName();
				messageRepository.beginTransaction();
				// Delete and insert share one transaction, so if the insert fails the rollback
				// restores the old reference. The reference count is untouched because the number
				// of references stays the same.
				messageRepository.deleteMessageReferenceInMailbox(username, oldMailboxName, messageId);
				messageRepository.insertMessageReferenceInMailbox(username, newMailboxName, messageId);
				messageRepository.endTransaction();
			}
			catch (System.Exception __dummyCatchVar9)
			{
				System.Exception e = __dummyCatchVar9;
				messageRepository.rollback();
				throw new AdminException(e);
			}
			finally
			{
				Tracer.pop(__traceObject);
			}
		}
		
		
		/// <exception cref="com.renvonix.admin.AdminException">  
		/// </exception>
		public void  renameMailbox(UserContext userContext, System.String oldMailboxName, System.String newMailboxName)
		{
			System.Object __traceObject = Tracer.push(this, "renameMailbox", new System.Object[]{userContext, oldMailboxName, newMailboxName});
			try
			{
				System.String username = userContext.getUser().getUserName();
				messageRepository.renameMailbox(username, oldMailboxName, newMailboxName);
			}
			catch (System.Exception __dummyCatchVar10)
			{
				System.Exception e = __dummyCatchVar10;
				throw new AdminException(e);
			}
			finally
			{
				Tracer.pop(__traceObject);
			}
		}
		
		/// <exception cref="com.renvonix.admin.AdminException">  
		/// </exception>
		public Message readMessage(long messageID)
		{
			System.Object __traceObject = Tracer.push(this, "readMessage", new System.Object[]{new java.lang.Long(messageID)});
			try
			{
				Message message = messageRepository.readMessage(messageID);
				// A null message is returned as null. A voice track is replaced by a
				// RemoteMessageAudioTrack that carries the message id, so the audio can be fetched
				// later in chunks through readMessageAudioSegments.
				if (message != null && message.hasVoiceMessage())
				{
					AudioTrack track = message.getVoiceMessage();
					RemoteMessageAudioTrack rmat = new RemoteMessageAudioTrack(message.getMessageId(), track);
					message.setVoiceMessage(rmat);
				}
				return message;
			}
			catch (System.Exception __dummyCatchVar11)
			{
				System.Exception e = __dummyCatchVar11;
				throw new AdminException(e);
			}
			finally
			{
				Tracer.pop(__traceObject);
			}
		}
		
		
		/// <exception cref="com.renvonix.admin.AdminException">  
		/// </exception>
		public AudioSegment[] readMessageAudioSegments(long messageID, int startingSegment)
		{
			System.Object __traceObject = Tracer.push(this, "readMessageAudioSegments", new System.Object[]{new java.lang.Long(messageID), new java.lang.Integer(startingSegment)});
			try
			{
				Message message = messageRepository.readMessage(messageID);
				if (!message.hasVoiceMessage())
					throw new java.lang.Exception("This message does not have a voice message.");
				AudioTrack track = message.getVoiceMessage();
				int segmentCount = track.getSegmentCount();
				// With 6 segments, a start of 6 throws here, while a start of 5 passes and returns
				// one segment.
				if (startingSegment >= segmentCount)
					throw new java.lang.ArrayIndexOutOfBoundsException("The requested audio segment index " + startingSegment + " is not between zero and " + (segmentCount - 1));
				// Returns the segments that remain, capped at MAX_SEGMENT_RETURN; with 7 segments
				// and a start of 2, min(5, 4) gives 4 segments, indexes 2 to 5.
				int returnSegments = System.Math.Min(segmentCount - startingSegment, MAX_SEGMENT_RETURN);
				AudioSegment[] segments = new AudioSegment[returnSegments];
				for (int i = 0; i < segments.Length; i++)
					segments[i] = track.getSegment(startingSegment + i);
				return segments;
			}
			catch (System.Exception __dummyCatchVar12)
			{
				System.Exception e = __dummyCatchVar12;
				throw new AdminException(e);
			}
			finally
			{
				Tracer.pop(__traceObject);
			}
		}
		
		
		/// <exception cref="com.renvonix.admin.AdminException">  
		/// </exception>
		public long[] readMessageReferencesInMailbox(UserContext userContext, System.String mailboxName)
		{
			System.Object __traceObject = Tracer.push(this, "readMessageReferencesInMailbox", new System.Object[]{userContext, mailboxName});
			try
			{
				return messageRepository.readMessageReferencesInMailbox(userContext.getUser().getUserName(), mailboxName);
			}
			catch (System.Exception __dummyCatchVar13)
			{
				System.Exception e = __dummyCatchVar13;
				throw new AdminException(e);
			}
			finally
			{
				Tracer.pop(__traceObject);
			}
		}
		
		
		/// <exception cref="com.renvonix.admin.AdminException">  
		/// </exception>
		public Message[] readMessages(UserContext userContext, System.String mailboxName, long[] messageIDs)
		{
			System.Object __traceObject = Tracer.push(this, "readMessages", new System.Object[]{userContext, mailboxName});
			try
			{
				com.fenvovio.jgl.Array returnMessages = new com.fenvovio.jgl.Array();
				//Read the messages and add them to the list.
				for (int i = 0; i < messageIDs.Length; i++)
				{
					long messageID = messageIDs[i];
					Message m = messageRepository.readMessage(messageID);
					// A reference whose message no longer exists is removed from the named
					// mailbox. No cleanup happens when mailboxName is null.
					if (m == null && mailboxName != null)
					{
						try
						{
							//We will delete the message reference in this mailbox
							System.String username = userContext.getUser().getUserName();
							messageRepository.deleteMessageReferenceInMailbox(username, mailboxName, messageID);
							// MessageReferenceNotFoundException means the reference is already
							// gone. Any other failure is only logged, so one bad id never stops
							// the rest of the read.
							ApplicationContext.debug("Took corrective action: Deleted reference to non-existent message " + messageID + " from User " + userContext.getUser() + "'s '" + mailboxName + "' mailbox.");
						}
						catch (IMessageRepository.MessageReferenceNotFoundException)
						{
							//That's OK.  It's already been deleted.
							ApplicationContext.debug("Could not find message reference " + messageID + " in User " + userContext.getUser() + "'s '" + mailboxName + "' mailbox.");
						}
						catch (System.Exception e)
						{
							ApplicationContext.debug("Could not delete message reference " + messageID + " in User " + userContext.getUser() + "'s '" + mailboxName + "' mailbox.");
							System.Console.Error.WriteLine(e);
						}
					}
					// The null is still added, so the result has one entry per requested id in the
					// same order, with null where a message was missing.
					returnMessages.add(m);
				}
				int messageCount = returnMessages.size();
				Message[] messages = new Message[messageCount];
				// The array is sized from the list first, and copyTo fills it in order.
				returnMessages.copyTo(messages);
				return messages;
			}
			catch (System.Exception __dummyCatchVar14)
			{
				System.Exception e = __dummyCatchVar14;
				throw new AdminException(e);
			}
			finally
			{
				Tracer.pop(__traceObject);
			}
		}
		
		
		/// <exception cref="com.renvonix.admin.AdminException">  
		/// </exception>
		public Message[] readMessagesInMailbox(UserContext userContext, System.String mailboxName)
		{
			System.Object __traceObject = Tracer.push(this, "readMessagesInMailbox", new System.Object[]{userContext, mailboxName});
			try
			{
				long[] messageIDs = messageRepository.readMessageReferencesInMailbox(userContext.getUser().getUserName(), mailboxName);
				// readMessages wraps its own failures, so errors from there reach the caller as an
				// AdminException wrapped once more here.
				return readMessages(userContext, mailboxName, messageIDs);
			}
			catch (System.Exception __dummyCatchVar15)
			{
				System.Exception e = __dummyCatchVar15;
				throw new AdminException(e);
			}
			finally
			{
				Tracer.pop(__traceObject);
			}
		}
		
		
		/// <exception cref="com.renvonix.admin.AdminException">  
		/// </exception>
		public long saveNewMessage(Message newMessage)
		{
			System.Object __traceObject = Tracer.push(this, "saveNewMessage", new System.Object[]{newMessage});
			try
			{
				// Remote recipients are collected by default (handleDomains true).
				return saveNewMessage(newMessage, true);
			}
			catch (System.Exception __dummyCatchVar16)
			{
				System.Exception e = __dummyCatchVar16;
				throw new AdminException(e);
			}
			finally
			{
				Tracer.pop(__traceObject);
			}
		}
		
		/// <exception cref="com.renvonix.admin.AdminException">  
		/// </exception>
		public long saveNewMessage(Message newMessage, bool handleDomains)
		{
			System.Object __traceObject = Tracer.push(this, "saveNewMessage", new System.Object[]{newMessage, new java.lang.Boolean(handleDomains)});
			try
			{
				if (newMessage == null)
					throw new java.lang.IllegalArgumentException("The message cannot be null.");
				// Null messages and messages with no recipients are rejected before any id is
				// taken from the repository.
				if (!newMessage.hasRecipients())
					throw new java.lang.IllegalArgumentException("When the message reached the server, it had no recipients.");
				try
				{
					// The callback acts as the principal provider; the result is a sequence of
					// BoundUser entries, which the three-argument overload casts each element to.
					com.fenvovio.jgl.Sequence principals = newMessage.getUniqueRecipients(callback);
					return saveNewMessage(newMessage, principals, handleDomains);
				}
				catch (System.Exception __dummyCatchVar17)
				{
					System.Exception e = __dummyCatchVar17;
					throw new AdminException(e);
				}
			}
			finally
			{
				Tracer.pop(__traceObject);
			}
		}
		
		/// <exception cref="com.renvonix.admin.AdminException">  
		/// </exception>
		public long saveNewMessage(Message message, com.fenvovio.jgl.Sequence recipients, bool handleDomains)
		{
			System.Object __traceObject = Tracer.push(this, "saveNewMessage", new System.Object[]{message, recipients, new java.lang.Boolean(handleDomains)});
			try
			{
				// A fresh id is taken on every attempt, including each retry after a duplicate.
				long messageID = messageRepository.nextMessageId();
				message.setMessageId(messageID);
				message.setSendTime(new java.util.Date());
				System.String sender = message.getSender().getUserName();
				try
				{
					messageRepository.beginTransaction();
					try
					{
						messageRepository.insertMessage(message, 0);
					}
					catch (IMessageRepository.DuplicateMessageException)
					{
						// On a duplicate id the transaction is rolled back and the whole save is
						// retried by recursion, taking a new id and send time, until an insert
						// succeeds.
						messageRepository.rollback();
						return saveNewMessage(message, recipients, handleDomains);
					}
					//Add a reference in the Sender's 'Sent Items' mailbox UNLESS
					// (a) the sender is the server (so the welcome message never shows up in a sent box)
					// or (b) the sender is not on this server.
					if (!sender.Equals("Renvonix", System.StringComparison.OrdinalIgnoreCase) && serverAlias.Equals(message.getSender().serverAlias, System.StringComparison.OrdinalIgnoreCase))
					{
						messageRepository.insertMessageReferenceInMailbox(sender, "Sent Items", message.getMessageId());
						messageRepository.incrementMessageReferenceCount(messageID);
					}
					com.fenvovio.jgl.Array remoteDomains = new com.fenvovio.jgl.Array();
					for (java.util.Enumeration recipientIter = recipients.elements(); recipientIter.hasMoreElements(); )
					{
						com.renvonix.admin.BoundUser recipient = (com.renvonix.admin.BoundUser) recipientIter.nextElement();
						// Only local recipients get an Inbox reference. ensureMailboxExists runs
						// first so a first-time recipient has an Inbox to receive it.
						if (serverAlias.Equals(recipient.serverAlias, System.StringComparison.OrdinalIgnoreCase))
						{
							ensureMailboxExists(recipient);
							messageRepository.insertMessageReferenceInMailbox(recipient.getUserName(), "Inbox", message.getMessageId());
							messageRepository.incrementMessageReferenceCount(messageID);
						}
						else if (handleDomains)
						{
							remoteDomains.add(recipient.serverAlias);
						}
					}
					messageRepository.endTransaction();
				}
				catch (System.Exception __dummyCatchVar18)
				{
					System.Exception e = __dummyCatchVar18;
					// Rolling back undoes the message insert and every reference and count change
					// made above.
					messageRepository.rollback();
					throw new AdminException(e);
				}
				return messageID;
			}
			finally
			{
				Tracer.pop(__traceObject);
			}
		}
		
		/// <exception cref="com.renvonix.admin.AdminException">  
		/// </exception>
		public long sendRepositoryMessage(Message systemMessage)
		{
			System.Object __traceObject = Tracer.push(this, "sendRepositoryMessage", new System.Object[]{systemMessage});
			try
			{
				// The message is saved before delivery, so a failed save means issueMessage is
				// never called. Unique recipients are resolved again here for the callback.
				long id = saveNewMessage(systemMessage);
				com.fenvovio.jgl.Sequence recipients = systemMessage.getUniqueRecipients(callback);
				callback.issueMessage(systemMessage, TYPE_REPOSITORY, recipients);
				return id;
			}
			catch (System.Exception __dummyCatchVar19)
			{
				System.Exception e = __dummyCatchVar19;
				throw new AdminException(e);
			}
			finally
			{
				Tracer.pop(__traceObject);
			}
		}
		
		
		/// <exception cref="com.renvonix.admin.AdminException">  
		/// </exception>
		public void  sendSystemMessage(Message message, com.fenvovio.jgl.Sequence users)
		{
			System.Object __traceObject = Tracer.push(this, "sendSystemMessage", new System.Object[]{message, users});
			try
			{
				// The message is stored for the given users rather than its own recipients, and it
				// is then issued as a broadcast with no recipient list.
				saveNewMessage(message, users, true);
				callback.issueMessage(message, TYPE_BROADCAST, null);
			}
			catch (System.Exception __dummyCatchVar20)
			{
				System.Exception e = __dummyCatchVar20;
				throw new AdminException(e);
			}
			finally
			{
				Tracer.pop(__traceObject);
			}
		}
		
		/// <exception cref="com.renvonix.admin.AdminException">  
		/// </exception>
		public long sendUserMessage(Message newMessage)
		{
			System.Object __traceObject = Tracer.push(this, "sendUserMessage", new System.Object[]{newMessage});
			try
			{
				// Same order as sendRepositoryMessage: save, resolve the unique recipients, then
				// issue with TYPE_USER.
				long id = saveNewMessage(newMessage);
				com.fenvovio.jgl.Sequence recipients = newMessage.getUniqueRecipients(callback);
				callback.issueMessage(newMessage, TYPE_USER, recipients);
				return id;
			}
			catch (System.Exception __dummyCatchVar21)
			{
				System.Exception e = __dummyCatchVar21;
				throw new AdminException(e);
			}
			finally
			{
				Tracer.pop(__traceObject);
			}
		}
	}
}
