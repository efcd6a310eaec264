/*
 * Here every candidate is rebroadcast unchanged, because canRebroadcast returns true; a subclass
 * overriding canRebroadcast makes rejected candidates come back as null.
 */
namespace com.renvonix.utils{
    public class SelectionRebroadcaster : com.renvonix.utils.BaseSelectionRebroadcaster {
        
        public SelectionRebroadcaster(com.renvonix.utils.Notable rebroadcastingHost) : 
                base(rebroadcastingHost) {
        }
        
        public virtual bool canRebroadcast(object candidate) {
            return true;
        }
        
        public override object rebroadcastObject(object candidate) {
            return (!(this.canRebroadcast(candidate))) ? null : candidate;
        }
    }
}
