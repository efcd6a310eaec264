/*
 * Routes a selection request to a Selection: execute() activates it and then toggles the instance.
 * It clears first when single selection is forced or requested.
 */
namespace com.renvonix.utils{
    using System;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp;
    
    
    public class SelectionConnector : com.renvonix.utils.IRouteConnector {
        
        private com.renvonix.utils.Selection selection;
        
        private bool forceSingleSelection;
        
        public SelectionConnector(com.renvonix.utils.Selection selection, bool forceSingleSelection) {
            this.selection = selection;
            this.forceSingleSelection = forceSingleSelection;
        }
        
        public void execute(object instance, object clearFirst) {
            this.selection.activate();
            // clearFirst must be a java.lang.Boolean. When the combined flag is true, toggle
            // selects the instance alone; otherwise it flips that instance's membership.
            this.routeSelect(this.selection, instance, (this.forceSingleSelection || ((java.lang.Boolean)clearFirst).booleanValue()));
        }
        
        [JavaFlags(4)]
        public virtual void routeSelect(com.renvonix.utils.Selection selection, object instance, bool clearFirst) {
            selection.toggle(instance, clearFirst);
        }
        
        public virtual object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        public override string ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
