/*
 * Two step pages of the PDF publishing wizard are defined here: one picks which PDF to keep
 * publishing into, and one edits the page title, footer and two body texts with their fonts and
 * colours. Each page builds its controls in the constructor, then calls initStepPage and
 * setLayout(0). The wizard moves data through loadControlsData, which copies wizard state into the
 * controls, and storeControlsData, which copies it back. isRequired decides from
 * wizard.executedFrom whether a page takes part at all. Both pages share state only through fields
 * of the enclosing wizard, such as pdfSaveLocation, selectedTemplate and the PDF text, font and
 * colour fields.
 */
using System; 
using com.ms.wfc.core;
using com.ms.wfc.ui;

using EventHandler = com.ms.wfc.core.EventHandler;
using com.renvonix.executive.locale;
namespace com.renvonix.ui { 
    public partial class PDFPublishingWizard : StandardPage {

        /**
         * The page that lets the user continue publishing into the last PDF or into a different one.
         */
        private class ContinuePublishingPage : PDFPublishingWizard.StepPage {

            private FlatLabel continueLastPDFTitleLabel;
            private FlatLabel continueLastPDFTextLabel;
            private FlatEdit continueLastPDFEdit;
            private FlatRadioButton continueLastPDFRadioButton;
            private FlatButton viewPDFButton;
            private FlatLabel continueDifferentPDFTitleLabel;
            private FlatLabel continueDifferentPDFTextLabel;
            private FlatEdit continueDifferentPDFEdit;
            private FlatRadioButton continueDifferentPDFRadioButton;
            private FlatButton browseButton;

            private string lastPDFLocation;
            private bool continueLastPDFSelected;
            private string differentPDFName;
            /// <summary>
            /// Back-reference to the owning wizard, which holds the shared publishing state this
            /// page reads and writes.
            /// </summary>
            private PDFPublishingWizard wizard;

            public ContinuePublishingPage(PDFPublishingWizard b, StandardPage parentForm)
                : base(b, parentForm) {

                this.wizard = b;

                this.continueLastPDFTitleLabel = new FlatLabel();
                this.continueLastPDFTextLabel = new FlatLabel();
                this.continueLastPDFEdit = new FlatEdit();
                this.continueLastPDFRadioButton = new FlatRadioButton();
                this.viewPDFButton = new FlatButton();
                this.continueDifferentPDFTitleLabel = new FlatLabel();
                this.continueDifferentPDFTextLabel = new FlatLabel();
                this.continueDifferentPDFEdit = new FlatEdit();
                this.continueDifferentPDFRadioButton = new FlatRadioButton();
                this.browseButton = new FlatButton();

                // No last PDF path is known until loadControlsData runs, so the view button has
                // nothing to open before then.
                this.lastPDFLocation = null;
                // The page starts with the "continue last PDF" choice, matching the radio buttons'
                // initial checked states set in initStepPage.
                this.continueLastPDFSelected = true;
                this.differentPDFName = null;

                initStepPage();
                setLayout(0);

            }

            public override void loadControlsData() {
                // The saved choice picks the branch. In the "last PDF" branch the wizard's save
                // location is rebuilt from the initial save folder and the last file name.
                if (continueLastPDFSelected == true) {
                    continueLastPDFRadioButton.setChecked(true);
                    string lastPDFName = wizard.getLastPDFFileName();
                    // With no last file name there is nothing to continue into, so the save
                    // location is cleared and viewing is disabled.
                    if (lastPDFName == null || lastPDFName.Length <= 0) {
                        continueLastPDFEdit.setText("");
                        wizard.pdfSaveLocation = null;
                        viewPDFButton.setEnabled(false);
                    } 
                    else {
                        continueLastPDFEdit.setText(lastPDFName);

                        // For example, an initial save location "D" and a last name "a.pdf" give
                        // "D\a.pdf".
                        wizard.pdfSaveLocation = wizard.getInitialSaveLocation() + "\\" + lastPDFName;
                    }

                    // A separate snapshot of the path is kept for the view button. Later browsing
                    // in the other mode overwrites wizard.pdfSaveLocation, but the button still
                    // opens the last PDF.
                    lastPDFLocation = wizard.pdfSaveLocation == null ? null : string.Copy(wizard.pdfSaveLocation);
                }
                else {
                    continueDifferentPDFRadioButton.setChecked(true);
                    // In "different PDF" mode only the display name is restored. The full path
                    // already sits in wizard.pdfSaveLocation, where onBrosweClicked put it.
                    continueDifferentPDFEdit.setText(differentPDFName);
                }
            }

