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
    /// Thrown when an exception is caught from an outside call from the 
    /// Renvonix Design classes.
    /// @version 20000424
    /// </summary>
    public class WrappedException : LRuntimeException
    {
	    /// <summary>
	    /// The original throwable, kept so callers can inspect or rethrow it.
	    /// </summary>
	    public readonly java.lang.Throwable targetException;
	    public readonly System.String formattedException;

	    /// <summary>
	    /// Constructs a WrappedException when wrapping another Throwable
	    /// @version 20000424
	    /// </summary>
	    /// <param name="targetException">The throwable to wrap.</param>
	    public WrappedException(java.lang.Throwable targetException) : base(targetException) {
		    this.targetException = targetException;
		    // The formatted text is captured when wrapping, so it reflects the throwable's state
		    // at that moment.
		    this.formattedException = com.ms.wfc.util.Debug.getExceptionText(targetException);
	    }

	    /// <summary>
	    /// Provides the string representation of <xref href="com.renvonix.utils.WrappedException"/>.
	    /// @version 20000424
	    /// </summary>
	    /// <returns>The string representation.</returns>
	    public override System.String ToString() {
            // Shows only the inner exception, not this wrapper's message or stack.
            System.String description = new System.Text.StringBuilder().Append("WrappedException: inner exception = ").Append(targetException).ToString();
		     return description;
	    }

		/// <exception cref="CloneNotSupportedException">
		/// </exception>
		public override object MemberwiseClone() {
			ObjectImpl.clone(this);
			object tempObject;
			tempObject = base.MemberwiseClone();
			return tempObject;
		} //--Clone
    }
}
