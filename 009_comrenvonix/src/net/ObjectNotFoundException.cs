/*
 * Reports a missing object with the reference's text followed by extra in parentheses, passed as
 * literal text because the flag is false.
 */
#pragma warning disable 109
namespace com.renvonix.net {
    using com.renvonix.net.dom;
    using java.lang;
    
    
    public class ObjectNotFoundException : NetException {
        
        public ObjectNotFoundException(ObjectReference objectReference, string extra) : 
                base(((objectReference.ToString() + " (") 
                            + (extra + ")")), false) {
        }
    }
}
