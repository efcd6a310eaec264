/*
 * Selection connector that, after the base routing, also activates a second Selection given at
 * construction and toggles the same instance there with the same clearFirst flag.
 */
namespace com.renvonix.utils
{
    public class SupersetSelectionConnector : SelectionConnector
    {
        /// <summary>
        /// Set once by the constructor and used by every routeSelect call.
        /// </summary>
        private Selection supersetSelection;
        public SupersetSelectionConnector(Selection targetSelection, Selection supersetSelection, bool forceSingleSelection) : base(targetSelection, forceSingleSelection)
        {
            this.supersetSelection = supersetSelection;
        }
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void routeSelect(Selection selection, object instance, bool clearFirst)
        {
            base.routeSelect(selection, instance, clearFirst);
            this.supersetSelection.activate();
            this.supersetSelection.toggle(instance, clearFirst);
        }
    }
}
