using com.renvonix.executive.locale;
using System;

namespace com.renvonix.constraint {	
/**
* Model Constraint Exceptions
*
* @version $Revision: 5 $
*/
public abstract class ConstraintException : LException {

    /**
    * kick off the throwable.
    * These are NOT serialized back to the client
    * @param	message	the message for this exception
    * @param	isResourceID	isResourceText true if the message is a locale resource id
    */
    public ConstraintException(String messageOrResourceID, 
                              bool isResourceID) 
                              : base(messageOrResourceID, isResourceID) {
    }
}
}
