/*
 * A response message that carries an exception across the wire. The wire form is the base message,
 * the exception's class name, a flag that is true when there is no message, and the message if the
 * flag is false. On reading, the class is loaded by name and rebuilt through reflection. If it
 * cannot be rebuilt from the message, a NetException holding the message is used in its place. Any
 * failure while reading or writing is rethrown as a NetException.
 */
using System;
using com.ms.vjsharp.lang;
using java.lang;
using java.lang.reflect;

namespace com.renvonix.net.core
{
	public sealed class ExceptionResponse : ResponseMessage
	{
		public readonly Throwable exception;
		public ExceptionResponse(RequestMessage request, Throwable exception) : base(request)
		{
			this.exception = exception;
		}
		public ExceptionResponse(NetDataInputStream stream) : base(stream)
		{
			try
			{
				string name = stream.readUTF();
				// The flag is true when there is no message, which matches the way toStream writes
				// it.
				bool noDescription = stream.readBoolean();
				string description = noDescription ? null : stream.readUTF();
				Class exceptionClass = Class.forName(name);
				// Refuses to instantiate any loaded class that is not a Throwable.
				if (!Class.FromType(typeof(Throwable)).isAssignableFrom(exceptionClass))
				{
					throw new NetException("not an exception class: " + name, false);
				}
				if (noDescription)
				{
					// Without a message, the class must have a public no-argument constructor; if
					// it does not, the failure goes to the outer catch.
					this.exception = (Throwable)exceptionClass.newInstance();
				}
				else
				{
					Throwable throwable = null;
					try
					{
						// The constructor is tried with a single string argument first; if that
						// fails, the result is left null so the next shape can be tried.
						Constructor declaredConstructor = exceptionClass.getDeclaredConstructor(new Class[]
						{
							Class.FromType(typeof(string))
						});
						throwable = (Throwable)declaredConstructor.newInstance(new object[]
						{
							description
						});
					}
					catch (System.Exception exception)
					{
						ThrowableWrapper.wrapThrowable(exception);
					}
					if (throwable == null)
					{
						try
						{
							// The second attempt uses the (string, boolean) shape used by
							// NetException and its subclasses, passing false so the text is
							// treated as a message and not as a resource ID.
							Constructor declaredConstructor2 = exceptionClass.getDeclaredConstructor(new Class[]
							{
								Class.FromType(typeof(string)),
								java.lang.Boolean.TYPE
							});
							throwable = (Throwable)declaredConstructor2.newInstance(new object[]
							{
								description,
								java.lang.Boolean.FALSE
							});
						}
						catch (System.Exception exception2)
						{
							ThrowableWrapper.wrapThrowable(exception2);
						}
					}
					if (throwable == null)
					{
						// If neither constructor shape works, the original type is lost but the
						// message text is kept.
						throwable = new NetException(description, false);
					}
					this.exception = throwable;
				}
			}
			catch (System.Exception exception3)
			{
				Throwable throwable4;
				Throwable exception = throwable4 = ThrowableWrapper.wrapThrowable(exception3);
				throw new NetException(exception);
			}
		}
		public override void toStream(NetDataOutputStream stream)
		{
			base.toStream(stream);
			try
			{
				stream.writeUTF(ObjectImpl.getClass(this.exception).getName());
				string message = this.exception.getMessage();
				if (message == null)
				{
					// Writing true means "no message", and no UTF string follows it.
					stream.writeBoolean(true);
				}
				else
				{
					stream.writeBoolean(false);
					stream.writeUTF(message);
				}
			}
			catch (System.Exception exception)
			{
				Throwable throwable;
				Throwable wrapped = throwable = ThrowableWrapper.wrapThrowable(exception);
				throw new NetException(wrapped);
			}
		}
	}
}
