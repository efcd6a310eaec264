/*
 * An unchecked exception that carries one of three things: a localizable message with arguments, a
 * plain message, or an inner throwable. Each constructor fills one of the three fields and leaves
 * the others null. getMessage, getDefaultMessage and the printStackTrace overloads are delegated
 * to static helpers on LException, which receive this object through ILThrowable. The
 * default-prefixed methods expose the inherited base-class behaviour to those helpers even though
 * the public methods are overridden.
 */
namespace com.renvonix.executive.locale
{
	using System;
	
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/executive/locale/ILThrowable;")]
	public class LRuntimeException:java.lang.RuntimeException, ILThrowable
	{
		private const long serialVersionUID = 1L;
		
		public readonly LStringWithArguments localizedMessage;
		public readonly System.String nonlocalizedMessage;
		public readonly java.lang.Throwable innerException;
		//--------------------------------------------------------------------------------------------------------
		
		public LRuntimeException(LStringWithArguments localizedMessage):base(localizedMessage.ToString())
		{
			{
				
				// The base message was already set from localizedMessage.ToString(), the localized
				// text at construction time. If localizedMessage is null, that call throws before
				// this body runs.
				this.localizedMessage = localizedMessage;
				this.nonlocalizedMessage = null;
				this.innerException = null;
			}
		}
		//--------------------------------------------------------------------------------------------------------
		
		public LRuntimeException(LString message, System.Object[] positionalArguments):this(new LStringWithArguments(message, positionalArguments))
		{
		}
		//--------------------------------------------------------------------------------------------------------
		
		public LRuntimeException(LString message):this(new LStringWithArguments(message, LString.NULL_ARGUMENTS))
		{
		}
		//--------------------------------------------------------------------------------------------------------
		
		public LRuntimeException(System.String resourceID, System.Object[] positionalArguments):this(new LStringWithArguments(resourceID, positionalArguments))
		{
		}
		//--------------------------------------------------------------------------------------------------------
		
		public LRuntimeException(System.String resourceID, System.Object positionalArgument):this(resourceID, new System.Object[] { positionalArgument })
		{
		}
		//--------------------------------------------------------------------------------------------------------
		
		public LRuntimeException(System.String messageOrResourceID, bool isResourceID)
		{
			// A resource ID is resolved through LStringWithArguments with no arguments, while
			// plain text is kept as is. Either way the base constructor gets no message.
			this.localizedMessage = isResourceID?new LStringWithArguments(messageOrResourceID, LString.NULL_ARGUMENTS):null;
			this.nonlocalizedMessage = isResourceID?null:messageOrResourceID;
			this.innerException = null;
		}
		//--------------------------------------------------------------------------------------------------------
		
		public LRuntimeException(java.lang.Throwable innerException)
		{
			// A null innerException is accepted here, leaving all three fields null.
			this.localizedMessage = null;
			this.nonlocalizedMessage = null;
			this.innerException = innerException;
		}
		//--------------------------------------------------------------------------------------------------------
		
		public LRuntimeException(System.Exception innerException)
		{
			this.localizedMessage = null;
			this.nonlocalizedMessage = null;
			// The .NET exception is converted to a java.lang.Throwable built from its Message, so
			// innerException keeps one type. A null argument throws when Message is read.
			this.innerException = new java.lang.Throwable(innerException.Message, innerException);
		}
		//--------------------------------------------------------------------------------------------------------
		
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public System.String defaultGetMessage()
		{
			// Returns the inherited message and bypasses the getMessage override, which routes
			// through LException.
			return base.getMessage();
		}
		//--------------------------------------------------------------------------------------------------------
		
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public void  defaultPrintStackTrace(java.io.PrintWriter writer)
		{
			// Gives callers the inherited stack-trace printing, since every public printStackTrace
			// overload here is redirected to LException.
			base.printStackTrace(writer);
		}
		//--------------------------------------------------------------------------------------------------------
		
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public System.String getDefaultMessage()
		{
			// Delegated to LException, which receives this object as its argument.
			return LException.getDefaultMessage(this);
		}
		//--------------------------------------------------------------------------------------------------------
		
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public java.lang.Throwable getInnerException()
		{
			return innerException;
		}
		//--------------------------------------------------------------------------------------------------------
		
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public LStringWithArguments getLocalizedMessageLString()
		{
			return localizedMessage;
		}
		//--------------------------------------------------------------------------------------------------------
		
		
		public override System.String getMessage()
		{
			return LException.getMessage(this);
		}
		//--------------------------------------------------------------------------------------------------------
		
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public System.String getNonlocalizedMessage()
		{
			return nonlocalizedMessage;
		}
		//--------------------------------------------------------------------------------------------------------
		
		public virtual System.String getResourceID()
		{
			// Returns null when the exception holds only a plain message or an inner exception.
			// Otherwise it returns the resource ID of the wrapped LString.
			return (localizedMessage != null)?localizedMessage.localizableString.resourceID:null;
		}
		//--------------------------------------------------------------------------------------------------------
		
		public override void  printStackTrace()
		{
			// All three printStackTrace overloads go to LException.printCompleteStackTrace,
			// differing only in the output target passed.
			LException.printCompleteStackTrace(this);
		}
		//--------------------------------------------------------------------------------------------------------
		
		public override void  printStackTrace(java.io.PrintStream stream)
		{
			LException.printCompleteStackTrace(stream, this);
		}
		//--------------------------------------------------------------------------------------------------------
		
		public override void  printStackTrace(java.io.PrintWriter writer)
		{
			LException.printCompleteStackTrace(writer, this);
		}
		//--------------------------------------------------------------------------------------------------------
		
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override System.Object MemberwiseClone()
		{
			// ObjectImpl.clone runs before the copy. base.MemberwiseClone is shallow, so a clone
			// shares the message objects and the inner exception with the original.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
