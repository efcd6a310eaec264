/*
 * Keeps a tree of named mailboxes, where each node holds its parent and a child list that is only
 * created when first asked for. Lookups and the checks for the four well-known names (root, Inbox,
 * Sent Items, Deleted Items) ignore case, but Equals compares names exactly. addChild, removeChild
 * and setParent keep each child list and parent link in step. moveMailbox, delete and the may*
 * checks refuse system mailboxes. getDisplayName swaps the well-known names for localized text and
 * passes other names through.
 */
using System;
using com.renvonix.executive.locale;
using com.fenvovio.jgl;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.renvonix.messaging
{
	[Serializable]public class Mailbox
	{
		public const string ROOT_MAILBOX_NAME = "Mailbox";
		public const string INBOX_MAILBOX_NAME = "Inbox";
		public const string DELETED_MAILBOX_NAME = "Deleted Items";
		public const string SENT_MAILBOX_NAME = "Sent Items";
		const long serialVersionUID = 1L;
		/// <summary>
		/// The message text shown by setName and the array used by isNameValid list the same nine
		/// characters, so a change to one must be made to the other.
		/// </summary>
		private const string invalidCharacterString = "\\ / : * ? \" < > |";
		private static readonly char[] invalidCharacters = {'\\', '/', ':', '*', '?', '"', '<', '>', '|'};
		[JavaFlags(4)] 
		public Mailbox parent;
		[JavaFlags(4)] 
		public string name;
		[JavaFlags(4)] 
		public Sequence children;
		
		/// <summary>
		/// The constructor does not check the name and does not add this mailbox to the parent's
		/// child list; only addChild does that.
		/// </summary>
		public Mailbox(Mailbox parent, string name)
		{
			this.name = name;
			this.parent = parent;
		}
		
		/// <summary>
		/// Null gives null. The four well-known names match ignoring case, so "inbox" gives the
		/// localized DOM_INBOX text, while "Projects" comes back unchanged.
		/// </summary>
		public static string getDisplayName(string identifier)
		{
			string result = null;
			if (identifier == null)
			{
				result = null;
			}
			else if (StringImpl.equalsIgnoreCase(identifier, Mailbox.ROOT_MAILBOX_NAME))
			{
				result = LString.getLocalizedString("DOM_MAILBOX");
			}
			else if (StringImpl.equalsIgnoreCase(identifier, Mailbox.INBOX_MAILBOX_NAME))
			{
				result = LString.getLocalizedString("DOM_INBOX");
			}
			else if (StringImpl.equalsIgnoreCase(identifier, Mailbox.DELETED_MAILBOX_NAME))
			{
				result = LString.getLocalizedString("DOM_DELETED_ITEMS");
			}
			else if (StringImpl.equalsIgnoreCase(identifier, Mailbox.SENT_MAILBOX_NAME))
			{
				result = LString.getLocalizedString("DOM_SENT_ITEMS");
			}
			else
			{
				result = identifier;
			}
			return result;
		}
		
		public virtual Mailbox addChild(string childMailboxName)
		{
			return addChild(new Mailbox(this, childMailboxName));
		}
		
		/// <summary>
		/// If a child with the same name, ignoring case, already exists, that child is returned and
		/// newChildMailbox is neither added nor re-parented. For example, addChild("INBOX") under a
		/// mailbox that already holds "Inbox" returns the existing "Inbox", so callers must use the
		/// returned mailbox.
		/// </summary>
		public virtual Mailbox addChild(Mailbox newChildMailbox)
		{
			string mailboxName = newChildMailbox.getName();
			Mailbox existingMailbox = findImmediateChildMailbox(mailboxName);
			Mailbox returnMailbox;
			if (existingMailbox == null)
			{
				getChildren().add(newChildMailbox);
				newChildMailbox.setParent(this);
				returnMailbox = newChildMailbox;
			}
			else
			{
				returnMailbox = existingMailbox;
			}
			return returnMailbox;
		}
		
		public override string ToString()
		{
			return getName();
		}
		
		public virtual bool mayContainChildMailboxes()
		{
			return true;
		}
		
		/// <summary>
		/// Depth-first search. It tests its own name ignoring case, then each child subtree in
		/// order, and stops at the first match. It returns null if nothing in the subtree matches.
		/// </summary>
		public virtual Mailbox findMailbox(string name)
		{
			Mailbox retValue;
			if (StringImpl.equalsIgnoreCase(this.name, name))
			{
				retValue = this;
			}
			else
			{
				Mailbox returnMailbox = null;
				Mailbox childMailbox = null;
				java.util.Enumeration childEnum = getChildren().elements();
				while (childMailbox == null && childEnum.hasMoreElements())
				{
					returnMailbox = (Mailbox)childEnum.nextElement();
					childMailbox = returnMailbox.findMailbox(name);
				}
				retValue = childMailbox;
			}
			return retValue;
		}
		
		/// <summary>
		/// The children field stays null until this is first called, so other code reads the list
		/// through here rather than through the field.
		/// </summary>
		public virtual Sequence getChildren()
		{
			if (children == null)
			{
				children = new com.fenvovio.jgl.Array();
			}
			return children;
		}
		
		public virtual string getDisplayName()
		{
			return getDisplayName(name);
		}
		
		public virtual string getName()
		{
			return name;
		}
		
		public virtual Mailbox getParent()
		{
			return parent;
		}
		
		public virtual bool hasChildren()
		{
			return getChildren().size() > 0;
		}
		
		public virtual bool isInbox()
		{
			return StringImpl.equalsIgnoreCase(name, Mailbox.INBOX_MAILBOX_NAME);
		}
		
		public virtual bool isSentMailbox()
		{
			return StringImpl.equalsIgnoreCase(name, Mailbox.SENT_MAILBOX_NAME);
		}
		
		public virtual bool isDeletedMailbox()
		{
			return StringImpl.equalsIgnoreCase(name, Mailbox.DELETED_MAILBOX_NAME);
		}
		
		/// <summary>
		/// Root means only "has no parent", so a mailbox that removeChild or delete has detached
		/// also counts as root and therefore as a system mailbox.
		/// </summary>
		public virtual bool isRootMailbox()
		{
			int isRoot;
			if (parent != null)
			{
				isRoot = 0;
			}
			else
			{
				isRoot = 1;
			}
			return isRoot != 0;
		}
		
		/// <summary>
		/// True for the root and for any mailbox named Inbox, Sent Items or Deleted Items (ignoring
		/// case) at any depth. mayRename, mayMove, mayDelete, moveMailbox and delete all refuse
		/// these.
		/// </summary>
		public virtual bool isSystemMailbox()
		{
			int isSystem;
			if (!isRootMailbox() && !isInbox() && !isSentMailbox() && !isDeletedMailbox())
			{
				isSystem = 0;
			}
			else
			{
				isSystem = 1;
			}
			return isSystem != 0;
		}
		
		public virtual void removeChild(Mailbox child)
		{
			getChildren().remove(child);
			// Clearing the link makes the removed child report itself as a root.
			child.parent = null;
		}
		
		/// <summary>
		/// Deleted Items itself gives false, and anything below it gives true. For example, Deleted
		/// Items/Old/Notes walks up from Notes to Old to Deleted Items and gives true.
		/// </summary>
		public virtual bool isInsideDeletedItems()
		{
			bool retValue;
			if (isDeletedMailbox())
			{
				retValue = false;
			}
			else
			{
				retValue = isInDeletedItems();
			}
			return retValue;
		}
		
		public virtual bool mayRename()
		{
			bool ret = true;
			return !isSystemMailbox() && ret;
		}
		
		/// <summary>
		/// Throws IllegalArgumentException if the name holds any of the nine characters; the
		/// localized message is given the character list.
		/// </summary>
		public virtual void setName(string name)
		{
			if (!isNameValid(name))
			{
				throw new java.lang.IllegalArgumentException(LString.getLocalizedString("DOM_MAILBOX_NAMES_MAY_NOT", Mailbox.invalidCharacterString));
			}
			 
			this.name = name;
		}
		
		/// <summary>
		/// Returns at the first forbidden character found, so "a/b" fails on '/'.
		/// </summary>
		public virtual bool isNameValid(string name)
		{
			int i = 0;
			bool result = true;
			while (i < Mailbox.invalidCharacters.Length)
			{
				if (StringImpl.indexOf(name, Mailbox.invalidCharacters[i]) > - 1)
				{
					return false;
				}
				i++;
			}
			return result;
		}
		
		/// <summary>
		/// Only the names count, and case matters. The parent is ignored, so two mailboxes with the
		/// same name in different branches are equal.
		/// </summary>
		public override bool Equals(object that)
		{
			bool retValue;
			if (that is Mailbox)
			{
				retValue = StringImpl.equals(getName(), ((Mailbox)that).getName());
			}
			else
			{
				retValue = false;
			}
			return retValue;
		}
		
		public virtual bool mayMove()
		{
			bool ret = true;
			return !isSystemMailbox() && ret;
		}
		
		/// <summary>
		/// False if this mailbox is a system mailbox, if newParent has the same name (which
		/// includes this mailbox itself), or if newParent may not hold children.
		/// </summary>
		public virtual bool mayMoveTo(Mailbox newParent)
		{
			int movable;
			if (!mayMove() || Equals(newParent) || !newParent.mayContainChildMailboxes())
			{
				movable = 0;
			}
			else
			{
				movable = 1;
			}
			return movable != 0;
		}
		
		/// <summary>
		/// Order of steps: unlink from the old parent, set the new parent, then addChild. If
		/// newParent already has a child with this name, addChild keeps that child, so this mailbox
		/// points to newParent without being in its list. Passing null leaves the mailbox detached,
		/// which makes it a root.
		/// </summary>
		public virtual void moveMailbox(Mailbox newParent)
		{
			if (isSystemMailbox())
			{
				return ;
			}
			 
			Mailbox oldParent = getParent();
			if (oldParent != null)
			{
				getParent().removeChild(this);
			}
			 
			setParent(newParent);
			if (newParent != null)
			{
				newParent.addChild(this);
			}
			 
		}
		
		public virtual bool mayDelete()
		{
			bool ret = true;
			return !isSystemMailbox() && ret;
		}
		
		/// <summary>
		/// Only unlinks this mailbox from its parent; its own children stay attached below it.
		/// </summary>
		public virtual void delete()
		{
			if (isSystemMailbox())
			{
				return ;
			}
			 
			if (parent != null)
			{
				getParent().removeChild(this);
			}
			 
		}
		
		public virtual bool mayContainMessages()
		{
			bool ret = true;
			return !isRootMailbox() && ret;
		}
		
		public virtual bool mayEmpty()
		{
			return isDeletedMailbox();
		}
		
		/// <summary>
		/// Only Deleted Items can be emptied. The children are copied first, then each child deletes
		/// itself from the list.
		/// </summary>
		public virtual void empty()
		{
			if (!mayEmpty())
			{
				return ;
			}
			 
			// Iterates over a copy because each child.delete() removes that child from this same
			// list. A system-named child, such as an "Inbox" inside Deleted Items, returns early
			// and stays in the list.
			java.util.Enumeration childEnum = ((Sequence) getChildren().MemberwiseClone()).elements();
			while (childEnum.hasMoreElements())
			{
				Mailbox child = (Mailbox)childEnum.nextElement();
				child.delete();
			}
		}
		
		[JavaFlags(4)] 
		public virtual Mailbox findImmediateChildMailbox(string name)
		{
			java.util.Enumeration childEnum = getChildren().elements();
			while (childEnum.hasMoreElements())
			{
				Mailbox child = (Mailbox)childEnum.nextElement();
				if (StringImpl.equalsIgnoreCase(child.getName(), name))
				{
					return child;
				}
			}
			return null;
		}
		
		[JavaFlags(4)] 
		public virtual void setParent(Mailbox newParent)
		{
			parent = newParent;
		}
		
		[JavaFlags(4)] 
		public virtual bool isInDeletedItems()
		{
			bool retValue;
			if (isDeletedMailbox())
			{
				retValue = true;
			}
			else
			{
				if (isRootMailbox())
				{
					retValue = false;
				}
				else
				{
					retValue = getParent().isInDeletedItems();
				}
			}
			return retValue;
		}
		
		[JavaFlags(4227077)] 
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")] 
		public new virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
