/*
 * Shows a dialog page with a rich-text editor for a redline's note, kept in sync with the
 * engineering context's RedlineMediator in both directions. Edits push the editor's RTF into the
 * mediator. Mediator updates reach NotePageHelper, which copies the note back into the editor,
 * closes the dialog once text is no longer required, or cancels it once the mediator is inactive.
 * The insideChange flag keeps the editor from being rewritten with its own text while a user edit
 * is being sent.
 */
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.wfc.core;
using com.ms.wfc.ui;

namespace com.renvonix.engineering.app
{
  public partial class RedlineNotePage : SymbolInsertionPage
  {
    private RedlineMediator mediator;

    private PageHelper helper;

    private StandardBrowser owner;

    private bool insideChange;

    private Container components;

    private FlatRichEdit textNoteEdit;

    private FlatLabel textNoteLabel;

    private FlatLabel hintText;

    /// <summary>
    /// initMediator casts owner to IEngineeringWorkspaceEditor, so owner must be assigned before it
    /// runs. The editor becomes the symbol receiver only after initForm has configured it.
    /// </summary>
    private RedlineNotePage(StandardBrowser owner)
    {
      RedlineNotePage _this = this;
      components = new Container();
      textNoteEdit = new FlatRichEdit();
      textNoteLabel = new FlatLabel();
      hintText = new FlatLabel();
      setLocalizationMode(2);
      this.owner = owner;
      _this.initForm();
      setSymbolReceiver(textNoteEdit);
      _this.initMediator();
      setHelpID("REDLINE_NOTE");
      setLayout(0);
    }

    public static void showPage(StandardBrowser owner)
    {
      RedlineNotePage page = new RedlineNotePage(owner);
      PageHelper.showPageInDialog(owner, page, page.helper);
      page.textNoteEdit.focus();
    }

    /// <summary>
    /// The text-change handler is detached first, so no editor change reaches onTextChangeForNote
    /// after the mediator is released below.
    /// </summary>
    public override void dispose()
    {
      textNoteEdit.removeOnTextChanged(new EventHandler(this, "onTextChangeForNote"));
      base.dispose();
      components.dispose();
      mediator = null;
      owner = null;
    }

    [JavaFlags(4)]
    public override void onCreateHandle(Event @event)
    {
      RedlineNotePage _this = this;
      base.onCreateHandle(@event);
      helper.checkDialogOk();
      mediator.setNoteText(mediator.getNoteText());
      _this.initText();
    }

    private void initMediator()
    {
      mediator = ((IEngineeringWorkspaceEditor) owner).getEngineeringContext().getRedlineMediator();
      helper = new NotePageHelper(this, this, mediator);
    }

    private void initText()
    {
    }

    /// <summary>
    /// The flag covers the whole mediator call, so a notification that comes back through
    /// setNoteText during it leaves the editor untouched.
    /// </summary>
    private void onTextChangeForNote(object source, Event @event)
    {
      insideChange = true;
      mediator.setNoteText(textNoteEdit.getRTF());
      insideChange = false;
    }

    /// <summary>
    /// While the editor has focus the dialog stops handling Return, so Enter adds a line in the
    /// multiline editor; leaving the editor restores it. The dialog may still be null here.
    /// </summary>
    private void onNoteTextEditEnter(object source, Event @event)
    {
      StandardDialog dlg = helper.getDialog();
      dlg?.setHandleReturn(false);
    }

    private void onNoteTextEditLeave(object source, Event @event)
    {
      StandardDialog dlg = helper.getDialog();
      dlg?.setHandleReturn(true);
    }

    private void setNoteText(string text)
    {
      if (!insideChange)
      {
        textNoteEdit.setRTF(text);
      }
    }

    private void initForm()
    {
      setSize(new Point(319, 243));
      setText(LString.getLocalizedString("DLG_REDLINE_NOTE"));
      textNoteLabel.setControlID("textNoteLabel");
      textNoteLabel.setLocation(new Point(8, 8));
      textNoteLabel.setSize(new Point(80, 16));
      textNoteLabel.setTabIndex(0);
      textNoteLabel.setTabStop(false);
      textNoteLabel.setText(LString.getLocalizedString("DLG_RedlineNotePage_1102"));
      textNoteLabel.setTextAlign(17);
      textNoteEdit.setControlID("textNoteEdit");
      textNoteEdit.setLocation(new Point(8, 28));
      textNoteEdit.setSize(new Point(302, 180));
      textNoteEdit.setTabIndex(1);
      textNoteEdit.setRTF("");
      textNoteEdit.setMultiline(true);
      textNoteEdit.setTabStop(true);
      textNoteEdit.setFont(STANDARD_FONT);
      textNoteEdit.setAcceptsReturn(true);
      textNoteEdit.setScrollBars(ScrollBars.BOTH);
      textNoteEdit.setWordWrap(false);
      textNoteEdit.addOnTextChanged(new EventHandler(this, "onTextChangeForNote"));
      textNoteEdit.addOnEnter(new EventHandler(this, "onNoteTextEditEnter"));
      textNoteEdit.addOnLeave(new EventHandler(this, "onNoteTextEditLeave"));
      textNoteEdit.setCaptionLabel(textNoteLabel);
      hintText.setControlID("hintText");
      hintText.setLocation(new Point(8, 220));
      hintText.setSize(new Point(302, 16));
      hintText.setTabIndex(2);
      hintText.setTabStop(false);
      hintText.setBold(true);
      hintText.setText(LString.getLocalizedString("REDLINENOTE_HINT"));
      hintText.setTextAlign(17);
      setNewControls(new Control[3]
        {
          hintText,
          textNoteLabel,
          textNoteEdit
        });
    }

    [Inner]
    [JavaFlags(32)]
    public class NotePageHelper : PageHelper
    {
      [JavaFlags(32770)]
      private RedlineNotePage notePage;

      /// <summary>
      /// Cancels when the mediator is inactive, closes when text is no longer required, and
      /// otherwise refreshes the editor. The OK state is rechecked in every case.
      /// </summary>
      public override void updatePageHelper(object argument)
      {
        if (!notePage.mediator.isActive())
        {
          processCancel(getDialog());
        }
        else if (!notePage.mediator.getRequiresText())
        {
          getDialog().close();
        }
        else
        {
          notePage.setNoteText(notePage.mediator.getNoteText());
        }
        checkDialogOk();
      }

      /// <summary>
      /// Cancellation is forwarded only while text is required. Once it is not, cancel requests are
      /// ignored here, and updatePageHelper closes the dialog instead.
      /// </summary>
      public override void processCancel(StandardDialog dialog)
      {
        if (notePage.mediator.getRequiresText())
        {
          base.processCancel(dialog);
        }
      }

      public NotePageHelper(RedlineNotePage notePage, UserControl control, Mediator source)
        : base(control, source)
      {
        this.notePage = notePage;
      }
    }
  }
}
