/*
 * An exception carrying a Simple MAPI return code that can turn that code into a resource ID for
 * its message. A static table, built on first use, maps each known code to an ID.
 * getResourceIDForCode reads that table under a lock on the class object. The one-argument
 * constructor relies on that lookup, while the other two pass their text straight to
 * EmailException.
 */
namespace com.renvonix.email.mapi
{
    using com.renvonix.os;
    using com.ms.vjsharp.cor;
    using com.fenvovio.jgl;
    using java.lang;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Threading;

    public class MapiException : EmailException
    {
        [JavaFlags(0x800a), EditorBrowsable(EditorBrowsableState.Never)]
        private static Class classObject = java.lang.Class.FromType(typeof(MapiException));
        /// <summary>
        /// Stays null until the first lookup. Keys are Integer objects matched by value, and values
        /// are resource ID strings.
        /// </summary>
        private static HashMap errorMap;

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static string getResourceIDForCode(int errorCode)
        {
            string str;
            // The map is assigned before it is filled, so the null check, the fill and the read
            // all stay inside this lock. Otherwise a second thread could find the map non-null but
            // still partly filled.
            Monitor.Enter(classObject);
            try
            {
                if (errorMap == null)
                {
                    initializeErrorMessages();
                }
                str = (string) errorMap.get(new Integer(errorCode));
                // Codes with no entry fall back to the entry for 2, the general failure code. For
                // example, 7 has no entry, so it yields CORE_AN_UNKNOWN_MAPI. A null result is
                // therefore possible only if entry 2 is missing.
                if (str == null)
                {
                    str = (string) errorMap.get(new Integer(2));
                }
                return str;
            }
            finally
            {
                Monitor.Exit(classObject);
            }
        }

        /// <summary>
        /// Runs only under the lock in getResourceIDForCode. Keys match the MAPI_E_ values in Mapi,
        /// from 0 up to 0x1a, with no entry for 7.
        /// </summary>
        private static void initializeErrorMessages()
        {
            errorMap = new HashMap();
            errorMap.add(new Integer(0), "CORE_NO_ERROR");
            errorMap.add(new Integer(1), "CORE_OPERATION_CANCELED");
            errorMap.add(new Integer(2), "CORE_AN_UNKNOWN_MAPI");
            errorMap.add(new Integer(3), "CORE_LOGON_FAILURE");
            errorMap.add(new Integer(4), "CORE_THE_DISK_IS");
            errorMap.add(new Integer(5), "CORE_OUT_OF_MEMORY");
            errorMap.add(new Integer(6), "CORE_ACCESS_IS_DENIED");
            errorMap.add(new Integer(8), "CORE_TOO_MANY_OPEN");
            errorMap.add(new Integer(9), "CORE_THE_MESSAGE_HAS");
            errorMap.add(new Integer(10), "CORE_THE_MESSAGE_HAS_2");
            errorMap.add(new Integer(11), "CORE_AN_ATTACHMENT_COULD");
            errorMap.add(new Integer(12), "CORE_AN_ATTACHMENT_COULD_2");
            errorMap.add(new Integer(13), "CORE_AN_ATTACHMENT_COULD_4");
            errorMap.add(new Integer(14), "CORE_THE_RECIPIENT_0");
            errorMap.add(new Integer(15), "CORE_INVALID_RECIPIENT_TYPE");
            errorMap.add(new Integer(0x10), "CORE_NO_MESSAGES_FOUND");
            errorMap.add(new Integer(0x11), "CORE_INVALID_MESSAGE");
            errorMap.add(new Integer(0x12), "CORE_THE_MESSAGE_IS");
            errorMap.add(new Integer(0x13), "CORE_THE_MAPI_SESSION");
            errorMap.add(new Integer(20), "CORE_TYPE_NOT_SUPPORTED");
            errorMap.add(new Integer(0x15), "CORE_THE_RECIPIENT_0_2");
            errorMap.add(new Integer(0x16), "CORE_MESSAGE_IN_USE");
            errorMap.add(new Integer(0x17), "CORE_A_NETWORK_FAILURE");
            errorMap.add(new Integer(0x18), "CORE_INVALID_EDIT_FIELDS");
            errorMap.add(new Integer(0x19), "CORE_A_RECIPIENT_COULD");
            errorMap.add(new Integer(0x1a), "CORE_THE_OPERATION_WAS");
        }

        /// <summary>
        /// Derives the resource ID from the code and marks the string as a resource ID. Because of
        /// the fallback, even an unknown code gets one.
        /// </summary>
        public MapiException(int errorCode) : base(errorCode, getResourceIDForCode(errorCode), true)
        {
        }

        /// <summary>
        /// Passes code, text and flag through unchanged; the one-code constructor passes true with
        /// a resource ID.
        /// </summary>
        public MapiException(int errorCode, string messageOrResourceID, bool isResourceID) : base(errorCode, messageOrResourceID, isResourceID)
        {
        }

        /// <summary>
        /// Hands the resource ID and a single positional argument to EmailException unchanged.
        /// </summary>
        public MapiException(int errorCode, string resourceID, object positionalArgument) : base(errorCode, resourceID, positionalArgument)
        {
        }
    }
}
