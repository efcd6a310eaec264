/*
 * The exception thrown when an operation needs a server connection that the client does not have.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

using com.renvonix.executive.locale;

namespace com.renvonix.client
{
	public class OfflineException : LException
	{
		#region Constructors

		/// <summary>
		/// With false, the text is used as the message itself rather than looked up as a resource
		/// ID.
		/// </summary>
		public OfflineException()
			: this("This operation cannot be performed while offline.", false)
		{
		}

		public OfflineException(string messageOrResourceID, bool isResourceID)
			: base(messageOrResourceID, isResourceID)
		{
		}
		#endregion

		#region Synthesized

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override object MemberwiseClone()
		{
			object tempObject4;
			ObjectImpl.clone(this);
			tempObject4 = base.MemberwiseClone();
			return tempObject4;
		}
        #endregion
    }
}
