using System;
using com.ms.wfc.util;
using java.lang;

namespace com.renvonix.repository.sql {
using com.renvonix.utils;
using com.renvonix.repository.store;

/// <summary>
/// Base for store classes; gives them uniform failure reporting, so every error message names the
/// concrete subclass through GetType().
/// </summary>
[Serializable]
public abstract class SQLStoreComponent {
	private const long serialVersionUID = 1L;

/** Take an extraordinary measure meant to avert a problem that is external to the SQLStore component.
* This function is arranged so that SQLStore code need not check any conditions before calling it;
* the only decision that must be made by the calling code is whether to call this function unconditionally
* or to call it only when an exceptional condition is detected first.
* @param condition The property that should be true.
* @param methodName The callers method name.
* @param message Diagnostic message to where the problem has happened.
* @exception RuntimeException If the condition is false.
*/
	public virtual void assertExternal(bool condition, String methodName, String message) {
		if (!condition) {
	// The message is "SQL Store External Error, " plus the class name (shortened by
	// Utils.stripClassName), then '.', the method name, ": " and the message.
	throw new RuntimeException(
				Utils.stripClassName("SQL Store External Error, " + GetType().FullName)+'.'+methodName+": "+message);
		}
	}

/** Take an extraordinary measure meant to avert a problem that is external to the SQLStore component.
* This function is arranged so that SQLStore code can call it unconditionally in response to a
* detected exceptional condition.  It never returns normally.
* @exception RuntimeException Always thrown.
*/
	public virtual void assertExternal(String methodName, String message) {
		// Passing false makes the check fail every time, so this overload never returns normally.
		assertExternal(false, methodName, message);
	}

/** Take an extraordinary measure meant to avert a problem that is internal to the SQLStore component.
* This function is arranged so that SQLStore code need not check any conditions before calling it;
* the only decision that must be made by the calling code is whether to call this function unconditionally
* or to call it only when an exceptional condition is detected first.
* @param condition The property that should be true.
* @param methodName The callers method name.
* @param message Diagnostic message to where the problem has happened.
* @exception RuntimeException If the condition is false.
*/	
	public virtual void assertInternal(bool condition, String methodName, String message) {
		if (!condition) {
	// Uses the same message layout as assertExternal, but with an "Internal" prefix so the two
	// kinds of fault can be told apart in logs.
	throw new RuntimeException(
			Utils.stripClassName("SQL Store Internal Error, " + GetType().FullName)+'.'+methodName+": "+message);
		}
	}

/** Take an extraordinary measure meant to avert a problem that is internal to the SQLStore component.
* This function is arranged so that SQLStore code can call it unconditionally in response to a
* detected exceptional condition.  It never returns normally.
* @exception RuntimeException Always thrown.
*/	
	public virtual void assertInternal(String methodName, String message) {
		// Passing false makes this overload throw every time.
		assertInternal(false, methodName, message);
	}

/** If transforming an exception into a StoreException is not the best solution, you
* can call rethrowException() by itself and the compiler will not complain
* although we know that logically it never returns.
* @param exception The exception to rethrow.
* @exception Store Exception Always thrown.
*/
	public virtual StoreException throwStoreException(Throwable exception) {
		// An exception that is already a StoreException is rethrown as it is rather than wrapped
		// again; fillInStackTrace resets its trace to this point.
		if (exception is StoreException) {
			throw (StoreException)exception.fillInStackTrace();
		}

		// Only exceptions that are not already StoreExceptions are logged here, so a
		// StoreException passing through several layers is not logged again at each one.
		ApplicationContext.logException(exception);
		
		// The declared return type is never produced; it lets callers write "throw
		// throwStoreException(e)" so the compiler sees that the path ends.
		throw new StoreException(exception);
	}
}
}
