/*
 * Builds an exception whose message joins an optional "Class.method: " prefix, a fixed text chosen
 * by a numeric error code, and an optional detail in parentheses. The raw code is also kept in the
 * public error field, so callers can branch on it without parsing the message. The ERROR_
 * constants are indices into ERROR_MESSAGES, so the two lists must stay in the same order. For
 * example, error 3 with extended "x" and no class gives "Link not found (x)".
 */
namespace com.renvonix.objectWeb
{
	using System.Runtime.CompilerServices;
	using com.renvonix.executive.locale;
	using com.ms.vjsharp.cor;
	using com.ms.wfc.util;
	using java.lang;

	public class ObjectWebException : LException
	{
		/// <summary>
		/// The message is built by the static buildMessage before the base constructor runs,
		/// because the base constructor takes the finished text.
		/// </summary>
		[JavaFlags(0)]
		public ObjectWebException(Class assertingClass, string assertingMethodName, int error, object extended)
			: base(buildMessage(assertingClass, assertingMethodName, error, extended), false)
		{
			this.error = error;
		}

		[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		private static string buildMessage(Class assertingClass, string assertingMethodName, int error, object extended)
		{
			StringBuffer buffer = new StringBuffer();
			// The prefix is added only when both the class and the method name are non-null; if
			// either is null, the message starts directly with the error text.
			if ((assertingClass != null) && (assertingMethodName != null))
			{
				buffer.append(Utils.stripClassName(assertingClass.getName()));
				buffer.append('.');
				buffer.append(assertingMethodName);
				buffer.append(": ");
			}
			// The table holds 26 entries, so any code outside 0..25 (for example -1 or 26) gets
			// the fixed unknown-code text instead of an index exception.
			if ((error < 0) || (error >= ERROR_MESSAGES.Length))
			{
				buffer.append("Error unknown (invalid error code)");
			}
			else
			{
				buffer.append(ERROR_MESSAGES[error]);
			}
			if (extended != null)
			{
				buffer.append(" (");
				// The detail is appended in its string form, so any object can be passed here.
				buffer.append(extended);
				buffer.append(')');
			}
			return buffer.ToString();
		}

		/// <summary>
		/// Each value is the position of its text in ERROR_MESSAGES; a new code needs its message
		/// appended at the same position.
		/// </summary>
		public const int ERROR_INTERNAL = 0;
		public const int ERROR_OBJECT_NOT_FOUND = 1;
		public const int ERROR_PEER_NOT_FOUND = 2;
		public const int ERROR_LINK_NOT_FOUND = 3;
		public const int ERROR_OBJECT_CLASS_ALREADY_REGISTERED = 4;
		public const int ERROR_LINK_CLASS_ALREADY_REGISTERED = 5;
		public const int ERROR_EVENT_CLASS_ALREADY_REGISTERED = 6;
		public const int ERROR_ILLEGAL_QUALIFIER = 7;
		public const int ERROR_INVALID_OBJECT_CLASS = 8;
		public const int ERROR_INVALID_LINK_CLASS = 9;
		public const int ERROR_INVALID_EVENT_CLASS = 10;
		public const int ERROR_COMPONENT_ALREADY_REGISTERED = 11;
		public const int ERROR_KEY_ALREADY_REGISTERED = 12;
		public const int ERROR_WRONG_NUMBER_OF_COMPONENTS = 13;
		public const int ERROR_NOT_NULLABLE = 14;
		public const int ERROR_KEY_MISMATCH = 15;
		public const int ERROR_OBJECT_EXISTS = 16;
		public const int ERROR_COMPONENT_NOT_KEY = 17;
		public const int ERROR_INVALID_COMPONENT = 18;
		public const int ERROR_NOT_REPLACEABLE = 19;
		public const int ERROR_HOOK_NOT_TERMINATED = 20;
		public const int ERROR_HOOK_ALREADY_TERMINATED = 21;
		public const int ERROR_INVALID_EVENT_PATH = 22;
		public const int ERROR_EVENT_HOOKS_ALREADY_SET = 23;
		public const int ERROR_EVENT_HOOKS_NOT_CONSTRUCTOR = 24;
		public const int ERROR_DUPLICATE_EVENT_HANDLER = 25;
		private static readonly string[] ERROR_MESSAGES = new string[]
		{
			"Internal error", "Object not found", "Peer not found", "Link not found",
			"Object class already registered", "Link class already registered", "Event class already registered",
			"Illegal qualifier", "Invalid object class", "Invalid link class", "Invalid event class",
			"Component already registered", "Key already registered", "Wrong number of components",
			"Component may not be null", "Key does not match the component", "Object exists",
			"Component is not a key", "Invalid component", "Component not replaceable", "Hook not terminated",
			"Hook already terminated", "Invalid event path", "Event hooks already set",
			"Event hooks not set by the constructor", "Duplicate event handler"
		};
		/// <summary>
		/// buildMessage writes the same text as a literal, so changing this constant alone does not
		/// change any message.
		/// </summary>
		private const string ERROR_INVALID = "Error unknown (invalid error code)";
		/// <summary>
		/// This holds the code exactly as passed, even when it was out of range and the message
		/// says unknown.
		/// </summary>
		public readonly int error;
	}
}
