/*
 * Shows a repository object's notes in a list, with the selected note's text below it. The user
 * can add a note through an AddNoteDialog or delete the selected one, and both actions go straight
 * to the repository. The public constructors fill the list from a sequence of Note objects and
 * select the first. List clicks keep the text box and the delete button in step with the
 * selection. With showReadOnly set, add and delete start disabled and delete stays disabled on
 * selection. Failures from repository calls are passed to the application's problem reporter
 * instead of being thrown.
 */
using System;
using System.Resources;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
using com.renvonix.admin;
using com.renvonix.client;
using com.renvonix.ui;
using com.renvonix.utils;
using com.renvonix.executive.locale;
using com.renvonix.server;

namespace com.renvonix.repository.app {
public class NoteHistoryDialog : StandardPage {
	private IRepository repository;
	private RepositoryReference repoReference;
	/// <summary>
	/// When true, add and delete are disabled; noteListView_click reads it again so that selecting
	/// a note cannot re-enable delete.
	/// </summary>
	private bool showReadOnly = false;
	private com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
	private FlatListView noteListView;
	private FlatEdit noteEdit;
	private FlatButton deleteButton;
	private FlatButton addButton;
	private ColumnHeader columnHeader1;
	private ColumnHeader columnHeader2;
	private ColumnHeader columnHeader3;
	
	
	
	/// <summary>
	/// Only builds and places the controls. The public constructors call it first, then set the
	/// data and button states.
	/// </summary>
	private NoteHistoryDialog() {
		noteListView = new FlatListView();
		noteEdit = new FlatEdit();
		deleteButton = new FlatButton();
		addButton = new FlatButton();
		columnHeader1 = new ColumnHeader();
		columnHeader2 = new ColumnHeader();
		columnHeader3 = new ColumnHeader();
		setLocalizationMode(2);
		initForm();
		setLayout(0);
	}
	
	/// <summary>
	/// Opens the dialog in editable mode.
	/// </summary>
	public NoteHistoryDialog(IRepository repository, RepositoryReference repoReference, Sequence noteList) : this(repository, repoReference, noteList, false) {
	}
	
	public NoteHistoryDialog(IRepository repository, RepositoryReference repoReference, Sequence noteList, bool showReadOnly) : this() {
		this.showReadOnly = showReadOnly;
		deleteButton.setEnabled(!showReadOnly);
		addButton.setEnabled(!showReadOnly);
		setHelpID("Note_History");
		this.repository = repository;
		this.repoReference = repoReference;
		// Every element must be a Note. Rows are added in the order the sequence yields them.
		ForwardIterator iter = noteList.start();
		while (!iter.atEnd()) {
			Note note = (Note) iter.nextElement();
			addNoteToList(note);
		}
		// The first row is selected, focused and shown in the text box. With no notes, delete is
		// disabled even in editable mode.
		ListItem[] items = noteListView.getItems();
		if (items.Length > 0) {
			NoteListItem item = (NoteListItem) items[0];
			item.setSelected(true);
			item.setFocused(true);
			setNoteText(item.getNoteText());
		} else {
			deleteButton.setEnabled(false);
		}
	}
	
	/// <summary>
	/// Counts the list rows, so notes added through the dialog are included and deleted notes are
	/// not.
	/// </summary>
	public virtual int getNoteCount() {
		ListItem[] items = noteListView.getItems();
		return items.Length;
	}
	
	/// <summary>
	/// The note is created only when the add dialog ends with OK, in
	/// NoteHistoryDialogResultHandler.onOk. This handler does not check showReadOnly; the disabled
	/// button keeps it from being reached.
	/// </summary>
	private void addButton_click(Object source, Event e) {
		AddNoteDialog dialog = new AddNoteDialog();
		StandardDialog stDialog = new StandardDialog(this.getForm(), dialog);
		stDialog.showDialog(this.getForm(), new NoteHistoryDialogResultHandler(this, dialog));
	}
	
	private void addNoteToList(Note note) {
		NoteListItem item = new NoteListItem(this, note);
		noteListView.addItem(item);
	}
	
	/// <summary>
	/// Each selected note is destroyed in the repository before its row is removed. A failure on
	/// one note is reported, its row stays, and the loop continues. Afterwards the text is cleared
	/// and delete stays disabled until the next list click.
	/// </summary>
	private void deleteButton_click(Object source, Event e) {
		try {
			ListItem[] items = noteListView.getSelectedItems();
			for (int index = 0; index < items.Length; ++index) {
				try {
					NoteListItem item = (NoteListItem) items[index];
					UserContext userContext = com.renvonix.client.ClientContext.getSingleton().getUserContext();
					repository.destroyNote(userContext, repoReference, item.getNoteID());
					item.remove();
				} catch (Exception ex) {
					java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
					com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(t);
				}
			}
			noteEdit.clear();
			deleteButton.setEnabled(false);
		} catch (Exception ex) {
			java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
			com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(t);
		}
	}
	
	/// <summary>
	/// Only the first selected row is used; initForm turns multi-select off.
	/// </summary>
	private void noteListView_click(Object source, Event e) {
		try {
			ListItem[] items = noteListView.getSelectedItems();
			if (items.Length > 0) {
				NoteListItem item = (NoteListItem) items[0];
				setNoteText(item.getNoteText());
				deleteButton.setEnabled(!showReadOnly);
			} else {
				noteEdit.clear();
				deleteButton.setEnabled(false);
			}
		} catch (Exception ex) {
			java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
			com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(t);
		}
	}
	
