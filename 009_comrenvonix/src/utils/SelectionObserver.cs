/*
 * Base observer that ignores every Observable except Selection and forwards Selection
 * notifications, with their argument, to the abstract updateSelectionObserver. The one-argument
 * constructor registers the new observer with the given Selection, and reset is an empty hook.
 */
namespace com.renvonix.utils{
    public abstract class SelectionObserver : java.util.Observer {
        
        public SelectionObserver() {
        }
        
        public SelectionObserver(com.renvonix.utils.Selection selection) {
            selection.addObserver(this);
        }
        
        public virtual void reset(com.renvonix.utils.Selection selection) {
        }
        
        // Inherited from java.util.Observer
        public virtual void update(java.util.Observable observedObject, object argument) {
            // Notifications from other Observable types are silently dropped.
            if ((observedObject is com.renvonix.utils.Selection)) {
                this.updateSelectionObserver(((com.renvonix.utils.Selection)(observedObject)), argument);
            }
        }
        
        public abstract void updateSelectionObserver(com.renvonix.utils.Selection selection, object argument);
        
        public virtual object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        public override string ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
