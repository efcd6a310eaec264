/*
 * Exception for a rejected team name, built from a resource key, a literal message or a wrapped
 * Throwable.
 */
namespace com.renvonix.admin
{
	using LException = com.renvonix.executive.locale.LException;
	using JavaFlagsAttribute = com.ms.vjsharp.cor.JavaFlagsAttribute;
	using JavaThrownExceptionsAttribute = com.ms.vjsharp.cor.JavaThrownExceptionsAttribute;
	using ObjectImpl = com.ms.vjsharp.lang.ObjectImpl;
	using Throwable = java.lang.Throwable;

	public class InvalidTeamNameException : LException
	{
		/// <summary>
		/// Uses the key "DOM_INVALID_TEAM_NAME"; true marks it as a resource ID.
		/// </summary>
		public InvalidTeamNameException() : this("DOM_INVALID_TEAM_NAME", true)
		{
		}

		/// <summary>
		/// isResourceID tells whether the first argument is a resource key or the message text
		/// itself.
		/// </summary>
		public InvalidTeamNameException(System.String messageOrResourceID, bool isResourceID)
			 : base(messageOrResourceID, isResourceID)
		{
		}

		public InvalidTeamNameException(Throwable exception) : base(exception)
		{
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override System.Object MemberwiseClone()
		{
			System.Object tempObject;
			object tempObject2;
			tempObject2 = this;
			ObjectImpl.clone(tempObject2);
			tempObject = base.MemberwiseClone();
			return tempObject;
		}
	}
}
