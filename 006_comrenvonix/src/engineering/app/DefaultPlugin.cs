namespace com.renvonix.engineering.app
{
    public sealed class DefaultPlugin : SelectionPlugin
    {

        /// <summary>
        /// Adds two flag bits to the base selection filter; OR keeps any flags the base already
        /// sets.
        /// </summary>
        public override int getSelectionFilter()
        {
            int num0 = base.getSelectionFilter();
            int num1 = num0 | 0x40000000 | 67108864;
            return num1;
        }
        public override void initialize(BlockListener listener)
        {
            // The second argument is passed as null; dragging is enabled after base setup.
            base.initialize(listener, null);
            enableDragging(true);
        }
        /// <summary>
        /// Picking is never restricted for this plugin.
        /// </summary>
        public override bool getRestrictPick()
        {
            bool b0 = false;
            return b0;
        }
    }
}
