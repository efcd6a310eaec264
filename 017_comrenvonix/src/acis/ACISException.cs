/*
 * Builds the ACIS exception from a system exception, a COM exception, a message or resource ID, or
 * a Java throwable. The two exception-wrapping constructors take their text from the package's
 * getExceptionString and pass it as a plain message. Every constructor except the throwable one
 * prints to standard output.
 */
using com.renvonix.executive.locale;
using com.renvonix.topology;

namespace com.renvonix.acis
{
    public class ACISException : TopologyException
    {
        public ACISException(System.Exception exception)
            : this(ACISPackage.getSingleton().getExceptionString(exception), false)
        {
            // The chained constructor has already printed its line, so this adds a second one: the
            // numeric ErrorCode for COM exceptions, otherwise the message.
            if (exception is System.Runtime.InteropServices.COMException)
            {
                java.lang.System.@out.println("Error: " + ((System.Runtime.InteropServices.COMException)exception).ErrorCode);
            }
            else
            {
                java.lang.System.@out.println("Error: " + exception.Message);
            }
        }

        public ACISException(com.ms.com.ComException exception)
            : this(ACISPackage.getSingleton().getExceptionString(exception), false)
        {
            java.lang.System.@out.println(LString.getLocalizedString("SERVER_ERROR") + exception.getHResult());
        }

        public ACISException(string messageOrResourceID, bool isResourceID)
            : base(messageOrResourceID, isResourceID)
        {
            java.lang.System.@out.println(LString.getLocalizedString("SERVER_ACISEXCEPT_") + messageOrResourceID);
        }

        public ACISException(java.lang.Throwable exception)
            : base(exception)
        {
        }
    }
}