            public override void storeControlsData() {
                // The radio button state is the source of truth for which mode is stored.
                continueLastPDFSelected = continueLastPDFRadioButton.getChecked();

                if (continueLastPDFSelected == false) {
                    // The full path for a different PDF was already set by the browse handler, so
                    // only the shown name needs keeping here.
                    differentPDFName = continueDifferentPDFEdit.getText();
                }
                else {
                    // Switching back to the last PDF recomputes the target path and drops any name
                    // chosen for a different PDF, so a later load shows an empty field for it.
                    wizard.pdfSaveLocation = wizard.getInitialSaveLocation() + "\\" + wizard.getLastPDFFileName();
                    differentPDFName = null;
                    continueDifferentPDFEdit.setText("");
                }
            }

            public override void initUIScheme() {

            }

            public override bool isDataSufficient(string[] requiredDataMessage) {
                // The caller passes an array with at least one slot. It is cleared first, so a
                // stale message is never reported when the data passes.
                requiredDataMessage[0] = null;

                // Both edit boxes are read-only, so an empty field means no last PDF exists or
                // nothing was chosen with Browse. Either way the same invalid-file message is
                // returned.
                if (continueLastPDFRadioButton.getChecked() == true) {
                    if (continueLastPDFEdit.getText() == null ||
                        continueLastPDFEdit.getText().Length <= 0) {
                        requiredDataMessage[0] = PDFPublishingWizard.INVALID_FILE_NAME_OR_EXTENSION;
                        return false;
                    }
                }
                if (continueDifferentPDFRadioButton.getChecked() == true) {
                    if (continueDifferentPDFEdit.getText() == null ||
                        continueDifferentPDFEdit.getText().Length <= 0) {
                        requiredDataMessage[0] = PDFPublishingWizard.INVALID_FILE_NAME_OR_EXTENSION;
                        return false;
                    }
                }
                return true;
            }

            /// <summary>
            /// The page is part of the wizard only when the command was started as "continue
            /// publishing".
            /// </summary>
            public override bool isRequired() {
                bool val = 
                    (wizard.executedFrom == PublishPDFCommandFactory.CONTINUE_PUBLISHING);   
                return val;
            }

