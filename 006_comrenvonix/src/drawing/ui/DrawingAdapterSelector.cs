/*
 * Adds drawing-specific helpers to the engineering adapter selector. One forces adapters for every
 * element of a container, one numbers tree labels, and the class holds a sheet viewer reference.
 */
namespace com.renvonix.drawing.ui {
    public class DrawingAdapterSelector : com.renvonix.engineering.ui.EngineeringAdapterSelector {

        private com.renvonix.drawing.ui.SheetViewer viewer;

        public virtual void assignIndexedTextLabels(
            com.fenvovio.jgl.Sequence objects, string textPrefix) {
            com.fenvovio.jgl.ForwardIterator iterator = objects.start();
            // Numbering starts at 1: with prefix "View", the labels become "View<1>", "View<2>"
            // and so on. Each element's adapter must be a TreeAdapter.
            int i = 1;
            while (!iterator.atEnd()) {
                object element = iterator.nextElement();
                com.renvonix.ui.TreeAdapter treeAdapter = 
                    (com.renvonix.ui.TreeAdapter) this.forceAdapter(element);
                treeAdapter.setText(textPrefix + "<" + i + ">");
                i++;
            }
        }

        public virtual com.fenvovio.jgl.Sequence forceAdapters(
            com.fenvovio.jgl.Container container) {
            // The result is presized to the container and keeps its iteration order, one adapter
            // per element.
            com.fenvovio.jgl.Sequence sequence = 
                new com.fenvovio.jgl.Array(container.size());
            com.fenvovio.jgl.ForwardIterator iterator = container.start();
            while (!iterator.atEnd()) {
                object element = iterator.nextElement();
                com.renvonix.utils.IAdapter iAdapter = this.forceAdapter(element);
                sequence.add(iAdapter);
            }
            return sequence;
        }

        public override object newInstance(object source) {
            // Defers entirely to the base class.
            object instance = base.newInstance(source);
            return instance;
        }

        public virtual void setViewer(com.renvonix.drawing.ui.SheetViewer viewer) {
            this.viewer = viewer;
        }

        public virtual com.renvonix.drawing.ui.SheetViewer getViewer() {
            return this.viewer;
        }
    }
}
