/*
 * Wraps failures from the ACIS layer in a localized runtime exception and writes a line to
 * standard output as each is built. The System and COM constructors turn the caught exception into
 * message text through the process-wide ACIS package, then chain to the string constructor. Those
 * paths therefore print twice: first the localized prefix with the message, then the error code or
 * message.
 */
using System;
using com.renvonix.executive.locale;

namespace com.renvonix.acis
{
    public class ACISRuntimeException : LRuntimeException
    {
        public ACISRuntimeException(String messageOrResourceID, bool isResourceID)
            : base(messageOrResourceID, isResourceID)
        {
            System.Console.Out.WriteLine(LString.getLocalizedString("SERVER_ACISRUNTIM_") + messageOrResourceID);
        }

        public ACISRuntimeException(java.lang.Throwable exception)
            : base(exception)
        {
        }

        public ACISRuntimeException(System.Exception exception)            
            : this(ACISPackage.getSingleton().getExceptionString(exception), false)
        {
            // A COMException prints its HRESULT from ErrorCode. Any other exception prints its
            // Message.
            if (exception is System.Runtime.InteropServices.COMException) 
            {
                System.Console.Out.WriteLine("Error: " + ((System.Runtime.InteropServices.COMException)exception).ErrorCode);
            }
            else
            {
                System.Console.Out.WriteLine("Error: " + exception.Message);
            }
        }

        public ACISRuntimeException(com.ms.com.ComException exception)            
            : this(ACISPackage.getSingleton().getExceptionString(exception), false)
        {
            // The chained string constructor has already printed the message, so this line adds
            // only the HRESULT.
            System.Console.Out.WriteLine(LString.getLocalizedString("SERVER_ERROR") + exception.getHResult());
        }

        public override Object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
    }
}
