/*
 * Holds one message: sender, timestamp, subject, text, an optional voice track, a repository
 * reference, attachments and three recipient lists (user objects, team names and roles). It is
 * written to and read from a stream through Externalizable, in a fixed field order that starts
 * with a schema number. Recipients are resolved through a caller-supplied PrincipalProvider, which
 * expands teams and roles into a list of unique users and then into a set of domain names. The
 * reply helpers build a new message with a "RE: " subject and a quoted header, and two messages
 * are equal when their messageId values are equal.
 */
using System;
using com.fenvovio.jgl;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using java.lang;
using com.renvonix.admin;
using com.renvonix.repository;
using com.renvonix.utils;
using com.renvonix.audio;
using com.renvonix.executive.locale;

namespace com.renvonix.messaging
{
	[JavaInterfaces("2;java/io/Externalizable;System/ICloneable;")] 
	public partial class Message : java.io.Externalizable, System.ICloneable
	{
		/// <summary>
		/// mayReplyToSender and mayReplyToAll refuse replies when the sender's user name matches
		/// this name, ignoring case.
		/// </summary>
		public const string SYSTEM_USER_NAME = "Renvonix";
		public const string ALL_USERS = "All Users";
		public const string ONLINE_USERS = "Online Users";
		public const int MAX_SUBJECT_LENGTH = 65535;
		public const int MAX_TEXT_MESSAGE_LENGTH = 65535;
		private const string CRLF = "\r\n";
		private const string NULL_STRING = "(null)";
		const long serialVersionUID = 2L;
		/// <summary>
		/// writeExternal writes the literal 2 first, which equals SCHEMA_4034; readExternal reads
		/// that number and discards it.
		/// </summary>
		const int SCHEMA_4030 = 1;
		const int SCHEMA_4034 = 2;
		private static readonly string RECIPIENT_ERROR_MESSAGE = "A recipient must be a user or a team name.";
		const sbyte RECIPIENT_TEAM = 0;
		const sbyte RECIPIENT_USER = 1;
		[JavaFlags(4)] 
		public BoundUser sender;
		[JavaFlags(4)] 
		public java.util.Date timestamp;
		[JavaFlags(4)] 
		public string textMessage;
		[JavaFlags(4)] 
		public RepositoryReference repositoryReference;
		[JavaFlags(4)] 
		public AudioTrack voiceMessage;
		[JavaFlags(4)] 
		public com.fenvovio.jgl.Array userRecipients;
		[JavaFlags(4)] 
		public com.fenvovio.jgl.Array roleRecipients;
		[JavaFlags(4)] 
		public com.fenvovio.jgl.Array teamRecipients;
		[JavaFlags(4)] 
		public long messageId;
		[JavaFlags(4)] 
		public int secureObjectType;
		[JavaFlags(4)] 
		public long messageMask;
		[JavaFlags(4)] 
		public int referenceCount;
		[JavaFlags(4)] 
		public string subject;
		[JavaFlags(4)] 
		public Sequence attachmentList;
		/// <summary>
		/// This field is marked NonSerialized and writeExternal does not write it, so a message
		/// read from a stream has no mailbox until setMailbox is called.
		/// </summary>
		[JavaFlags(132), System.NonSerialized] 
		public Mailbox mailbox;
		
		/// <summary>
		/// The timestamp is the time the message is created, the three recipient lists start empty,
		/// and attachmentList stays null until getAttachments creates it.
		/// </summary>
		public Message()
		{
			timestamp = new java.util.Date();
			userRecipients = new com.fenvovio.jgl.Array();
			roleRecipients = new com.fenvovio.jgl.Array();
			teamRecipients = new com.fenvovio.jgl.Array();
			referenceCount = 0;
		}