            public virtual void initStepPage() {

                continueLastPDFTitleLabel.setControlID("continueLastPDFTitleLabel");
                continueLastPDFTitleLabel.setEnabled(true);
                continueLastPDFTitleLabel.setTabStop(false);
                setControlLocation(continueLastPDFTitleLabel, new Point(12, 9));
                setControlSize(continueLastPDFTitleLabel, new Point(290, SPACE_BETWEEN_BLOCKS));
                continueLastPDFTitleLabel.setVisible(true);
                continueLastPDFTitleLabel.setText(LString.getLocalizedString("DLG_PDFPublishingWizard_Continue_Last_PDF1"));

                continueLastPDFTextLabel.setControlID("continueLastPDFTextLabel");
                continueLastPDFTextLabel.setEnabled(true);
                continueLastPDFTextLabel.setTabStop(false);
                setControlLocation(continueLastPDFTextLabel, new Point(15, 50));
                setControlSize(continueLastPDFTextLabel, new Point(333, 33));
                continueLastPDFTextLabel.setVisible(true);
                continueLastPDFTextLabel.setText(LString.getLocalizedString("DLG_PDFPublishingWizard_Continue_Last_PDF2"));

                continueLastPDFRadioButton.setControlID("continueLastPDFRadioButton");
                continueLastPDFRadioButton.setEnabled(true);
                // Tab indexes 0 to 5 run through the controls top to bottom, in the order last-PDF
                // radio, its edit, View, different-PDF radio, its edit, Browse.
                continueLastPDFRadioButton.setTabStop(true);
                continueLastPDFRadioButton.setTabIndex(0);
                setControlLocation(continueLastPDFRadioButton, new Point(18, 92));
                setControlSize(continueLastPDFRadioButton, new Point(14, 14));
                continueLastPDFRadioButton.setVisible(true);
                continueLastPDFRadioButton.setText("");
                // Starting checked agrees with continueLastPDFSelected being true in the
                // constructor. The handler then keeps the View button in step with this radio.
                continueLastPDFRadioButton.setChecked(true);
                continueLastPDFRadioButton.addOnCheckedChanged(new EventHandler(onContinueLastClicked));

                continueLastPDFEdit.setControlID("continueLastPDFEdit");
                continueLastPDFEdit.setAutoSize(false);
                continueLastPDFEdit.setEnabled(true);
                continueLastPDFEdit.setTabStop(true);
                continueLastPDFEdit.setTabIndex(1);
                setControlLocation(continueLastPDFEdit, new Point(38, 86));
                setControlSize(continueLastPDFEdit, new Point(191, 24));
                continueLastPDFEdit.setVisible(true);
                // Read-only, because the name always comes from the wizard's record of the last
                // PDF.
                continueLastPDFEdit.setReadOnly(true);
                continueLastPDFEdit.setMultiline(false);

                viewPDFButton.setControlID("continueLastPDFRadioButton");
                viewPDFButton.setEnabled(true);
                viewPDFButton.setTabStop(true);
                viewPDFButton.setTabIndex(2);
                setControlLocation(viewPDFButton, new Point(235, 86));
                setControlSize(viewPDFButton, new Point(113, 24));
                viewPDFButton.setVisible(true);
                viewPDFButton.setText(LString.getLocalizedString("DLG_PDFPublishingWizard_Continue_Last_PDF_View"));
                viewPDFButton.addOnClick(new EventHandler(onViewPDFClicked));

                continueDifferentPDFTitleLabel.setControlID("continueDifferentPDFTitleLabel");
                continueDifferentPDFTitleLabel.setEnabled(true);
                continueDifferentPDFTitleLabel.setTabStop(false);
                setControlLocation(continueDifferentPDFTitleLabel, new Point(12, 166));
                setControlSize(continueDifferentPDFTitleLabel, new Point(270, SPACE_BETWEEN_BLOCKS));
                continueDifferentPDFTitleLabel.setVisible(true);
                continueDifferentPDFTitleLabel.setText(LString.getLocalizedString("DLG_PDFPublishingWizard_Continue_Different_PDF1"));

                continueDifferentPDFTextLabel.setControlID("continueDifferentPDFTextLabel");
                continueDifferentPDFTextLabel.setEnabled(true);
                continueDifferentPDFTextLabel.setTabStop(false);
                setControlLocation(continueDifferentPDFTextLabel, new Point(15, 202));
                setControlSize(continueDifferentPDFTextLabel, new Point(WIZARD_HEIGHT, 32));
                continueDifferentPDFTextLabel.setVisible(true);
                continueDifferentPDFTextLabel.setText(LString.getLocalizedString("DLG_PDFPublishingWizard_Continue_Different_PDF2"));

                continueDifferentPDFRadioButton.setControlID("continueDifferentPDFRadioButton");
                continueDifferentPDFRadioButton.setEnabled(true);
                continueDifferentPDFRadioButton.setTabStop(true);
                continueDifferentPDFRadioButton.setTabIndex(3);
                setControlLocation(continueDifferentPDFRadioButton, new Point(18, 256));
                setControlSize(continueDifferentPDFRadioButton, new Point(14, 14));
                continueDifferentPDFRadioButton.setVisible(true);
                continueDifferentPDFRadioButton.setText("");
                continueDifferentPDFRadioButton.setChecked(false);
                continueDifferentPDFRadioButton.addOnCheckedChanged(new EventHandler(onContinueDifferentClicked));

                continueDifferentPDFEdit.setControlID("continueDifferentPDFEdit");
                continueDifferentPDFEdit.setAutoSize(false);
                continueDifferentPDFEdit.setEnabled(true);
                continueDifferentPDFEdit.setTabStop(true);
                continueDifferentPDFEdit.setTabIndex(4);
                setControlLocation(continueDifferentPDFEdit, new Point(38, 250));
                setControlSize(continueDifferentPDFEdit, new Point(191, 24));
                continueDifferentPDFEdit.setVisible(true);
                // Read-only, so a different PDF can only be chosen through the Browse dialog,
                // which also sets the full save path.
                continueDifferentPDFEdit.setReadOnly(true);
                continueDifferentPDFEdit.setMultiline(false);

                browseButton.setControlID("browseButton");
                // Disabled at first because the "different PDF" radio starts unchecked.
                // onContinueDifferentClicked enables it when that radio is checked.
                browseButton.setEnabled(false);
                browseButton.setTabStop(true);
                browseButton.setTabIndex(5);
                setControlLocation(browseButton, new Point(235, 250));
                setControlSize(browseButton, new Point(113, 24));
                browseButton.setVisible(true);
                browseButton.setText(LString.getLocalizedString("DLG_PDFPublishingWizard_Continue_Different_PDF_Browse"));
                browseButton.addOnClick(new EventHandler(onBrosweClicked));

                // Registers the page's controls as one array.
                setNewControls(
                    new Control[] {
                        continueLastPDFTitleLabel,
                        continueLastPDFTextLabel,
                        continueLastPDFEdit,
                        continueLastPDFRadioButton,
                        viewPDFButton,
                        continueDifferentPDFTitleLabel,
                        continueDifferentPDFTextLabel,
                        continueDifferentPDFEdit,
                        continueDifferentPDFRadioButton,
                        browseButton
                    }
                );
            }

