/*
 * Defines profile keys and integer codes for message forwarding and for the action taken on
 * receipt.
 */
using com.renvonix.utils;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using java.lang;

namespace com.renvonix.messaging
{
	public class MessagingOptions
	{
		public const string MSG_OPTIONS_PROFILE_KEY = "Messaging.Options";
		public const string FORWARD_OPTIONS = "Message Forwarding";
		public const string RECEIVED_ACTIONS = "Received Actions";
		public const int FORWARD_NEVER = 0;
		public const int FORWARD_OFFLINE = 1;
		public const int FORWARD_ALWAYS = 2;
		public const int RECEIVED_NOACTION = 0;
		public const int RECEIVED_POPUP = 1;
		public const int RECEIVED_BEEP = 2;
		
		/// <summary>
		/// Writes forwarding 0 (FORWARD_NEVER) and received action 1 (RECEIVED_POPUP). The key
		/// strings are literals equal to FORWARD_OPTIONS and RECEIVED_ACTIONS, so changing a
		/// constant does not change what this writes.
		/// </summary>
		public static void setDefaults(Profile profile)
		{
			profile.setValue("Message Forwarding", new Integer(0));
			profile.setValue("Received Actions", new Integer(1));
		}
		
		[JavaFlags(4227077)] 
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")] 
		public new virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)] 
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