		/// <summary>
		/// Copies the id, type, mask, sender, reference, text, voice track and subject, and shares
		/// the source's attachment list object. The recipients are not copied, and the timestamp is
		/// set to the time of the copy.
		/// </summary>
		public Message(Message sourceMessage)
		:
			this(sourceMessage.messageId, sourceMessage.secureObjectType, sourceMessage.messageMask, sourceMessage.sender, sourceMessage.repositoryReference, sourceMessage.textMessage, sourceMessage.voiceMessage, sourceMessage.subject, sourceMessage.attachmentList)
		{
		}

		public Message(long messageId, int secureObjectType, long messageMask, BoundUser sender, RepositoryReference repositoryReference, string textMessage, AudioTrack voiceMessage, string subject, Sequence attachments)
		{
			timestamp = new java.util.Date();
			userRecipients = new com.fenvovio.jgl.Array();
			roleRecipients = new com.fenvovio.jgl.Array();
			teamRecipients = new com.fenvovio.jgl.Array();
			referenceCount = 0;
			this.messageId = messageId;
			this.secureObjectType = secureObjectType;
			this.messageMask = messageMask;
			this.sender = sender;
			this.repositoryReference = repositoryReference;
			this.textMessage = textMessage;
			this.voiceMessage = voiceMessage;
			this.subject = subject;
			attachmentList = attachments;
		}
		
