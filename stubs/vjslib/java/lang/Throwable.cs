// Stand-in for the J# runtime (vjslib), written for this project: java.lang.Throwable, a global::System.Exception as in J#.
namespace java.lang
{
	/// <summary>Serializable as in Java: its message and cause go with it (see ObjectStreams.hierarchy).</summary>
	public class Throwable : global::System.Exception, global::java.io.Serializable
	{
		private readonly string detailMessage;

		private Throwable cause;

		public Throwable() { }

		/// <summary>The Throwable for a caught .NET exception (the exception itself when it is one).</summary>
		public static Throwable instance(global::System.Exception e) => global::com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);

		public Throwable(string message) : base(message) => detailMessage = message;

		public Throwable(string message, Throwable cause) : base(message, cause)
		{
			detailMessage = message;
			this.cause = cause;
		}

		/// <summary>A throwable whose cause is a .NET exception.</summary>
		public Throwable(string message, global::System.Exception cause) : base(message, cause)
		{
			detailMessage = message;
			this.cause = cause == null ? null : global::com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(cause);
		}

		public Throwable(Throwable cause) : base(cause?.ToString(), cause)
		{
			detailMessage = cause?.ToString();
			this.cause = cause;
		}

		public virtual string getMessage() => detailMessage;

		public virtual string getLocalizedMessage() => getMessage();

		public virtual Throwable getCause() => cause;

		public virtual Throwable initCause(Throwable cause)
		{
			this.cause = cause;
			return this;
		}

		public virtual void printStackTrace(global::java.io.PrintStream s) => s.println(ToString() + global::System.Environment.NewLine + StackTrace);

		public virtual void printStackTrace(global::java.io.PrintWriter s) => s.println(ToString() + global::System.Environment.NewLine + StackTrace);

		public virtual void printStackTrace() => global::System.Console.Error.WriteLine(ToString() + global::System.Environment.NewLine + StackTrace);

		/// <summary>Here the stack trace is the one the runtime records when the exception is thrown, so this returns the throwable as it is.</summary>
		public virtual Throwable fillInStackTrace() => this;

		public virtual string toString()
		{
			string message = getLocalizedMessage();
			return message != null ? GetType().FullName + ": " + message : GetType().FullName;
		}

		public override string ToString() => toString();

		/// <summary>J#'s Object.clone(), which exception classes override.</summary>
		public new virtual object MemberwiseClone() => base.MemberwiseClone();

		/// <summary>The converted code reads getMessage() as Message, so a class's own getMessage (LException's localized text) answers it.</summary>
		public override string Message => getMessage() ?? GetType().FullName;
	}
}
