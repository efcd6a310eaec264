/*
 * Builds the HTML-publishing step of a PDF publishing wizard and keeps the publisher's PDF save
 * location and HTML name in line with what the user types or picks. initStepPage lays out the
 * page's controls and wires them to handlers. Those handlers share folderPath,
 * pdfNamechangedCounter and the pdfPublisher fields, so each edit or Browse choice recomputes
 * pdfSaveLocation from the folder and the PDF name. Three small nested helpers sit beside the
 * page: a page helper bound to the wizard, a runnable that passes one stored item, path and flag
 * to the wizard's publishItem, and an adapter that shows a list of strings under a fixed header
 * message.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.win32;
using com.fenvovio.jgl;

using com.renvonix.utils;
using com.renvonix.engineering;
using com.renvonix.executive.locale;

namespace com.renvonix.ui
{
	public partial class PDFPublishingWizard : StandardPage
	{
		/// <summary>
		/// Binds a page helper to its wizard; updatePageHelper ignores its argument and does
		/// nothing.
		/// </summary>
		public class WizardPageHelper : PageHelper
		{
		    [EditorBrowsable(EditorBrowsableState.Never)]
			private PDFPublishingWizard wizard;
			public override void updatePageHelper(object argument)
			{
			}
			/// <summary>
			/// Passes host and mediator to PageHelper and keeps the wizard; a null wizard makes the
			/// b.GetType() call throw NullReferenceException, so construction fails before the
			/// helper exists.
			/// </summary>
			public WizardPageHelper(PDFPublishingWizard b, UserControl HOST, Mediator MEDIATOR) : base(HOST, MEDIATOR)
			{
				wizard = b;
				if (b == null)
					b.GetType();
			}
		}
		/// <summary>
		/// Runnable whose run makes one publishItem call on the wizard with the three values
		/// captured at construction; the readonly fields keep them fixed between construction and
		/// run.
		/// </summary>
		public class PublishTask : java.lang.Runnable
		{
			public readonly PDFPublishItem publishItem;
			public readonly string targetPath;
			public readonly bool publishFlag;
		    [EditorBrowsable(EditorBrowsableState.Never)]
			private PDFPublishingWizard wizard;
			/// <summary>
			/// Publishes the item to the target path (publishFlag: as a preview) off the UI thread.
			/// </summary>
			public virtual void run()
			{
				wizard.publishItem(publishItem, targetPath, publishFlag);
			}

			/// <summary>
			/// Holds the item, target path and flag for a publish run.
			/// </summary>
			public PublishTask(PDFPublishingWizard b, PDFPublishItem c, string e, bool g)
			{
				// As in the page helper, a null wizard throws here, and the field is set nowhere
				// else, so run always has a wizard to call.
				wizard = b;
				if (b == null)
					b.GetType();
				publishItem = c;
				targetPath = e;
				publishFlag = g;
			}
		}
		/// <summary>
		/// Adapter that exposes a list of strings as displayable properties, with a header message
		/// as the first entry and a localized title as its text.
		/// </summary>
		public class MessagesAdapter : IPropertyAdapter
		{
            public readonly com.fenvovio.jgl.Array items;
		    private String titleString;
            [EditorBrowsable(EditorBrowsableState.Never)]
            private PDFPublishingWizard wizard;
            /// <summary>
            /// No error states and no source object are reported; getErrors and getSource both
            /// return null.
            /// </summary>
            public virtual ErrorState[] getErrors()
            {
                return null;
            }
            public virtual string[] getProperties()
            {
                // One slot more than the item count: slot 0 holds DEFECTIVE_PARTLIST_ERROR_MESSAGE
                // and the items fill slots 1 onward in iterator order, so a two-item array yields
                // three lines and an empty array yields the header alone.
                string[] messageLines = new string[items.size() + 1];
                messageLines[0] = DEFECTIVE_PARTLIST_ERROR_MESSAGE;
                int nextIndex = 1;
                ForwardIterator enumeration = items.start();
                while (!enumeration.atEnd())
                {
                    string itemText = null;
                    object obj = enumeration.nextElement();
                    // Each element must be a string or null (null is copied as null); any other
                    // type throws InvalidCastException and no lines are returned.
                    itemText = (string) obj;
                    messageLines[nextIndex++] = itemText;
                }
                return messageLines;
            }
            public virtual object getSource()
            {
                return null;
            }
            public virtual string getText()
            {
                // Returns the title fetched once in the constructor rather than looking it up on
                // each call.
                return titleString;
            }
            public MessagesAdapter(PDFPublishingWizard b, com.fenvovio.jgl.Array c)
            {
                wizard = b;
                if (b == null)
                    b.GetType();
                // The array reference is stored as given, so each getProperties call reads
                // whatever the array holds at that moment.
                items = c;
                titleString = LString.getLocalizedString("RENVONIX_MESSAGES");
            }
		}
        private partial class PublishToHTMLPage : StepPage
		{

    		/// <summary>
    		/// Sets each control's ID, enabled and visible state, position and size in pixels (the
    		/// Point given to setControlSize carries width then height), text and handlers, then
    		/// registers the full list with setNewControls.
    		/// </summary>
    		public virtual void initStepPage()
    		{
    			chooseLocationLabel.setControlID("chooseLocationLabel");
                chooseLocationLabel.setEnabled(true);
    			setControlLocation(chooseLocationLabel, new com.ms.wfc.ui.Point(12, 18));
    			setControlSize(chooseLocationLabel, new com.ms.wfc.ui.Point(250, 13));
                chooseLocationLabel.setVisible(true);
                chooseLocationLabel.setText(LString.getLocalizedString("DLG_PDFPublishingWizard_HTML_Choose_Location"));
    			saveLocationLabel.setControlID("saveLocationLabel");
                saveLocationLabel.setEnabled(true);
    			setControlLocation(saveLocationLabel, new com.ms.wfc.ui.Point(12, 57));
    			setControlSize(saveLocationLabel, new com.ms.wfc.ui.Point(89, 13));
                saveLocationLabel.setVisible(true);
                saveLocationLabel.setText(LString.getLocalizedString("DLG_PDFPublishingWizard_HTML_SaveLocation"));
    			directoryEdit.setControlID("directoryEdit");
                directoryEdit.setEnabled(true);
    			directoryEdit.setAutoSize(false);
    			setControlLocation(directoryEdit, new com.ms.wfc.ui.Point(12, 83));
    			setControlSize(directoryEdit, new com.ms.wfc.ui.Point(246, 25));
                directoryEdit.setVisible(true);
    			directoryEdit.setMultiline(false);
    			directoryEdit.setReadOnly(false);
                // The directory edit and both name edits start empty; the save paths come only
                // from later typing or a Browse choice.
                directoryEdit.setText("");
    			// Handlers are bound by method name given as a string, so each string must match a
    			// private method below; renaming one without the other breaks the binding.
    			directoryEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onDirectoryTextChanged"));
    			browseButton.setControlID("browseButton");
                browseButton.setEnabled(true);
    			setControlLocation(browseButton, new com.ms.wfc.ui.Point(267, 83));
    			setControlSize(browseButton, new com.ms.wfc.ui.Point(85, 25));
                browseButton.setVisible(true);
                browseButton.setText(LString.getLocalizedString("DLG_PDFPublishingWizard_HTML_Browse"));
                browseButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onBrowseClicked"));
    			fileNamesLabel.setControlID("fileNamesLabel");
                fileNamesLabel.setEnabled(true);
    			setControlLocation(fileNamesLabel, new com.ms.wfc.ui.Point(12, 132));
    			setControlSize(fileNamesLabel, new com.ms.wfc.ui.Point(69, 13));
                fileNamesLabel.setVisible(true);
                fileNamesLabel.setText(LString.getLocalizedString("DLG_PDFPublishingWizard_HTML_FileNames"));
    			PDFFileNameEdit.setControlID("PDFFileNameEdit");
                PDFFileNameEdit.setEnabled(true);
    			PDFFileNameEdit.setAutoSize(false);
    			setControlLocation(PDFFileNameEdit, new com.ms.wfc.ui.Point(12, 161));
    			setControlSize(PDFFileNameEdit, new com.ms.wfc.ui.Point(112, 24));
                PDFFileNameEdit.setVisible(true);
    			PDFFileNameEdit.setMultiline(false);
    			PDFFileNameEdit.setReadOnly(false);
                PDFFileNameEdit.setText("");
    			PDFFileNameEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onPDFNameChanged"));
                // The lost-focus handler ends the automatic copying of the PDF name into the HTML
                // name edit (see onPDFNameChanged).
                PDFFileNameEdit.addOnLostFocus(new com.ms.wfc.core.EventHandler(this, "onPDFNameEditLostFocus"));
    			PDFExtensionLabel.setControlID("PDFExtensionLabel");
                PDFExtensionLabel.setEnabled(true);
    			setControlLocation(PDFExtensionLabel, new com.ms.wfc.ui.Point(130, 172));
    			setControlSize(PDFExtensionLabel, new com.ms.wfc.ui.Point(29, 13));
                PDFExtensionLabel.setVisible(true);
                // Fixed, unlocalized text that matches the ".pdf" suffix the handlers append to
                // the typed name.
                PDFExtensionLabel.setText(".pdf");
    			HTMLFileNameEdit.setControlID("HTMLFileNameEdit");
                HTMLFileNameEdit.setEnabled(true);
    			HTMLFileNameEdit.setAutoSize(false);
    			setControlLocation(HTMLFileNameEdit, new com.ms.wfc.ui.Point(12, 205));
    			setControlSize(HTMLFileNameEdit, new com.ms.wfc.ui.Point(112, 24));
                HTMLFileNameEdit.setVisible(true);
    			HTMLFileNameEdit.setMultiline(false);
    			HTMLFileNameEdit.setReadOnly(false);
                HTMLFileNameEdit.setText("");
    			HTMLFileNameEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onHTMLNameChanged"));
    			HTMLExtensionLabel.setControlID("HTMLExtensionLabel");
                HTMLExtensionLabel.setEnabled(true);
    			setControlLocation(HTMLExtensionLabel, new com.ms.wfc.ui.Point(130, 216));
    			setControlSize(HTMLExtensionLabel, new com.ms.wfc.ui.Point(34, 13));
                HTMLExtensionLabel.setVisible(true);
                HTMLExtensionLabel.setText(".html");
    			noteLabel.setControlID("noteLabel");
                noteLabel.setEnabled(true);
    			setControlLocation(noteLabel, new com.ms.wfc.ui.Point(12, 258));
    			setControlSize(noteLabel, new com.ms.wfc.ui.Point(351, 41));
                noteLabel.setVisible(true);
                noteLabel.setText(LString.getLocalizedString("DLG_PDFPublishingWizard_HTML_Note"));
    			// Registers all ten controls with the page in one call.
    			setNewControls((new com.ms.wfc.ui.Control[] {
                     chooseLocationLabel,
                     saveLocationLabel,
                     directoryEdit,
                     browseButton,
                     fileNamesLabel,
                     PDFFileNameEdit,
                     PDFExtensionLabel,
                     HTMLFileNameEdit,
                     HTMLExtensionLabel,
                     noteLabel }));
    		}
            private void onBrowseClicked(object source, Event e)
            {
                DirectoryDialog renvonixDirectoryDialog = new DirectoryDialog();
                // The starting folder is chosen in order: the folder picked earlier on this page,
                // then the last HTML path remembered by pdfPublisher, then My Documents.
                if (folderPath == null || folderPath.Length <= 0)
                {
                    string lastHTMLFolderPath = pdfPublisher.getLastHTMLFilePath();
                    if (lastHTMLFolderPath == null || lastHTMLFolderPath.Length <= 0)
                    {
                        lastHTMLFolderPath = ApplicationContext.getMyDocumentsDirectoryPath();
                    }
                    renvonixDirectoryDialog.setPath(lastHTMLFolderPath);
                }
                else
                {
                    renvonixDirectoryDialog.setPath(folderPath);
                }
                // Only a result of 1 from showDialog changes folderPath and the edit; any other
                // result keeps the previous values.
                if (renvonixDirectoryDialog.showDialog() == 1)
                {
                    string renvonixDirectoryDialogPath = renvonixDirectoryDialog.getPath();
                    // The dialog path is used as a directory prefix, so it is stored ending in a
                    // backslash. An empty path returned here would throw on index -1.
                    if (renvonixDirectoryDialogPath[renvonixDirectoryDialogPath.Length - 1] == '\\')
                    {
                        folderPath = renvonixDirectoryDialogPath;
                    }
                    else
                    {
                        folderPath =  renvonixDirectoryDialogPath + "\\";
                    }
                    directoryEdit.setText(folderPath);
                }
            }
            private void onPDFNameChanged(object source, Event e)
            {
                string pdfName = PDFFileNameEdit.getText();
                // While pdfNamechangedCounter is 0, each non-empty PDF name is copied into the
                // HTML name edit, so the two names match until the PDF edit first loses focus.
                if (pdfNamechangedCounter == 0 && pdfName != null &&  pdfName.Length >  0)
                {
                    HTMLFileNameEdit.setText(pdfName);
                }
                // Falls back on the directory edit text when no folder has been picked or typed
                // yet.
                if (folderPath == null || folderPath.Length <= 0)
                {
                    folderPath = directoryEdit.getText();
                }
                bool bo = false;
                bo  = com.ms.wfc.io.File.isDirectory(folderPath);
               
                // With an existing directory and a name, e.g. "D:\Docs" and "report", the location
                // becomes "D:\Docs\report.pdf"; with an existing directory and no name it is
                // cleared; with a name but no existing directory it is the bare "report.pdf". With
                // neither, pdfSaveLocation keeps its previous value.
                if (folderPath != null && folderPath.Length >  0 && pdfName != null && pdfName.Length >  0 && bo != false)
                {
                    pdfPublisher.pdfSaveLocation = withSeparator(folderPath) + pdfName + ".pdf" ;
                }
                else if (folderPath != null && folderPath.Length >  0 && bo != false)
                {
                    pdfPublisher.pdfSaveLocation = null;
                }
                else if (pdfName != null && pdfName.Length >  0)
                {
                    pdfPublisher.pdfSaveLocation = pdfName + ".pdf";
                } 
            
            }
            private void onPDFNameEditLostFocus(object source, Event e)
            {
                // Set to -1 rather than counted up, so the == 0 test in onPDFNameChanged stays
                // false from then on unless other code resets it.
                pdfNamechangedCounter = -1;
            }
            private void onHTMLNameChanged(object source, Event e)
            {
                // The HTML name is stored exactly as typed, with no extension added.
                pdfPublisher.htmlName = HTMLFileNameEdit.getText();
                string pdfName = PDFFileNameEdit.getText();
                // An empty PDF name clears the save location, so no PDF path is left behind for a
                // name that was removed.
                if (pdfName == null || pdfName.Length <= 0)
                {
                    pdfPublisher.pdfSaveLocation = null;
                }
            }
            private void onDirectoryTextChanged(object source, Event e)
            {
                // Each change to the directory edit replaces folderPath, so typed text overrides
                // an earlier Browse choice.
                folderPath = directoryEdit.getText();
                if (folderPath != null && folderPath.Length >  0)
                {
                    // Unlike the PDF name handler, this does not check that the text is an
                    // existing directory; a missing separator is added, so a typed "C:\Out" with
                    // "plan" gives "C:\Out\plan.pdf".
                    pdfPublisher.pdfSaveLocation = withSeparator(folderPath) + PDFFileNameEdit.getText() + ".pdf";
                }
                else
                {
                    pdfPublisher.pdfSaveLocation = null;
                }
            }
            /// <summary>
            /// Appends a backslash only when it is missing: "C:\Out" becomes "C:\Out\" and
            /// "C:\Out\" stays as it is; callers pass only non-empty paths.
            /// </summary>
            private static string withSeparator(string path)
            {
                return path.EndsWith("\\") ? path : path + "\\";
            }
    	}
	}
}