		/// <summary>
		/// Reads what writeExternal writes, in the same order; a zero time stands for no
		/// timestamp, and the sender comes back from its "name@alias" text.
		/// </summary>
		[JavaThrownExceptions("2;java/io/IOException;java/lang/ClassNotFoundException;")] 
		public virtual void readExternal(java.io.ObjectInput @in)
		{
			// This is the schema number and is discarded. Every field after it must be read in
			// exactly the order writeExternal uses, or the values shift into the wrong fields.
			@in.readInt();
			messageId = @in.readLong();
			long time = @in.readLong();
			timestamp = (time == 0L) ? null : new java.util.Date(time);
			secureObjectType = @in.readInt();
			messageMask = @in.readLong();
			sender = new BoundUser(@in.readUTF());
			// writeExternal writes a null subject or text as "", so both come back as "" rather
			// than null. hasTextMessage treats "" and null the same.
			subject = @in.readUTF();
			textMessage = @in.readUTF();
			userRecipients = (com.fenvovio.jgl.Array) @in.readObject();
			teamRecipients = (com.fenvovio.jgl.Array) @in.readObject();
			roleRecipients = (com.fenvovio.jgl.Array) @in.readObject();
			repositoryReference = (RepositoryReference) @in.readObject();
			voiceMessage = (AudioTrack) @in.readObject();
			attachmentList = (Sequence) @in.readObject();
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")] 
		public virtual void writeExternal(java.io.ObjectOutput @out)
		{
			@out.writeInt(2);
			@out.writeLong(messageId);
			if (timestamp == null)
			{
				@out.writeLong(0L);
			}
			else
			{
				@out.writeLong(timestamp.getTime());
			}
			@out.writeInt(secureObjectType);
			@out.writeLong(messageMask);
			// writeUTF rejects strings whose encoded length is over 65535 bytes, and the subject
			// and text go through it too.
			@out.writeUTF(sender.ToString());
			if (subject == null)
			{
				@out.writeUTF("");
			}
			else
			{
				@out.writeUTF(subject);
			}
			if (textMessage == null)
			{
				@out.writeUTF("");
			}
			else
			{
				@out.writeUTF(textMessage);
			}
			@out.writeObject(userRecipients);
			@out.writeObject(teamRecipients);
			@out.writeObject(roleRecipients);
			@out.writeObject(repositoryReference);
			@out.writeObject(voiceMessage);
			@out.writeObject(attachmentList);
		}
		
		/// <summary>
		/// A shallow copy, so the clone shares its recipient lists and attachment list with the
		/// original. CloneNotSupportedException is turned into InternalError.
		/// </summary>
		public new virtual object MemberwiseClone()
		{
			try
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			catch (java.lang.CloneNotSupportedException e)
			{
				throw new java.lang.InternalError(e.ToString());
			}
		}
		
		/// <summary>
		/// Only messageId is compared, so a copy made with the copy constructor equals its source.
		/// </summary>
		public override bool Equals(object that)
		{
			bool retValue;
			if (that is Message)
			{
				retValue = getMessageId() == ((Message)that).getMessageId();
			}
			else
			{
				retValue = false;
			}
			return retValue;
		}

		public virtual java.util.Date getSendTime()
		{
			return timestamp;
		}
		
		public virtual void setSendTime(java.util.Date sendTime)
		{
			timestamp = sendTime;
		}
		
		public virtual long getMessageId()
		{
			return messageId;
		}
		
		public virtual void setMessageId(long messageId)
		{
			this.messageId = messageId;
		}
		
		/// <summary>
		/// False for both null and the empty string.
		/// </summary>
		public virtual bool hasTextMessage()
		{
			int textPresent;
			if (textMessage == null || StringImpl.equals(textMessage, ""))
			{
				textPresent = 0;
			}
			else
			{
				textPresent = 1;
			}
			return textPresent != 0;
		}
		
		public virtual string getTextMessage()
		{
			return textMessage;
		}
		
		public virtual void setTextMessage(string textMessage)
		{
			this.textMessage = textMessage;
		}
		
		/// <summary>
		/// A voice track of size zero counts as no voice message.
		/// </summary>
		public virtual bool hasVoiceMessage()
		{
			int voicePresent;
			if (voiceMessage == null || voiceMessage.getSize() <= 0L)
			{
				voicePresent = 0;
			}
			else
			{
				voicePresent = 1;
			}
			return voicePresent != 0;
		}
		
		public virtual AudioTrack getVoiceMessage()
		{
			return voiceMessage;
		}
		
		public virtual void setVoiceMessage(AudioTrack voiceMessage)
		{
			this.voiceMessage = voiceMessage;
		}
		
		public virtual long getMessageMask()
		{
			return messageMask;
		}
		
		public virtual void setMessageMask(long mask)
		{
			messageMask = mask;
		}
		
		public virtual BoundUser getSender()
		{
			return sender;
		}
		
		public virtual void setSender(BoundUser sender)
		{
			this.sender = sender;
		}
		
		public virtual Sequence getRoleRecipients()
		{
			return roleRecipients;
		}
		
		public virtual Sequence getTeamRecipients()
		{
			return teamRecipients;
		}
		
		public virtual Sequence getUserRecipients()
		{
			return userRecipients;
		}
		
		/// <summary>
		/// Every user the message reaches, each once: the user recipients the provider knows, the
		/// members of each team recipient and the members of each role recipient's team who hold
		/// that role. Teams the provider does not find add nobody.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/Exception;")] 
		public virtual Sequence getUniqueRecipients(Message.PrincipalProvider principalProvider)
		{
			com.fenvovio.jgl.Array recipients = new com.fenvovio.jgl.Array();
			java.util.Enumeration userEnum = userRecipients.elements();
			while (userEnum.hasMoreElements())
			{
				BoundUser user = (BoundUser)userEnum.nextElement();
				// Only user recipients are checked with userExists. Members taken from teams and
				// roles are added without that check.
				if (principalProvider.userExists(user) && !recipients.contains(user))
					recipients.add(user);
			}
			java.util.Enumeration teamEnum = teamRecipients.elements();
			while (teamEnum.hasMoreElements())
			{
				// Team recipients are stored as plain name strings, which is why each is cast to
				// string before the provider looks it up.
				Team3 team = principalProvider.getTeamForName((string)teamEnum.nextElement());
				if (team != null)
					addUniqueRecipients(recipients, team.getMembers());
			}
			java.util.Enumeration roleEnum = roleRecipients.elements();
			while (roleEnum.hasMoreElements())
			{
				Role role = (Role)roleEnum.nextElement();
				Team3 team = principalProvider.getTeamForName(role.teamName);
				if (team != null)
					addUniqueRecipients(recipients, team.getMembersOfRole(role.roleName));
			}
			return recipients;
		}

		/// <summary>
		/// Appends each user that is not already present, so the first position in which a user is
		/// seen is kept; the order is users, then teams, then roles.
		/// </summary>
		private static void addUniqueRecipients(Sequence recipients, Sequence users)
		{
			java.util.Enumeration userEnum = users.elements();
			while (userEnum.hasMoreElements())
			{
				object user = userEnum.nextElement();
				if (!recipients.contains(user))
					recipients.add(user);
			}
		}
		
		[JavaThrownExceptions("1;java/lang/Exception;")] 
		public virtual java.util.Enumeration getUniqueDomains(Message.PrincipalProvider principalProvider)
		{
			com.fenvovio.jgl.HashSet domains = new com.fenvovio.jgl.HashSet();
			Sequence recipients = getUniqueRecipients(principalProvider);
			java.util.Enumeration recipientEnum = recipients.elements();
			while (recipientEnum.hasMoreElements())
			{
				BoundUser recipient = (BoundUser)recipientEnum.nextElement();
				if (recipient != null)
				{
					domains.add(recipient.getDomainName());
				}
			}
			return domains.elements();
		}
		
		public virtual void addRoleRecipient(Role roleRecipient)
		{
			roleRecipients.add(roleRecipient);
		}
		
		public virtual void addUserRecipient(BoundUser userRecipient)
		{
			userRecipients.add(userRecipient);
		}
		
		public virtual void addTeamRecipient(string teamRecipient)
		{
			teamRecipients.add(teamRecipient);
		}
		
		/// <summary>
		/// Clears the user and team lists but not the role lists. BoundUser items go to the user
		/// list and strings go to the team list. Anything else, including a Role, throws after the
		/// items before it have already been added.
		/// </summary>
		public virtual void setRecipients(Sequence recipients)
		{
			userRecipients.clear();
			teamRecipients.clear();
			java.util.Enumeration enm = recipients.elements();
			while (enm.hasMoreElements())
			{
				object recipient = enm.nextElement();
				if (recipient is BoundUser)
				{
					userRecipients.add(recipient);
				}
				else
				{
					if (recipient is string)
					{
						teamRecipients.add((string)recipient);
					}
					else
					{
						throw new java.lang.IllegalArgumentException(Message.RECIPIENT_ERROR_MESSAGE);
					}
				}
			}
		}
		
		/// <summary>
		/// True if any of the three lists has at least one entry.
		/// </summary>
		public virtual bool hasRecipients()
		{
			int recipientsPresent;
			if (userRecipients.size() <= 0 && roleRecipients.size() <= 0 && teamRecipients.size() <= 0)
			{
				recipientsPresent = 0;
			}
			else
			{
				recipientsPresent = 1;
			}
			return recipientsPresent != 0;
		}
		
		public virtual bool hasRepositoryReference()
		{
			int referencePresent;
			if (repositoryReference == null)
			{
				referencePresent = 0;
			}
			else
			{
				referencePresent = 1;
			}
			return referencePresent != 0;
		}
		
		public virtual RepositoryReference getRepositoryReference()
		{
			return repositoryReference;
		}
		
		public virtual void setRepositoryReference(RepositoryReference reference)
		{
			repositoryReference = reference;
		}
		
		public virtual int getSecureObjectType()
		{
			return secureObjectType;
		}
		
		public virtual void setSecureObjectType(int secureObjectType)
		{
			this.secureObjectType = secureObjectType;
		}
		
		public virtual Mailbox getMailbox()
		{
			return mailbox;
		}
		
		public virtual bool mayReplyToSender()
		{
			bool ret = true;
			return !StringImpl.equalsIgnoreCase(sender.getUserName(), SYSTEM_USER_NAME) && ret;
		}
		
		public virtual bool mayReplyToAll()
		{
			bool ret = true;
			return !StringImpl.equalsIgnoreCase(sender.getUserName(), SYSTEM_USER_NAME) && ret;
		}
		
		/// <summary>
		/// Returns null when replies are refused. Otherwise the reply comes from currentUser and
		/// goes only to the original sender, with its subject and quoted body built by
		/// makeReplyMessage.
		/// </summary>
		public virtual Message replyToSender(BoundUser currentUser)
		{
			Message retValue;
			if (!mayReplyToSender())
			{
				retValue = null;
			}
			else
			{
				Message n = makeReplyMessage();
				n.setSender(currentUser);
				n.addUserRecipient(getSender());
				retValue = n;
			}
			return retValue;
		}
		
		/// <summary>
		/// Returns null when replies are refused. Repeats are not removed here (for example, a
		/// sender who is also a user recipient is added twice); getUniqueRecipients removes them
		/// when recipients are resolved.
		/// </summary>
		public virtual Message replyToAll(com.renvonix.utils.User currentUser)
		{
			Message n;
			java.util.Enumeration userRecipientEnum;
			BoundUser user;
			java.util.Enumeration teamRecipientEnum;
			java.util.Enumeration roleRecipientEnum;
			Message retValue;
			if (!mayReplyToAll())
			{
				retValue = null;
			}
			else
			{
				n = makeReplyMessage();
				if (mayReplyToSender())
				{
					n.addUserRecipient(getSender());
				}
				userRecipientEnum = userRecipients.elements();
				while (userRecipientEnum.hasMoreElements())
				{
					user = (BoundUser)userRecipientEnum.nextElement();
					// Only the user list is filtered by currentUser. The team and role lists are
					// copied unchanged, so currentUser can still be reached through a team or
					// role.
					if (!user.Equals(currentUser))
					{
						n.addUserRecipient(user);
					}
				}
				teamRecipientEnum = teamRecipients.elements();
				while (teamRecipientEnum.hasMoreElements())
				{
					n.addTeamRecipient((string)(teamRecipientEnum.nextElement()));
				}
				roleRecipientEnum = roleRecipients.elements();
				while (roleRecipientEnum.hasMoreElements())
				{
					n.addRoleRecipient((Role)(roleRecipientEnum.nextElement()));
				}
				retValue = n;
			}
			return retValue;
		}
		
		public virtual string getSubject()
		{
			return subject;
		}
		
		public virtual void setSubject(string subject)
		{
			this.subject = subject;
		}
		
		public virtual void setMailbox(Mailbox mailbox)
		{
			this.mailbox = mailbox;
		}
		
		public virtual void addAttachment(object attachment)
		{
			getAttachments().add(attachment);
		}
		
		public virtual void removeAttachment(object attachment)
		{
			getAttachments().remove(attachment);
		}
		
		public virtual java.util.Enumeration attachments()
		{
			return getAttachments().elements();
		}
		
		public virtual bool hasAttachments()
		{
			return getAttachments().size() > 0;
		}
		
		/// <summary>
		/// Subject rules: a null subject gives just "RE: ". A subject longer than three characters
		/// that starts with "RE:" or "FW:" (ignoring case) loses that prefix and is trimmed, so
		/// "fw:  Budget" becomes "RE: Budget". Any other subject is prefixed, so "Budget" becomes
		/// "RE: Budget", and a subject of exactly "RE:" becomes "RE: RE:".
		/// </summary>
		public virtual Message makeReplyMessage()
		{
			Message n = new Message();
			string subjectString = getSubject();
			string replySubjectString = "RE: ";
			string compareString = null;
			string trimmedSubjectString;
			if (subject != null)
			{
				if (StringImpl.length(subject) > 3)
				{
					trimmedSubjectString = StringImpl.substring(subject, 0, 3);
					if (StringImpl.equalsIgnoreCase(trimmedSubjectString, "RE:") || StringImpl.equalsIgnoreCase(trimmedSubjectString, "FW:"))
					{
						compareString = StringImpl.substring(subjectString, 3);
					}
				}
				if (compareString != null)
				{
					replySubjectString = new StringBuffer().append(replySubjectString).append(StringImpl.trim(compareString)).ToString();
				}
				else
				{
					replySubjectString = new StringBuffer().append(replySubjectString).append(subjectString).ToString();
				}
			}
			n.setSubject(replySubjectString);
			string originalMessage = getTextMessage();
			// The quoted header and body are built only when the original text is non-empty;
			// otherwise the reply's text stays null.
			if (originalMessage != null && StringImpl.length(originalMessage) > 0)
			{
				StringBuffer originalMessageInfo = new StringBuffer();
				originalMessageInfo.append("\r\n");
				originalMessageInfo.append("\r\n");
				originalMessageInfo.append(LString.getLocalizedString("DOM__ORIGINAL_MESSAGE"));
				originalMessageInfo.append("\r\n");
				originalMessageInfo.append(LString.getLocalizedString("DOM_FROMT"));
				originalMessageInfo.append(getSender());
				originalMessageInfo.append("\r\n");
				originalMessageInfo.append(LString.getLocalizedString("DOM_SENTT"));
				originalMessageInfo.append(getSendTime());
				originalMessageInfo.append("\r\n");
				originalMessageInfo.append(LString.getLocalizedString("DOM_TOT"));
				// Shared by all three loops, so ", " goes before every name except the first
				// across teams, roles and users. For example, team "Ops" followed by user "ann"
				// gives "Ops, ann".
				bool newRecipient = false;
				Sequence teamRecips = getTeamRecipients();
				java.util.Enumeration teamEnum = teamRecips.elements();
				while (teamEnum.hasMoreElements())
				{
					if (newRecipient)
					{
						originalMessageInfo.append(", ");
					}
					else
					{
						newRecipient = true;
					}
					originalMessageInfo.append(teamEnum.nextElement().ToString());
				}
				Sequence roleRecips = getRoleRecipients();
				java.util.Enumeration roleEnum = roleRecips.elements();
				while (roleEnum.hasMoreElements())
				{
					if (newRecipient)
					{
						originalMessageInfo.append(", ");
					}
					else
					{
						newRecipient = true;
					}
					originalMessageInfo.append(roleEnum.nextElement().ToString());
				}
				Sequence userRecips = getUserRecipients();
				java.util.Enumeration userEnum = userRecips.elements();
				while (userEnum.hasMoreElements())
				{
					if (newRecipient)
					{
						originalMessageInfo.append(", ");
					}
					else
					{
						newRecipient = true;
					}
					originalMessageInfo.append(userEnum.nextElement().ToString());
				}
				originalMessageInfo.append("\r\n");
				originalMessageInfo.append(LString.getLocalizedString("DOM_SUBJECT_T"));
				StringBuffer messageBody = new StringBuffer();
				messageBody.append("\r\n");
				messageBody.append("\r\n");
				StringBuffer originalMessageBody = new StringBuffer();
				originalMessageBody.append(originalMessage);
				// The parts are passed in this order: the header ending with the subject label,
				// the original subject, two CRLFs, then the original body.
				n.setTextMessage(RichTextHelper.appendRichTextStrings(new string[]{originalMessageInfo.ToString(), subjectString, messageBody.ToString(), originalMessageBody.ToString()}));
			}
			return n;
		}
		
		[JavaFlags(4)] 
		public virtual Sequence getAttachments()
		{
			if (attachmentList == null)
			{
				attachmentList = new com.fenvovio.jgl.Array();
			}
			return attachmentList;
		}
		
		[JavaFlags(4227073)] 
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
		
		[JavaFlags(1545)] 
		[JavaInterface]
		public interface PrincipalProvider
		{
			[JavaThrownExceptions("1;java/lang/Exception;")] 
			Team3 getTeamForName(string teamName);
			
			[JavaThrownExceptions("1;java/lang/Exception;")] 
			bool userExists(com.renvonix.utils.User user);
		}

		object System.ICloneable.Clone()
		{
			return MemberwiseClone();
		}
	}
}