	private void setNoteText(String text) {
		noteEdit.setText(text);
	}
	
	/// <summary>
	/// The designer component container is disposed after the base page.
	/// </summary>
	public override void dispose() {
		base.dispose();
		components.dispose();
	}
	
	public class NoteHistoryDialogResultHandler : com.renvonix.ui.DialogResultHandler {
		private NoteHistoryDialog parent;
		/// <summary>
		/// The repository returns the created note, which is appended as a row. The new row is not
		/// selected and the text box is left unchanged.
		/// </summary>
		public override void onOk() {
			try {
				com.renvonix.admin.UserContext uc = com.renvonix.client.ClientContext.getSingleton().getUserContext();
				Note note = parent.repository.addNote(uc, parent.repoReference, dialog.getSubject(), dialog.getNote());
				parent.addNoteToList(note);
			} catch (Exception x) {
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(x);
				com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(t);
			}
		}
		public readonly AddNoteDialog dialog;
		public NoteHistoryDialogResultHandler(NoteHistoryDialog parent, AddNoteDialog dialog) {
			this.parent = parent;
			this.dialog = dialog;
		}
	}
	// NOTE: The following code is required by the WFC Forms Designer
	// It can be modified using the Forms Designer.  
	// Do not modify it using the code editor.
	private void initForm() {
		// The note text box is multi-line and read-only, so notes can only be viewed here; new
		// text comes only through the add dialog. All controls have fixed pixel positions within a
		// 352 by 264 form.
		this.setSize(new Point(352, 264));
		this.setText(LString.getLocalizedString("Note_History"));
		noteEdit.setControlID("noteEdit");
		noteEdit.setLocation(new Point(8, 183));
		noteEdit.setSize(new Point(336, 72));
		noteEdit.setTabIndex(3);
		noteEdit.setText("");
		noteEdit.setMultiline(true);
		noteEdit.setReadOnly(true);
		noteEdit.setScrollBars(ScrollBars.VERTICAL);
		deleteButton.setControlID("deleteButton");
		deleteButton.setLocation(new Point(176, 153));
		deleteButton.setSize(new Point(75, 23));
		deleteButton.setTabIndex(2);
		deleteButton.setText(LString.getLocalizedString("DLG_MailboxTreeView_34"));
		deleteButton.setDialogResult(DialogResult.NONE);
		deleteButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "deleteButton_click"));
		addButton.setControlID("addButton");
		addButton.setLocation(new Point(88, 153));
		addButton.setSize(new Point(75, 23));
		addButton.setTabIndex(1);
		addButton.setText(LString.getLocalizedString("DLG_CustomOrientationDialog_401"));
		addButton.setDialogResult(DialogResult.NONE);
		addButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "addButton_click"));
		columnHeader1.setText(LString.getLocalizedString("DLG_NoteHistoryDialog_1227"));
		columnHeader1.setWidth(100);
		columnHeader2.setText(LString.getLocalizedString("DLG_CMApprovalPage_352"));
		columnHeader2.setWidth(97);
		columnHeader3.setText(LString.getLocalizedString("DLG_NoteHistoryDialog_1228"));
		columnHeader3.setWidth(135);
		noteListView.setControlID("noteListView");
		noteListView.setLocation(new Point(8, 8));
		noteListView.setSize(new Point(336, 136));
		noteListView.setTabIndex(0);
		noteListView.setText("");
		noteListView.setFullRowSelect(true);
		noteListView.setHideSelection(false);
		noteListView.setMultiSelect(false);
		noteListView.setView(com.ms.wfc.ui.View.REPORT);
		noteListView.setColumns(new ColumnHeader[] {columnHeader1, columnHeader2, columnHeader3});
		noteListView.addOnClick(new com.ms.wfc.core.EventHandler(this, "noteListView_click"));
		this.setNewControls(new Control[] {addButton, deleteButton, noteEdit, noteListView});
	}
	
	/// <summary>
	/// The first column shows the author. The sub-items give the note date and then its subject,
	/// matching the second and third column headers.
	/// </summary>
	private class NoteListItem : com.ms.wfc.ui.ListItem {
		public NoteListItem(NoteHistoryDialog b, Note note) : base(note.getAuthor()) {
			outer = b;
			this.note = note;
			java.text.DateFormat df = java.text.DateFormat.getDateTimeInstance(java.text.DateFormat.MEDIUM, java.text.DateFormat.MEDIUM, java.util.Locale.getDefault());
			df.setTimeZone(java.util.TimeZone.getDefault());
			String[] items;
			items = new String[2];
			// The shown date is the note date converted to a WFC Time and rendered with its
			// ToString.
			java.util.Date date = note.getDate();
			com.ms.wfc.app.Time time = TimeHelper.dateToTime(date);
			items[0] = time.ToString();
			items[1] = note.getSubject();
			setSubItems(items);
		}
		
		private Note note;
		private com.renvonix.repository.app.NoteHistoryDialog outer;
		
		/// <summary>
		/// deleteButton_click passes this ID to the repository to destroy the note.
		/// </summary>
		public virtual long getNoteID() {
			return note.getID();
		}
		
		public virtual String getNoteText() {
			return note.getNote();
		}
	}
} //end of class NoteHistoryDialog
} //end of root namespace com.renvonix.repository.app
