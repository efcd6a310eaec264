using com.ms.vjsharp.cor;
using com.ms.lang;


namespace com.renvonix.ui.grid
{
    /**
     * Dispatched prior to removing elements from a Grid.
     * Any event handlers can set the ok field to false to cancel the operation.
     */
    public class RemoveStripEvent
    {
        /// <summary>
        /// first and last bound the strips to be removed. ok starts true, and any handler can set
        /// it false to cancel the removal.
        /// </summary>
        public readonly int first;
        public readonly int last;
        public bool ok;
        public RemoveStripEvent(int first, int last)
        {
            this.ok = true;
            this.first = first;
            this.last = last;
        }
    }
}