            private void onBrosweClicked(Object source, Event e) {
                // The dialog opens at the current save target when there is one, otherwise at the
                // wizard's initial save location.
                string initialDir = (wizard.pdfSaveLocation != null) ? wizard.pdfSaveLocation : wizard.getInitialSaveLocation();
                string[] tempArray = showFileOpenDialog(".pdf", "PDF (*.pdf)|*.pdf|", 
                    1, initialDir, LString.getLocalizedString("DLG_PDFPublishingWizard_Continue_Different_PDF_FileOpen_Title"), false);

                // Only a single returned path is accepted. A null result or any other count leaves
                // the wizard state unchanged.
                if (tempArray != null && tempArray.Length == 1) {
                    wizard.pdfSaveLocation = tempArray[0];

                    if (wizard.pdfSaveLocation == null ||
                        wizard.pdfSaveLocation.Length <= 0) {

                        // An empty path shows a localized error. In that case the edit box and
                        // differentPDFName keep their previous values.
                        MessageBox.show(null, com.renvonix.executive.locale.LString.getLocalizedString("DLG_PDFPublishingWizard_Continue_Publishing_Invalid_File_Error"), 0);
                    }
                    else {
                        // One-element arrays act as output parameters for the path-splitting
                        // helper, which fills the folder, name and extension slots.
                        string[] folder = new string[1];
                        folder[0] = null;
                        string[] namePart = new string[1];
                        namePart[0] = null;
                        string[] extPart = new string[1];
                        extPart[0] = null;

                        wizard.getFolderPathFileNameAndExtensionFromCompletePath(wizard.pdfSaveLocation, folder, namePart, extPart);
                        // The name and extension are joined with a dot. If the helper returns
                        // "report" and "pdf", the edit box shows "report.pdf".
                        differentPDFName = namePart[0] + "." + extPart[0];
                        continueDifferentPDFEdit.setText(differentPDFName);
                        folder = null;
                        namePart = null;
                        extPart = null;
                    }
                }
            }

            /// <summary>
            /// Browse is usable only while the "different PDF" mode is selected.
            /// </summary>
            private void onContinueDifferentClicked(Object source, Event e) {
                browseButton.setEnabled(continueDifferentPDFRadioButton.getChecked());
            }

            private void onContinueLastClicked(Object source, Event e) {
                // View needs both the "last PDF" mode and a non-empty path snapshot from
                // loadControlsData. So it stays disabled when the wizard has no last PDF.
                viewPDFButton.setEnabled(continueLastPDFRadioButton.getChecked() == true &&
                                         lastPDFLocation != null &&
                                         lastPDFLocation.Length > 0);
            }

            private void onViewPDFClicked(Object source, Event e) {
                // Opens the snapshot path taken in loadControlsData, not the current
                // wizard.pdfSaveLocation. The result code is always handed to the wizard's
                // file-error display.
                int openPDFFileResult = wizard.mediator.openPDFFile(lastPDFLocation);
                wizard.displayFileIOError(openPDFFileResult);
            }
        }

