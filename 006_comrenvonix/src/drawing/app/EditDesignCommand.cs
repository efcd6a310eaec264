/*
 * Menu command that stores the given DrawingBrowser and reports itself available in every case.
 */
using com.renvonix.ui;

namespace com.renvonix.drawing.app
{
    public class EditDesignCommand : MenuCommand
    {
        private DrawingBrowser editor;

        public EditDesignCommand(DrawingBrowser editor)
        {
            this.editor = editor;
        }

        public override bool isAvailable()
        {
            // Availability never depends on the stored editor.
            return true;
        }
    }
}
