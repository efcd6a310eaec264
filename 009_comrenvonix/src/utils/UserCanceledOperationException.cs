using System;

using java.io;
using com.renvonix.utils;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
using java.util;
using com.ms.vjsharp.lang;
namespace com.renvonix.utils
{
    /// <summary>
    /// Thrown when the user has canceled an operation.
    /// </summary>
    
    public class UserCanceledOperationException:LRuntimeException
    {
	    /// <summary>
	    /// Constructs a new UserCanceledOperationException using the default
	    /// message.
	    /// @version 20000720
	    /// </summary>
	    public UserCanceledOperationException():base("CORE_THE_USER_CANCELED_2", true) { }

	    /// <summary>
	    /// Constructs a new UserCanceledOperationException with the specified message.
	    /// @version 20000424
	    /// </summary>
	    /// <param name="messageOrResourceID">the detail message or resource ID to use</param>
	    /// <param name="isResourceID">whether the first argument is a resource ID</param>
	    public UserCanceledOperationException(System.String messageOrResourceID, bool isResourceID):base(messageOrResourceID, isResourceID) { }

	    /// <summary>
	    /// Constructs a UserCanceledOperationException when wrapping another
	    /// Throwable.
	    /// @version 20000424
	    /// </summary>
	    /// <param name="exception">The throwable to wrap.</param>
	    public UserCanceledOperationException(java.lang.Throwable exception):base(exception) { }

		/// <exception cref="CloneNotSupportedException">
		/// </exception>
		public override object MemberwiseClone() {
			// The Java clone check runs before the shallow copy; the wrapped cause and message are
			// shared with the copy, not duplicated.
			ObjectImpl.clone(this);
			object tempObject;
			tempObject = base.MemberwiseClone();
			return tempObject;
		} //--Clone
	} //--UserCanceledOperationException
}
