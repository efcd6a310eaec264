/*
 * Builds a small page with a one-line subject field, captioned by a label, above a scrolling
 * multiline note field. After the dialog ends, getSubject and getNote read the two texts straight
 * from the fields. The constructor runs initForm first, which places the three controls at fixed
 * pixel positions with empty text, and then sets the help topic and layout.
 */
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;

namespace com.renvonix.repository.app
{
	public class AddNoteDialog : StandardPage
	{
		private Container components = new Container();

		private FlatLabel subjectLabel = new FlatLabel();

		private FlatEdit subjectEdit = new FlatEdit();

		private FlatEdit noteEdit = new FlatEdit();

		public AddNoteDialog()
		{
			// The localization mode is set before initForm, which fetches its captions through
			// LString.
			setLocalizationMode(2);
			initForm();
			setHelpID("Add_New_Note");
			setLayout(0);
		}

		public virtual string getNote()
		{
			string note;
			note = noteEdit.getText();
			return note;
		}

		public virtual string getSubject()
		{
			string subject;
			subject = subjectEdit.getText();
			return subject;
		}

		private void onButtonClicked(object source, Event @event)
		{
			// The clicked button's own dialog result becomes the page's result, so the button
			// alone decides how the dialog ends.
			setDialogResult(((FlatButton)source).getDialogResult());
		}

		public override void dispose()
		{
			base.dispose();
			components.dispose();
		}

		private void initForm()
		{
			setSize(new Point(338, 116));
			setText(LString.getLocalizedString("Add_New_Note"));
			subjectLabel.setControlID("subjectLabel");
			subjectLabel.setLocation(new Point(4, 8));
			subjectLabel.setSize(new Point(76, 16));
			subjectLabel.setTabIndex(0);
			subjectLabel.setTabStop(false);
			subjectLabel.setText(LString.getLocalizedString("DLG_AddNoteDialog_1212"));
			subjectLabel.setTextAlign(17);
			subjectEdit.setControlID("subjectEdit");
			subjectEdit.setLocation(new Point(84, 4));
			subjectEdit.setSize(new Point(250, 20));
			subjectEdit.setTabIndex(1);
			subjectEdit.setText("");
			// The label becomes the field's caption, tying the two together.
			subjectEdit.setCaptionLabel(subjectLabel);
			noteEdit.setControlID("noteEdit");
			noteEdit.setLocation(new Point(4, 28));
			noteEdit.setSize(new Point(330, 80));
			noteEdit.setTabIndex(2);
			noteEdit.setText("");
			noteEdit.setMultiline(true);
			noteEdit.setScrollBars(2);
			// All three controls are registered in one call. Tab order comes from the tab indices
			// set above, not from this array's order.
			setNewControls(new Control[] {noteEdit, subjectEdit, subjectLabel});
		}
	}
}
