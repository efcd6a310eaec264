using System;
using java.util;
using com.renvonix.drawing.client;
using com.renvonix.drawing.ui;
using com.renvonix.ui;
using com.renvonix.utils;
using com.renvonix.executive.locale;
using com.fenvovio.jgl;
using Iterator = java.util.Iterator;

namespace com.renvonix.drawing.app
{
    /// <summary>
    /// Handles import of PRT, SLDDRW, TSE file(s) (Renvonix-Entity files)
    /// A dialog with warnings is also displayed after the import operation.
    /// </summary>
    public class ImportFileCommand : MenuCommand
    {
        private DrawingBrowser editor;

        public override void execute()
        {
            // As for dropped files: the import's warnings, when there are any, are listed on a page.
            string[] warningMessage = new string[1];
            com.renvonix.net.Out @out = new com.renvonix.net.Out();
            com.renvonix.engineering.app.ImportFileHelper.importFile(editor, @out, warningMessage);
            com.fenvovio.jgl.Sequence warnings = @out.getArgument() as com.fenvovio.jgl.Sequence;
            if (warnings != null && warnings.size() >= 1)
            {
                new com.renvonix.design.app.SimpleListBoxPage(editor, new PropertyAdapter(warnings, warningMessage[0])).showPage();
            }
        }

        public ImportFileCommand(DrawingBrowser editor)
        {
            this.editor = editor;
        }

        /// <summary> 
        /// Handles the failures of importing files including warnings/information if we had some
        /// </summary>
        private class PropertyAdapter : IPropertyAdapter
        {
            String titleString;
            Sequence strings;

            public PropertyAdapter(Sequence strings)
            {
                this.strings = strings;
                // Without an explicit title the localized warning-messages caption is used.
                titleString = LString.getLocalizedString("RENVONIX_WARNING_MESSAGES");
            }

            public PropertyAdapter(Sequence strings, String newTitle)
            {
                this.strings = strings;
                titleString = newTitle;
            }

            /// <summary>
            /// Only warning and information text is shown, so no error states or source object are
            /// reported.
            /// </summary>
            public ErrorState[] getErrors()
            {
                return null;
            }

            public string[] getProperties()
            {
                // Each element is turned into text by string concatenation, so the array keeps the
                // sequence's order and length; an empty sequence gives an empty array.
                string[] props = new string[strings.size()];
                for (int i = 0; i < strings.size(); i++)
                    props[i] = "" + strings.at(i);

                return props;
            }

            public object getSource()
            {
                return null;
            }

            public string getText()
            {
                return titleString;
            }
        }
    }

}
