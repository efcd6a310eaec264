/*
 * Defines the "Message" event class with id 105, plus a nested EventData holder for a message, an
 * int type and that message's recipients. EventData copies the recipient sequence into a HashSet
 * once, in its constructor. After that, isRecipient answers with a single lookup instead of
 * walking the sequence.
 */
using System;
using com.renvonix.messaging;
using com.fenvovio.jgl;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using WebEventClass = com.renvonix.objectWeb.WebEventClass;

namespace com.renvonix.admin.server{
	public class MessageEventClass:WebEventClass
	{
		/*package*/public MessageEventClass():base(EVENT_CLASS_NAME, EVENT_CLASS_ID)
		{
		}
		/*package*/ 
		public static readonly System.String EVENT_CLASS_NAME = "Message";
		public static readonly int EVENT_CLASS_ID = 105;
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
		/*package*/
		public class EventData
		{
			/*package*/public readonly Message message;
			/*package*/public readonly int type;
			private readonly HashSet recipientSet;
			/*package*/public EventData(Message message, int type, Sequence recipeints)
			{
				this.message = message;
				this.type = type;
				this.recipientSet = new HashSet();
				// A null sequence leaves the set empty, so isRecipient then returns false for
				// every user.
				if (recipeints != null)
				{
					java.util.Enumeration elements = recipeints.elements();
					while (elements.hasMoreElements())
					{
						recipientSet.put(elements.nextElement());
					}
				}
			}
			/*package*/public virtual bool isRecipient(BoundUser user)
			{
				// A user counts as a recipient only when the set built in the constructor holds an
				// entry for that exact key.
				return recipientSet == null || recipientSet.get(user) != null;
			}
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
	}
}
