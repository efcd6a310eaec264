/*
 * Carries either a localized message (an LStringWithArguments), a plain text message or an inner
 * exception. The static helpers follow chains of InvocationTargetException targets and ILThrowable
 * inner exceptions. getOutermostExceptionWithMessage picks the exception whose text is reported,
 * and getMessage and getDefaultMessage read that text. printCompleteStackTrace prints every trace
 * in the chain from innermost to outermost. The instance overrides of getMessage and
 * printStackTrace send all calls through these helpers.
 */
using System;
using System.Windows.Forms;
using com.ms.wfc.ui;
using com.ms.wfc.io;
using com.ms.vjsharp.cor;

namespace com.renvonix.executive.locale
{
[JavaInterfaces("1;com/renvonix/executive/locale/ILThrowable;")]
public class LException : java.lang.Exception, ILThrowable
{
    //==========================================================================================
    // constants
    
    [JavaFlags(24)]
    public const String STACK_SEPARATOR = "==================================================";

    //==========================================================================================
    // object methods
    
    public LException(LStringWithArguments localizedMessage)
        : base(localizedMessage.ToString())
    {                                    
        // The base receives the formatted text, so defaultGetMessage is non-null for this
        // constructor, which stops getOutermostExceptionWithMessage from moving past this
        // exception.
        this.localizedMessage = localizedMessage;
        this.nonlocalizedMessage = null;
        this.innerException = null;
    }

    public LException(LString message, System.Object[] positionalArguments)
        : this(new LStringWithArguments(message, positionalArguments))
    {
    }

    public LException(LString message)
        : this(message, LString.NULL_ARGUMENTS)
    {
    }
    
    public LException(System.String resourceID, System.Object[] positionalArguments)
        : this(new LStringWithArguments(resourceID, positionalArguments))
    {
    }
    
    public LException(System.String resourceID, System.Object positionalArgument)
        : this(resourceID, new System.Object[] { positionalArgument })
    {
    }

    public LException(System.String resourceID, System.Object positionalArgument1, System.Object positionalArgument2)
        : this(resourceID, new System.Object[] { positionalArgument1, positionalArgument2 })
    {
    }

    public LException(System.String resourceID, System.Object positionalArgument1, System.Object positionalArgument2, System.Object positionalArgument3)
        : this(resourceID, new System.Object[] { positionalArgument1, positionalArgument2, positionalArgument3 })
    {
    }
    
    /// <summary>
    /// Exactly one of the two message fields is set. Example: ("Disk full", false) stores "Disk
    /// full" as the plain message and leaves localizedMessage null; the base message stays null.
    /// </summary>
    public LException(System.String messageOrResourceID, bool isResourceID)
    {
        this.localizedMessage = isResourceID == false ? null : new LStringWithArguments(messageOrResourceID, LString.NULL_ARGUMENTS);
        this.nonlocalizedMessage = isResourceID == false ? messageOrResourceID : null;
        this.innerException = null;
    }

    /// <summary>
    /// Neither message field is set, so getMessage reports the inner exception's text.
    /// </summary>
    public LException(java.lang.Throwable innerException)
    {
        this.localizedMessage = null;
        this.nonlocalizedMessage = null;
        this.innerException = innerException;
    }

     //==========================================================================================
    // static methods
    
	public static System.String getDefaultMessage(java.lang.Throwable exception)
    {
        System.String defaultMessage = null;
        // Example: for an LException built from an IOException with message "x", the search
        // returns the IOException, so "x" is the result.
        exception = getOutermostExceptionWithMessage(exception);
        if (exception is ILThrowable)
        {
            ILThrowable localizableException = (ILThrowable)exception;
            LStringWithArguments localizedMessage = localizableException.getLocalizedMessageLString();
            System.String nonlocalizedMessage = localizableException.getNonlocalizedMessage();
            // For localized text, toDefaultString is used here, where getMessage uses ToString; a
            // plain message is returned as it is.
            if (localizedMessage != null)
                defaultMessage = localizedMessage.toDefaultString();
            else if (nonlocalizedMessage != null)
                defaultMessage = nonlocalizedMessage;
        }
        else
            defaultMessage = exception.getMessage();
        return defaultMessage;
    }

	/// <summary>
	/// Recurses through InvocationTargetException targets and non-null ILThrowable inner
	/// exceptions. Example: an InvocationTargetException around an LException whose inner exception
	/// is an IOException yields the IOException.
	/// </summary>
	public static java.lang.Throwable getInnermostException(java.lang.Throwable exception)
    {
       if (exception is java.lang.reflect.InvocationTargetException)
        {
            java.lang.reflect.InvocationTargetException invocationTargetException = (java.lang.reflect.InvocationTargetException)exception;
            return getInnermostException(invocationTargetException.getTargetException());
        }
        if (exception is ILThrowable)
        {
            ILThrowable localizedException = (ILThrowable)exception;
            java.lang.Throwable innerException = localizedException.getInnerException();
            if (innerException != null)
                return getInnermostException(innerException);
        }
        return exception;
    }
    