        /**
         * The page showing input for text and template used for publishing
         */
        private partial class TextInputPage : PDFPublishingWizard.StepPage {

            private readonly int PAGETITLE = 0;
            private readonly int FOOTER = 1;
            private readonly int TEXT1 = 2;
            private readonly int TEXT2 = 3;

            FlatLabel inputTextLabel;
            FlatPictureBox templateImage;
            FlatLabel selectImageLabel;
            FlatEdit selectImageEdit;
            FlatButton browseButton;
            FlatButton fontButtonTitle;
            FlatEdit publishEditBoxTitle;
            FlatButton fontButtonFooter;
            FlatEdit publishEditBoxFooter;
            FlatButton fontButtonText1;
            FlatEdit publishEditBoxText1;
            FlatButton fontButtonText2;
            FlatEdit publishEditBoxText2;
            /// <summary>
            /// Starts at 0 in the constructor.
            /// </summary>
            int lastSelectedRadioButton;

            FlatTabControl tabControl;
            StandardTabPage titleTabPage;
            StandardTabPage footerTabPage;
            StandardTabPage bodyText1TabPage;
            StandardTabPage bodyText2TabPage;
            /// <summary>
            /// Starts at -1 in the constructor.
            /// </summary>
            public int lastSelectedTabIndex;
            /// <summary>
            /// True only while storeControlsData removes and re-adds tab pages, so the span of
            /// those tab changes can be told apart from the rest of the time.
            /// </summary>
            private bool isDestroyingControls;
            private PDFPublishingWizard wizard;

            public TextInputPage(PDFPublishingWizard b, StandardPage parentForm)
                : base(b, parentForm) {

                this.wizard = b;

                this.inputTextLabel = new FlatLabel();
                this.templateImage = new FlatPictureBox();
                this.selectImageLabel = new FlatLabel();
                this.selectImageEdit = new FlatEdit();
                this.browseButton = new FlatButton();
                this.fontButtonTitle = new FlatButton();
                this.publishEditBoxTitle = new FlatEdit();
                this.fontButtonFooter = new FlatButton();
                this.publishEditBoxFooter = new FlatEdit();
                this.fontButtonText1 = new FlatButton();
                this.publishEditBoxText1 = new FlatEdit();
                this.fontButtonText2 = new FlatButton();
                this.publishEditBoxText2 = new FlatEdit();
                this.lastSelectedRadioButton = 0;
                this.tabControl = new FlatTabControl();
                this.titleTabPage = new StandardTabPage();
                this.footerTabPage = new StandardTabPage();
                this.bodyText1TabPage = new StandardTabPage();
                this.bodyText2TabPage = new StandardTabPage();
                this.lastSelectedTabIndex = -1;
                this.isDestroyingControls = false;

                initStepPage();
                setLayout(0);
            }

