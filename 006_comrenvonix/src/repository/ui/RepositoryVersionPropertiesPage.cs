/*
 * Shows the properties of one stored version in a two-tab page: the first tab holds read-only
 * labels describing the item, and the second holds an editable comment box. A caller builds the
 * page, fills the labels and the starting comment through the public setters, and hands over the
 * owning dialog with setStandardDialog. Key events in the comment box compare the trimmed text
 * with the starting comment, and the first real difference latches a flag and asks the dialog to
 * re-check its OK button. When OK is pressed, processOk captures the final text, and getComment
 * then returns either the edited comment or the original.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.ms.wfc.app;
using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.ms.wfc;
using com.ms.wfc.data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.renvonix.ui;
using com.renvonix.executive.locale;
using java.util;

using java.text;
namespace com.renvonix.repository.ui{
    /// <summary>
    /// Page that takes part in a StandardDialog through the IDialogObserver callbacks canEnableOk,
    /// processOk and processCancel, and keeps the comment state those callbacks depend on.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/ui/IDialogObserver;")]
    public class RepositoryVersionPropertiesPage : com.renvonix.ui.StandardPage, com.renvonix.ui.IDialogObserver 

    {
        /// <summary>
        /// Owning dialog, set by setStandardDialog; it stays null until then, and
        /// checkCommentChanged skips the OK re-check while it is null.
        /// </summary>
        private com.renvonix.ui.StandardDialog dialog = null;
        /// <summary>
        /// Latch that is set once the edited comment first differs from the original and is never
        /// cleared, so OK stays enabled even if the user later types the original text back.
        /// </summary>
        private bool hasKeyBeenPressed = false;
		/// <summary>
		/// Comment as passed to setComment, kept untrimmed and possibly null; every change test
		/// compares against it.
		/// </summary>
		private System.String originalComment = null;
		/// <summary>
		/// Trimmed text of the comment box, or null when that text is empty; it is refreshed only
		/// by updateNewComment.
		/// </summary>
		private System.String newComment = null;
        
        private java.text.DateFormat dateFormatter = null;
        /// <summary>
        /// Localized placeholder shown whenever an author, time, name, location or size is missing;
        /// being readonly, it can only be assigned in the constructor.
        /// </summary>
        private readonly System.String UNKNOWN = null;

        /// <summary>
        /// When true the comment box is read-only and canEnableOk always returns false.
        /// </summary>
        private bool showReadOnly = false;
        /// <summary>
        /// Component container released in dispose after the base page.
        /// </summary>
        private com.ms.wfc.core.Container components = null;
        private com.renvonix.ui.FlatLabel size;
        private com.renvonix.ui.FlatLabel fileType;
        private com.renvonix.ui.FlatLabel location;
        private com.renvonix.ui.FlatLabel versionNumber;
        private com.renvonix.ui.FlatLabel createdBy;
        private com.renvonix.ui.FlatLabel creationTime;
        private com.renvonix.ui.FlatLabel lastAccessTime;
        private com.renvonix.ui.FlatLabel lastAccessedBy;
        private com.renvonix.ui.FlatGroupBox groupBox1;
        private com.renvonix.ui.FlatLabel itemName;
        private com.renvonix.ui.FlatLabel itemNameValue;
        private com.renvonix.ui.FlatLabel fileTypeValue;
        private com.renvonix.ui.FlatLabel locationValue;
        private com.renvonix.ui.FlatLabel sizeValue;
        private com.renvonix.ui.FlatLabel versionNumberValue;
        private com.renvonix.ui.FlatLabel creationTimeValue;
        private com.renvonix.ui.FlatLabel createdByValue;
        private com.renvonix.ui.FlatLabel lastAccessTimeValue;
        private com.renvonix.ui.FlatLabel lastAccessedByValue;
        private com.renvonix.ui.FlatTabControl tabControl1;
        private com.renvonix.ui.StandardTabPage general;
        private com.renvonix.ui.StandardTabPage versionProperties;
        private com.renvonix.ui.FlatEdit commentEdit;
        private com.renvonix.ui.FlatLabel commentLabel;
        private com.renvonix.ui.FlatLabel saveVersionLabel;

        /// <summary>
        /// Default constructor; builds an editable page.
        /// </summary>
        public RepositoryVersionPropertiesPage() :
            this(false)
        {
        }
        /// <summary>
        /// Builds every control, then lays them out, colours the page and links the comment label
        /// to the comment box.
        /// </summary>
        public RepositoryVersionPropertiesPage(bool showReadOnly):base()
        {
            // Field defaults are assigned here in the constructor rather than where the fields are
            // declared.
            this.hasKeyBeenPressed = false;
            this.dateFormatter = java.text.DateFormat.getDateTimeInstance(java.text.DateFormat.MEDIUM, java.text.DateFormat.MEDIUM, java.util.Locale.getDefault());
            this.UNKNOWN = com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_UNKNOWN");
            this.showReadOnly = false;
            this.components = new com.ms.wfc.core.Container();
            this.size = new com.renvonix.ui.FlatLabel();
            this.fileType = new com.renvonix.ui.FlatLabel();
            this.location = new com.renvonix.ui.FlatLabel();
            this.versionNumber = new com.renvonix.ui.FlatLabel();
            this.createdBy = new com.renvonix.ui.FlatLabel();
            this.creationTime = new com.renvonix.ui.FlatLabel();
            this.lastAccessTime = new com.renvonix.ui.FlatLabel();
            this.lastAccessedBy = new com.renvonix.ui.FlatLabel();
            this.groupBox1 = new com.renvonix.ui.FlatGroupBox();
            this.itemName = new com.renvonix.ui.FlatLabel();
            this.itemNameValue = new com.renvonix.ui.FlatLabel();
            this.fileTypeValue = new com.renvonix.ui.FlatLabel();
            this.locationValue = new com.renvonix.ui.FlatLabel();
            this.sizeValue = new com.renvonix.ui.FlatLabel();
            this.versionNumberValue = new com.renvonix.ui.FlatLabel();
            this.creationTimeValue = new com.renvonix.ui.FlatLabel();
            this.createdByValue = new com.renvonix.ui.FlatLabel();
            this.lastAccessTimeValue = new com.renvonix.ui.FlatLabel();
            this.lastAccessedByValue = new com.renvonix.ui.FlatLabel();
            this.tabControl1 = new com.renvonix.ui.FlatTabControl();
            this.general = new com.renvonix.ui.StandardTabPage();
            this.versionProperties = new com.renvonix.ui.StandardTabPage();
            this.commentEdit = new com.renvonix.ui.FlatEdit();
            this.commentLabel = new com.renvonix.ui.FlatLabel();
            this.saveVersionLabel = new com.renvonix.ui.FlatLabel();
            // showReadOnly must be set from the argument before initForm runs, because initForm
            // passes it to commentEdit.setReadOnly.
            this.setLocalizationMode(2);
            (this).showReadOnly = showReadOnly;
            (this).initForm();
            (this).setColorScheme();
            (this).commentEdit.setCaptionLabel((this).commentLabel);
            (this).setLayout(0);
        }
        /// <summary>
        /// Enables OK only after a real comment change has been seen and only when the page is
        /// editable; for example, a read-only page returns false even if the latch is set.
        /// </summary>
        public virtual bool canEnableOk(com.renvonix.ui.StandardDialog dialog)
        {
            return (((this).hasKeyBeenPressed && !(this).showReadOnly)?true:false);
        }
        /// <summary>
        /// Re-reads the comment box so newComment holds the final text for getComment; it always
        /// accepts.
        /// </summary>
        public virtual bool processOk(com.renvonix.ui.StandardDialog dialog)
        {
            (this).updateNewComment();
            return true;
        }
        /// <summary>
        /// Nothing to undo on cancel, since no state outside this page is changed before OK.
        /// </summary>
        public virtual void processCancel(com.renvonix.ui.StandardDialog dialog)
        {
        }
        /// <summary>
        /// Refreshes newComment, then decides as follows: both empty or null gives false; a
        /// non-empty new comment with a null original gives true; otherwise the result is the
        /// negation of a string equality test. For example, original "" and new "x" fall through to
        /// equals("", "x") and return true. Because only the new text is trimmed, an original "note
        /// " compared with unchanged box text becomes "note " against "note" and reports a change.
        /// </summary>
        public virtual bool hasCommentChanged()
        {
            (this).updateNewComment();
            return (
                (((this).originalComment == null || StringImpl.length((this).originalComment) <= 0) && ((this).newComment == null || StringImpl.length((this).newComment) <= 0))?false:
                ((this).newComment != null && StringImpl.length((this).newComment) > 0 && (this).originalComment == null)?true:
                StringImpl.equals((this).originalComment, (this).newComment)? false:true);
        }
        /// <summary>
        /// A changed comment that was cleared comes back as "" rather than null, so callers can
        /// tell it apart from an untouched comment; an unchanged comment returns originalComment,
        /// which may be null.
        /// </summary>
        public virtual System.String getComment()
        {
            return (((this).hasCommentChanged() == true)?(((this).newComment != null)?(this).newComment:""):(this).originalComment);
        }
        /// <summary>
        /// Paints the page with the shared style sheet's control background colour.
        /// </summary>
        public virtual void setColorScheme()
        {
            com.renvonix.ui.StyleSheet styles = com.renvonix.ui.StyleSheet.getSingleton();
            com.ms.wfc.ui.Color bgColor = styles.getControlBackgroundColor();

            (this).setBackColor(bgColor);
        }
        /// <summary>
        /// Records the baseline for change detection and shows it in the box; call it before the
        /// user types, or the comparison uses the wrong baseline.
        /// </summary>
        public virtual void setComment(System.String comment)
        {
            (this).originalComment = comment;
            (this).commentEdit.setText(comment);
        }
        /// <summary>
        /// Fills the "created by" and creation-time labels, showing the placeholder for a null or
        /// empty author and when TimeHelper returns no time.
        /// </summary>
        public virtual void setCreationAuthorAndTime(System.String author, java.util.Date date)
        {
            if (author == null || StringImpl.length(author) < 1)
            {
                (this).createdByValue.setText((this).UNKNOWN);
            }
            else
            {
                (this).createdByValue.setText(author);
            }

            // The date is converted to a WFC Time so its ToString supplies the displayed text.
            com.ms.wfc.app.Time creationTime = com.renvonix.utils.TimeHelper.dateToTime(date);

            if (creationTime == null)
            {
                (this).creationTimeValue.setText((this).UNKNOWN);
            }
            else
            {
                (this).creationTimeValue.setText(creationTime.ToString());
            }
        }
        /// <summary>
        /// Fills the general-tab labels. The item name, location and size fall back to the
        /// placeholder when they are null or empty, but the file type description is shown exactly
        /// as given.
        /// </summary>
        public virtual void setItemNameLocationSizeVersionNumberType(System.String itemName, System.String location, System.String size, int versionNumber, System.String fileTypeDescription)
        {
            // The parameter itself is replaced, so the label assignment below covers both cases.
            if (itemName == null || StringImpl.length(itemName) < 1)
            {
                itemName = (this).UNKNOWN;
            }

            (this).itemNameValue.setText(itemName);
            if (location == null || StringImpl.length(location) < 1)
            {
                location = (this).UNKNOWN;
            }

            (this).locationValue.setText(location);
            // Size arrives as a decimal byte count in text and is formatted for display only when
            // present.
            if (size == null || StringImpl.length(size) < 1)
            {
                (this).sizeValue.setText((this).UNKNOWN);
            }
            else
            {
                // Long.parseLong throws NumberFormatException for non-numeric text such as "12
                // KB", so callers must pass plain digits.
                long sizeLong = java.lang.Long.parseLong(size);

                (this).sizeValue.setText(com.renvonix.ui.ControlTextFormatter.getStringFromBytes(sizeLong));
            }

            (this).versionNumberValue.setText(new java.lang.Integer(versionNumber).ToString());
            (this).fileTypeValue.setText(fileTypeDescription);
        }
        /// <summary>
        /// Same pattern as setCreationAuthorAndTime, applied to the last-access labels.
        /// </summary>
        public virtual void setLastAccessedAuthorAndTime(System.String author, java.util.Date date)
        {
            if (author == null || StringImpl.length(author) < 1)
            {
                (this).lastAccessedByValue.setText((this).UNKNOWN);
            }
            else
            {
                (this).lastAccessedByValue.setText(author);
            }

            // A null result from TimeHelper selects the placeholder branch below.
            com.ms.wfc.app.Time lastAccessTime = com.renvonix.utils.TimeHelper.dateToTime(date);

            if (lastAccessTime == null)
            {
                (this).lastAccessTimeValue.setText((this).UNKNOWN);
            }
            else
            {
                (this).lastAccessTimeValue.setText(lastAccessTime.ToString());
            }
        }
        /// <summary>
        /// Stores the dialog so a comment change can ask it to re-evaluate canEnableOk.
        /// </summary>
        public virtual void setStandardDialog(com.renvonix.ui.StandardDialog dialog)
        {
            (this).dialog = dialog;
        }
        /// <summary>
        /// Both key events run the same check: KeyPress alone would not cover keys such as Delete,
        /// which edit text without raising it.
        /// </summary>
        private void onKeyPress(System.Object sender, com.ms.wfc.ui.KeyPressEvent e)
        {
            (this).checkCommentChanged();
        }
        /// <summary>
        /// KeyUp fires after the edit has changed the text, so this pass sees the new content.
        /// </summary>
        private void onKeyUp(System.Object sender, com.ms.wfc.ui.KeyEvent e)
        {
            (this).checkCommentChanged();
        }
        /// <summary>
        /// Acts only on the first change: after the latch is set, the short-circuit skips
        /// hasCommentChanged, so later keystrokes cost nothing and checkOk is called at most once
        /// per page.
        /// </summary>
        private void checkCommentChanged()
        {
            // hasCommentChanged also refreshes newComment as a side effect.
            if ((!(this).hasKeyBeenPressed && (this).hasCommentChanged() == true))
            {
                (this).hasKeyBeenPressed = true;
                // Without a dialog the latch is still set, so canEnableOk reports correctly
                // whenever it is later asked.
                if ((this).dialog != null)
                {
                    (this).dialog.checkOk();
                }
            }
        }
        /// <summary>
        /// Normalises the box text: leading and trailing whitespace is removed, and text that trims
        /// to nothing, such as "   ", is stored as null.
        /// </summary>
        private void updateNewComment()
        {
            System.String newComment = StringImpl.trim((this).commentEdit.getText());

            (this).newComment = ((StringImpl.length(newComment) <= 0)?null:newComment);
        }

        /// <summary>
        /// Releases the base page first and then the component container created in the
        /// constructor.
        /// </summary>
        public override void  dispose()
        {
            base.dispose();
            this.components.dispose();
        }
        /// <summary>
        /// Sets the title, help ID, sizes and positions of all controls, then builds the control
        /// tree. Captions sit at x=8 and values at x=176, with rows 24 pixels apart.
        /// </summary>
        private void  initForm()
        {
            this.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_VERSION_PROPERTIES"));
            this.setHelpID("Version_Properties");
            // Auto-scale base and client size are in pixels for the layout coordinates that
            // follow.
            this.setAutoScaleBaseSize(new com.ms.wfc.ui.Point(5, 13));
            this.setClientSize(new com.ms.wfc.ui.Point(442, 373));
            // Caption labels below get TabStop false, so keyboard focus skips them.
            this.size.setControlID("size");
            this.size.setLocation(new com.ms.wfc.ui.Point(8, 80));
            this.size.setSize(new com.ms.wfc.ui.Point(134, 18));
            this.size.setTabIndex(24);
            this.size.setTabStop(false);
            this.size.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_COMPRESSED_SIZE"));
            this.fileType.setControlID("fileType");
            this.fileType.setLocation(new com.ms.wfc.ui.Point(8, 32));
            this.fileType.setSize(new com.ms.wfc.ui.Point(134, 18));
            this.fileType.setTabIndex(17);
            this.fileType.setTabStop(false);
            this.fileType.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_FILE_TYPE"));
            this.location.setControlID("location");
            this.location.setLocation(new com.ms.wfc.ui.Point(8, 56));
            this.location.setSize(new com.ms.wfc.ui.Point(134, 18));
            this.location.setTabIndex(18);
            this.location.setTabStop(false);
            this.location.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_LOCATION_1"));
            this.versionNumber.setControlID("versionNumber");
            this.versionNumber.setLocation(new com.ms.wfc.ui.Point(8, 104));
            this.versionNumber.setSize(new com.ms.wfc.ui.Point(136, 18));
            this.versionNumber.setTabIndex(19);
            this.versionNumber.setTabStop(false);
            this.versionNumber.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_VERSION_NUMBER_1"));
            this.createdBy.setControlID("createdBy");
            this.createdBy.setLocation(new com.ms.wfc.ui.Point(8, 144));
            this.createdBy.setSize(new com.ms.wfc.ui.Point(83, 18));
            this.createdBy.setTabIndex(21);
            this.createdBy.setTabStop(false);
            this.createdBy.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_CREATED_BY"));
            this.creationTime.setControlID("creationTime");
            this.creationTime.setLocation(new com.ms.wfc.ui.Point(8, 168));
            this.creationTime.setSize(new com.ms.wfc.ui.Point(72, 18));
            this.creationTime.setTabIndex(20);
            this.creationTime.setTabStop(false);
            this.creationTime.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_CREATION_TIME"));
            this.lastAccessTime.setControlID("lastAccessTime");
            this.lastAccessTime.setLocation(new com.ms.wfc.ui.Point(8, 216));
            this.lastAccessTime.setSize(new com.ms.wfc.ui.Point(112, 18));
            this.lastAccessTime.setTabIndex(13);
            this.lastAccessTime.setTabStop(false);
            this.lastAccessTime.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_LAST_ACCESS_TIME"));
            this.lastAccessedBy.setControlID("lastAccessedBy");
            this.lastAccessedBy.setLocation(new com.ms.wfc.ui.Point(8, 192));
            this.lastAccessedBy.setSize(new com.ms.wfc.ui.Point(133, 18));
            this.lastAccessedBy.setTabIndex(14);
            this.lastAccessedBy.setTabStop(false);
            this.lastAccessedBy.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_LAST_ACCESSED_BY"));
            // An 8-pixel-high empty group box at y=128 acts as a divider between the item details
            // above and the author and time rows below.
            this.groupBox1.setControlID("groupBox1");
            this.groupBox1.setLocation(new com.ms.wfc.ui.Point(0, 128));
            this.groupBox1.setSize(new com.ms.wfc.ui.Point(432, 8));
            this.groupBox1.setTabIndex(16);
            this.groupBox1.setTabStop(false);
            this.groupBox1.setText("");
            this.itemName.setControlID("itemName");
            this.itemName.setLocation(new com.ms.wfc.ui.Point(8, 8));
            this.itemName.setSize(new com.ms.wfc.ui.Point(133, 18));
            this.itemName.setTabIndex(22);
            this.itemName.setTabStop(false);
            this.itemName.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_ITEM_NAME"));
            // Value labels start empty; the public setters fill them after construction.
            this.itemNameValue.setControlID("itemNameValue");
            this.itemNameValue.setLocation(new com.ms.wfc.ui.Point(176, 8));
            this.itemNameValue.setSize(new com.ms.wfc.ui.Point(248, 24));
            this.itemNameValue.setTabIndex(23);
            this.itemNameValue.setTabStop(false);
            this.itemNameValue.setText("");
            this.fileTypeValue.setControlID("fileTypeValue");
            this.fileTypeValue.setLocation(new com.ms.wfc.ui.Point(176, 32));
            this.fileTypeValue.setSize(new com.ms.wfc.ui.Point(248, 18));
            this.fileTypeValue.setTabIndex(0);
            this.fileTypeValue.setTabStop(false);
            this.fileTypeValue.setText("");
            this.locationValue.setControlID("locationValue");
            this.locationValue.setLocation(new com.ms.wfc.ui.Point(176, 56));
            this.locationValue.setSize(new com.ms.wfc.ui.Point(248, 18));
            this.locationValue.setTabIndex(1);
            this.locationValue.setTabStop(false);
            this.locationValue.setText("");
            this.sizeValue.setControlID("sizeValue");
            this.sizeValue.setLocation(new com.ms.wfc.ui.Point(176, 80));
            this.sizeValue.setSize(new com.ms.wfc.ui.Point(248, 18));
            this.sizeValue.setTabIndex(2);
            this.sizeValue.setTabStop(false);
            this.sizeValue.setText("");
            this.versionNumberValue.setControlID("versionNumberValue");
            this.versionNumberValue.setLocation(new com.ms.wfc.ui.Point(176, 104));
            this.versionNumberValue.setSize(new com.ms.wfc.ui.Point(248, 18));
            this.versionNumberValue.setTabIndex(3);
            this.versionNumberValue.setTabStop(false);
            this.versionNumberValue.setText("");
            this.creationTimeValue.setControlID("creationTimeValue");
            this.creationTimeValue.setLocation(new com.ms.wfc.ui.Point(176, 168));
            this.creationTimeValue.setSize(new com.ms.wfc.ui.Point(248, 24));
            this.creationTimeValue.setTabIndex(4);
            this.creationTimeValue.setTabStop(false);
            this.creationTimeValue.setText("");
            this.createdByValue.setControlID("createdByValue");
            this.createdByValue.setLocation(new com.ms.wfc.ui.Point(176, 144));
            this.createdByValue.setSize(new com.ms.wfc.ui.Point(248, 18));
            this.createdByValue.setTabIndex(5);
            this.createdByValue.setTabStop(false);
            this.createdByValue.setText("");
            this.lastAccessTimeValue.setControlID("lastAccessTimeValue");
            this.lastAccessTimeValue.setLocation(new com.ms.wfc.ui.Point(176, 216));
            this.lastAccessTimeValue.setSize(new com.ms.wfc.ui.Point(248, 18));
            this.lastAccessTimeValue.setTabIndex(11);
            this.lastAccessTimeValue.setTabStop(false);
            this.lastAccessTimeValue.setText("");
            this.lastAccessedByValue.setControlID("lastAccessedByValue");
            this.lastAccessedByValue.setLocation(new com.ms.wfc.ui.Point(176, 192));
            this.lastAccessedByValue.setSize(new com.ms.wfc.ui.Point(248, 18));
            this.lastAccessedByValue.setTabIndex(8);
            this.lastAccessedByValue.setTabStop(false);
            this.lastAccessedByValue.setText("");
            // The tab control fills most of the client area, and index 0 opens the general tab
            // first.
            this.tabControl1.setControlID("tabControl1");
            this.tabControl1.setSize(new com.ms.wfc.ui.Point(440, 360));
            this.tabControl1.setTabIndex(0);
            this.tabControl1.setText("tabControl1");
            this.tabControl1.setSelectedIndex(0);
            this.general.setControlID("general");
            this.general.setLocation(new com.ms.wfc.ui.Point(4, 25));
            this.general.setSize(new com.ms.wfc.ui.Point(432, 331));
            this.general.setTabIndex(0);
            this.general.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_GENERAL"));
            this.versionProperties.setControlID("versionProperties");
            this.versionProperties.setLocation(new com.ms.wfc.ui.Point(4, 25));
            this.versionProperties.setSize(new com.ms.wfc.ui.Point(432, 331));
            this.versionProperties.setTabIndex(1);
            this.versionProperties.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_PROPERTIES"));
            // Multiline box that accepts Return, so Enter inserts a line break instead of
            // triggering a dialog button.
            this.commentEdit.setControlID("commentEdit");
            this.commentEdit.setFont(com.ms.wfc.ui.Font.DEFAULT_GUI);
            this.commentEdit.setForeColor(com.ms.wfc.ui.Color.WINDOWTEXT);
            this.commentEdit.setLocation(new com.ms.wfc.ui.Point(0, 24));
            this.commentEdit.setSize(new com.ms.wfc.ui.Point(424, 296));
            this.commentEdit.setTabIndex(1);
            this.commentEdit.setText("");
            this.commentEdit.setMultiline(true);
            this.commentEdit.setAcceptsReturn(true);
            this.commentEdit.setBorderStyle(1);
            // Read-only mode blocks editing, and canEnableOk refuses OK anyway.
            this.commentEdit.setReadOnly(this.showReadOnly);
            // Handlers are bound by method name strings, so renaming onKeyUp or onKeyPress also
            // requires changing these strings.
            this.commentEdit.addOnKeyUp(new com.ms.wfc.ui.KeyEventHandler(this, "onKeyUp"));
            this.commentEdit.addOnKeyPress(new com.ms.wfc.ui.KeyPressEventHandler(this, "onKeyPress"));
            this.commentLabel.setControlID("commentLabel");
            this.commentLabel.setLocation(new com.ms.wfc.ui.Point(0, 8));
            this.commentLabel.setSize(new com.ms.wfc.ui.Point(184, 16));
            this.commentLabel.setTabIndex(0);
            this.commentLabel.setTabStop(false);
            this.commentLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_COMMENT"));
            // Empty label with no location set, added directly to the page beside the tab control.
            this.saveVersionLabel.setControlID("saveVersionLabel");
            this.saveVersionLabel.setSize(new com.ms.wfc.ui.Point(100, 23));
            this.saveVersionLabel.setTabIndex(1);
            this.saveVersionLabel.setTabStop(false);
            this.saveVersionLabel.setText("");
            // Builds the control tree from the top down: page, then tab control, then the two tab
            // pages, and finally each page's own controls.
            this.setNewControls(new com.ms.wfc.ui.Control[] { this.tabControl1, this.saveVersionLabel });
            this.tabControl1.setNewControls(new com.ms.wfc.ui.Control[] { this.general, this.versionProperties });
            // Every caption and value label lives on the general tab.
            this.general.setNewControls(new com.ms.wfc.ui.Control[] { this.itemName, this.fileType, this.location, this.size, this.versionNumber, this.creationTime, this.createdBy, this.lastAccessTime, this.lastAccessedBy, this.groupBox1, this.creationTimeValue, this.createdByValue, this.lastAccessTimeValue, this.lastAccessedByValue, this.itemNameValue, this.fileTypeValue, this.locationValue, this.sizeValue, this.versionNumberValue });
            // The comment box and its caption form the second tab; the constructor links the
            // caption to the box only after this tree exists.
            this.versionProperties.setNewControls(new com.ms.wfc.ui.Control[] { this.commentEdit, this.commentLabel });
        }
    }
}