	public static System.String getMessage(java.lang.Throwable exception)
    {
        System.String message = null;
        exception = getOutermostExceptionWithMessage(exception);
        if (exception is ILThrowable)
        {
            ILThrowable localizableException = (ILThrowable)exception;
            LStringWithArguments localizedMessage = localizableException.getLocalizedMessageLString();
            System.String nonlocalizedMessage = localizableException.getNonlocalizedMessage();
            // A localized message takes precedence over a plain one; when the exception found is
            // an ILThrowable with neither, the result is null.
            if (localizedMessage != null)
                message = localizedMessage.ToString();
            else if (nonlocalizedMessage != null)
                message = nonlocalizedMessage;
        }
        else
            message = exception.getMessage();
        
        return message;
    }

	/// <summary>
	/// An InvocationTargetException is always unwrapped. An ILThrowable whose base message is null
	/// is replaced by the search result of its inner exception, but only when that result has a
	/// non-null message; otherwise the ILThrowable itself is kept.
	/// </summary>
	public static java.lang.Throwable getOutermostExceptionWithMessage(java.lang.Throwable exception)
    {
        if (exception is java.lang.reflect.InvocationTargetException)
        {
            java.lang.reflect.InvocationTargetException invocationTargetException = (java.lang.reflect.InvocationTargetException)exception;
            exception = getOutermostExceptionWithMessage(invocationTargetException.getTargetException());
        }
        else if (exception is ILThrowable)
        {
            ILThrowable localizedException = (ILThrowable)exception;
            if (localizedException.defaultGetMessage() == null)
            {
                java.lang.Throwable innerException = localizedException.getInnerException();
                if (innerException != null)
                {
                    innerException = getOutermostExceptionWithMessage(innerException);
                    if (innerException.getMessage() != null)
                        exception = innerException;
                }
            }
        }
        return exception;
    }
    

    
	public static void printCompleteStackTrace(java.lang.Throwable exception)
    {
        // Prints to java.lang.System.out.
        printCompleteStackTrace(java.lang.System.@out, exception);
    }
    
    
	public static void printCompleteStackTrace(java.io.PrintStream stream, java.lang.Throwable exception)
    {
        // The writer is flushed but not closed, so the trace reaches the stream and the stream
        // stays open.
        java.io.PrintWriter writer = new java.io.PrintWriter(stream);
        printCompleteStackTrace(writer, exception);
        writer.flush();
    }
    
	public static void printCompleteStackTrace(java.io.PrintWriter writer, java.lang.Throwable exception)
    {
        java.lang.Throwable innerException = null;
        if (exception is java.lang.reflect.InvocationTargetException)
        {
            java.lang.reflect.InvocationTargetException invocationTargetException = (java.lang.reflect.InvocationTargetException)exception;
            innerException = invocationTargetException.getTargetException();
        }
        else if (exception is ILThrowable)
        {
            ILThrowable localizedException = (ILThrowable)exception;
            innerException = localizedException.getInnerException();
        }
        
        // The inner chain is printed first and then a separator, so the output runs from the
        // innermost exception out to this one.
        if (innerException != null)
        {
            printCompleteStackTrace(writer, innerException);
            writer.println(STACK_SEPARATOR);
        }
        
        if (exception is ILThrowable)
        {
            ILThrowable localizedException = (ILThrowable)exception;
            // defaultPrintStackTrace prints only the base trace; calling printStackTrace here
            // would re-enter printCompleteStackTrace through LException's override and recurse
            // without end.
            localizedException.defaultPrintStackTrace(writer);
        }
        else
            exception.printStackTrace(writer);
    }
    
    //==========================================================================================
    // methods

    [JavaFlags(17)]
    public System.String defaultGetMessage()
    {
        // Returns the message given to the base constructor, bypassing the getMessage override; a
        // null result is what lets the search move on to the inner exception.
        return base.getMessage();
    }

    [JavaFlags(17)]
    public void defaultPrintStackTrace(java.io.PrintWriter writer)
    {
        base.printStackTrace(writer);
    }
    
    [JavaFlags(17)]
    public System.String getDefaultMessage()
    {
        return getDefaultMessage(this);
    }

    [JavaFlags(17)]
    public java.lang.Throwable getInnerException()
    {
        return innerException;
    }
    
    [JavaFlags(17)]
    public LStringWithArguments getLocalizedMessageLString()
    {
        return localizedMessage;
    }

    [JavaFlags(17)]
    public sealed override System.String getMessage()
    {                                          
        // Routed through the static getMessage, so the text can come from an inner exception.
        return getMessage(this);
    }
    
    [JavaFlags(17)]
    public System.String getNonlocalizedMessage()
    {
        return nonlocalizedMessage;
    }
    
    public virtual System.String getResourceID()
    {
        // Returns null when the exception carries no localized message.
        return localizedMessage != null ? localizedMessage.localizableString.resourceID : null;
    }

    public override void printStackTrace()
    {
        // All three printStackTrace overloads print the whole chain, not only this exception.
        printCompleteStackTrace(this);
    }
    
    public override void printStackTrace(java.io.PrintStream stream)
    {
        printCompleteStackTrace(stream, this);
    }
    
    public override void printStackTrace(java.io.PrintWriter writer)
    {
        printCompleteStackTrace(writer, this);
    }
    
    [JavaFlags(4227077)]
    [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    public override System.Object MemberwiseClone()
    {
        com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();
    }

    //==========================================================================================
    // members
    
    private const long serialVersionUID = 1L;

    public readonly LStringWithArguments localizedMessage;
    public readonly String nonlocalizedMessage;
    public readonly java.lang.Throwable innerException;
}

}