            public override void loadControlsData() {
                TextInputPage _this = this;

                // The image-selection controls are shown only when selectedTemplate is 2049 or
                // 2048. For any other template they are hidden.
                bool showImageControls = (wizard.selectedTemplate == 2049 ||
                                          wizard.selectedTemplate == 2048);

                selectImageEdit.setVisible(showImageControls);
                selectImageLabel.setVisible(showImageControls);
                browseButton.setVisible(showImageControls);

                if (showImageControls == true) {
                    // Only the file name and extension of the chosen image are shown. If no image
                    // is set, the edit box keeps whatever text it already had.
                    if (wizard.imageToBePublished != null && wizard.imageToBePublished.Length > 0) {
                        string[] folder = new string[1];
                        string[] extPart = new string[1];
                        string[] namePart = new string[1];

                        wizard.getFolderPathFileNameAndExtensionFromCompletePath(wizard.imageToBePublished, folder, namePart, extPart);
                        selectImageEdit.setText(namePart[0] + "." + extPart[0]);
                    }
                }
                _this.setImageOfTemplate();

                // Template 2048 relabels the first body tab with the "Text2B" caption and drops
                // the title and footer tabs. Templates 4, 2049, 2050 and 3 keep every tab and use
                // the "Text2A" caption. Any other template drops the first body tab.
                // storeControlsData puts the removed tabs back.
                if (wizard.selectedTemplate == 2048) {
                    bodyText1TabPage.setText(LString.getLocalizedString("DLG_PDFPublishingWizard_Text2B"));

                    tabControl.remove(titleTabPage);
                    tabControl.remove(footerTabPage);
                }
                else if (wizard.selectedTemplate == 4) {
                    bodyText1TabPage.setText(LString.getLocalizedString("DLG_PDFPublishingWizard_Text2A"));
                }
                else if (wizard.selectedTemplate == 2049 ||
                         wizard.selectedTemplate == 2050 ||
                         wizard.selectedTemplate == 3) {
                    bodyText1TabPage.setText(LString.getLocalizedString("DLG_PDFPublishingWizard_Text2A"));
                }
                else {
                    tabControl.remove(bodyText1TabPage);
                }

                // After tabs may have been removed, the first remaining tab is selected, so the
                // selection never points at a removed page.
                tabControl.setSelectedIndex(0);
                publishEditBoxTitle.setText(wizard.PDFPageTitle);
                publishEditBoxFooter.setText(wizard.PDFFooter);
                // The mapping is crossed: the first body edit box shows wizard.PDFText2 and the
                // second shows wizard.PDFText1. The same crossing is used for fonts and colours,
                // and is mirrored in storeControlsData.
                publishEditBoxText1.setText(wizard.PDFText2);
                publishEditBoxText2.setText(wizard.PDFText1);

                publishEditBoxTitle.setFont(wizard.PDFPageTitleFont);
                publishEditBoxFooter.setFont(wizard.PDFFooterFont);
                publishEditBoxText1.setFont(wizard.PDFText2Font);
                publishEditBoxText2.setFont(wizard.PDFText1Font);

                publishEditBoxTitle.setForeColor(wizard.PDFPageTitleColor);
                publishEditBoxFooter.setForeColor(wizard.PDFFooterColor);
                publishEditBoxText1.setForeColor(wizard.PDFText2Color);
                publishEditBoxText2.setForeColor(wizard.PDFText1Color);
            }

            public override void storeControlsData() {
                // Text, font and colour go back through the same crossed mapping that
                // loadControlsData uses, so each wizard field round-trips to the control it came
                // from.
                wizard.PDFPageTitle = publishEditBoxTitle.getText();
                wizard.PDFFooter = publishEditBoxFooter.getText();
                wizard.PDFText2 = publishEditBoxText1.getText();
                wizard.PDFText1 = publishEditBoxText2.getText();

                wizard.PDFPageTitleFont = publishEditBoxTitle.getFont();
                wizard.PDFFooterFont = publishEditBoxFooter.getFont();
                wizard.PDFText2Font = publishEditBoxText1.getFont();
                wizard.PDFText1Font = publishEditBoxText2.getFont();

                wizard.PDFPageTitleColor = publishEditBoxTitle.getForeColor();
                wizard.PDFFooterColor = publishEditBoxFooter.getForeColor();
                wizard.PDFText2Color = publishEditBoxText1.getForeColor();
                wizard.PDFText1Color = publishEditBoxText2.getForeColor();

                isDestroyingControls = true;

                // These branches undo the tab removals made in loadControlsData, so the next load
                // starts from the same tabs whatever template was chosen.
                if (wizard.selectedTemplate == 2048) {
                    // Taking the first body tab out before re-adding the tabs makes it end up
                    // after the title and footer tabs.
                    tabControl.remove(bodyText1TabPage);

                    tabControl.add(titleTabPage);
                    tabControl.add(footerTabPage);
                    tabControl.add(bodyText1TabPage);
                }
                else if (wizard.selectedTemplate != 4 &&
                         wizard.selectedTemplate != 2049 &&
                         wizard.selectedTemplate != 2050 &&
                         wizard.selectedTemplate != 3) {

                    // This branch covers templates for which loadControlsData removed the first
                    // body tab, and puts it back.
                    tabControl.add(bodyText1TabPage);
                }

                isDestroyingControls = false;
            }

            public override void initUIScheme() {

            }

            public override bool isRequired() {
                // The page is used for every command start except publishing to HTML.
                bool val = 
                    (wizard.executedFrom != PublishPDFCommandFactory.PUBLISH_TO_HTML);   
                return val;
            }
        }
    }
}
