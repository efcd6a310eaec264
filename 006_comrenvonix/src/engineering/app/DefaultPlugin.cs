/*
 * Selection plugin that widens the base class's selection filter by OR-ing in two extra flag bits,
 * turns on dragging at initialization and reports picks as unrestricted.
 */
namespace com.renvonix.engineering.app
{
    public sealed class DefaultPlugin : SelectionPlugin
    {

        public override int getSelectionFilter()
        {
            int baseFilter = base.getSelectionFilter();
            return baseFilter | 0x40000000 | 67108864;
        }
        public override void initialize(BlockListener listener)
        {
            base.initialize(listener, null);
            enableDragging(true);
        }
        public override bool getRestrictPick()
        {
            return false;
        }
    }
}
