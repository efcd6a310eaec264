/*
 * Dialog page for editing a datum annotation's name and leader, bound to the datum mediator held
 * by the owner's engineering context. The constructor builds the controls, applies colors, then
 * binds to the mediator and fills the fields. initForm must run before initMediator because
 * initMediator hands the mediator to the leader box that initForm creates. Typing upper-cases the
 * name, sends it to the mediator, and turns the text red when it is refused. The nested helper
 * refreshes or cancels the page when the mediator changes, and commits the annotation on OK.
 */
using System;
using System.ComponentModel;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
using com.renvonix.utils;
using com.renvonix.ui;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.engineering.app;
using com.renvonix.geometry;
using com.renvonix.client;
using com.renvonix.executive.locale;

namespace com.renvonix.engineering.app
{
  public class DatumAnnotationPage : StandardPage
  {
    /// <summary>
    /// Read once, when the class loads, from the style sheet singleton, so every page uses the same
    /// background.
    /// </summary>
    private static com.ms.wfc.ui.Color DIALOG_BACKGROUND = com.renvonix.ui.StyleSheet.getSingleton().getDialogBackgroundColor();


    private DatumMediator mediator;
    private PageHelper helper;
    private EngineeringBrowser owner;
    /// <summary>
    /// Set while populateDialog writes the name, so the text-changed handler ignores edits the page
    /// makes itself.
    /// </summary>
    private bool insideChange;

    [JavaFlags(0)]
    public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();

    private FlatEdit datumEdit = new FlatEdit();
    private FlatLabel datumLabel = new FlatLabel();
    private LeaderBox leaderBox;


    public DatumAnnotationPage(EngineeringBrowser owner)
      : base()
    {
      this.setLocalizationMode(2);
      this.owner = owner;
      // initForm creates leaderBox, which initMediator then needs, so this call order must be
      // kept.
      this.initForm();
      this.initUIScheme();
      this.initMediator();
      this.setHelpID(com.renvonix.executive.locale.LString.getLocalizedString("DLG_DatumAnnotationPage_ID"));
      this.setLayout(0);
    }

    public static void show(EngineeringBrowser owner)
    {
      DatumAnnotationPage page = new DatumAnnotationPage(owner);
      // Modifying an existing annotation uses the default dialog form; creating a new one passes
      // the extra argument 12.
      bool isModifying = ((IEngineeringWorkspaceEditor)owner).getEngineeringContext().getDatumMediator().isModifyingAnnotation();
      if (isModifying)
        PageHelper.showPageInDialog(owner, page, page.helper);
      else
        PageHelper.showPageInDialog(owner, page, page.helper, 12);
    }

    public override void dispose()
    {
      base.dispose();
      this.components.dispose();
      // Clears the links to the shared mediator and owner once the base and the components are
      // disposed.
      this.mediator = null;
      this.owner = null;
    }

    [JavaFlags(4)]
    public override void onCreateHandle(Event e)
    {
      base.onCreateHandle(e);
      // The OK state is checked once the window handle exists, so the button matches the
      // mediator's state from the start.
      this.helper.checkDialogOk();
    }

    private void initMediator()
    {
      // The mediator comes from the owner's engineering context. Its annotation is made clean
      // before the leader box and the helper are bound and the fields are filled.
      this.mediator = ((IEngineeringWorkspaceEditor) this.owner).getEngineeringContext().getDatumMediator();
      ((AnnotationMediator) this.mediator).ensureCleanAnnotation();
      this.leaderBox.setMediator(this.mediator);
      this.helper = new DatumAnnotationPage.DatumPageHelper(this, this, (Mediator) this.mediator);
      this.populateDialog();
    }

    private void initUIScheme()
    {
      this.setBackColor(DatumAnnotationPage.DIALOG_BACKGROUND);
      this.datumEdit.setCaptionLabel(this.datumLabel);
    }

    private void onDatumEditChanged(object source, Event e)
    {
      // Skips the writes that populateDialog makes, so a refresh does not send the mediator's own
      // name back to it.
      if (this.insideChange)
        return;
      // For example, typing "a1" sends "A1". If setName refuses it, the text turns red; otherwise
      // it goes back to the normal window text color.
      bool nameAccepted = this.mediator.setName(StringImpl.toUpperCase(this.datumEdit.getText()));
      ((Control) this.datumEdit).setForeColor(!nameAccepted ? com.ms.wfc.ui.Color.RED : com.ms.wfc.ui.Color.WINDOWTEXT);
    }

    private void populateDialog()
    {
      this.insideChange = true;
      string name = ((DatumAnnotation) (object) ((AnnotationMediator) this.mediator).getAnnotation()).getName();
      // The text is replaced only when it differs, and the old selection bounds are restored so a
      // refresh while typing keeps the cursor in place.
      if (!StringImpl.equals(this.datumEdit.getText(), name))
      {
        int selectionStart = this.datumEdit.getSelectionStart();
        int selectionEnd = this.datumEdit.getSelectionEnd();
        ((Control) this.datumEdit).setText(name);
        this.datumEdit.setSelectionStart(selectionStart);
        this.datumEdit.setSelectionEnd(selectionEnd);
      }
      // The leader box is refreshed on every call, even when the name is unchanged.
      this.leaderBox.populateBox((AnnotationMediator) this.mediator);
      this.insideChange = false;
    }

    private void initForm()
    {
      this.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_DatumAnnotationPage_Title"));
      this.setAutoScaleBaseSize(new com.ms.wfc.ui.Point(5, 13));
      this.setClientSize(new com.ms.wfc.ui.Point(262, 134));
      this.datumLabel.setControlID("datumLabel");
      ((Control) this.datumLabel).setLocation(new com.ms.wfc.ui.Point(8, 46));
      ((Control) this.datumLabel).setSize(new com.ms.wfc.ui.Point(84, 13));
      ((Control) this.datumLabel).setTabStop(false);
      ((Control) this.datumLabel).setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_DatumAnnotationPage_datumLabel"));
      this.datumLabel.setTextAlign(17);
      ((Control) this.datumLabel).setTabIndex(0);
      this.datumEdit.setControlID("datumEdit");
      ((Control) this.datumEdit).setLocation(new com.ms.wfc.ui.Point(8, 72));
      ((Control) this.datumEdit).setSize(new com.ms.wfc.ui.Point(50, 23));
      ((Control) this.datumEdit).setTabIndex(1);
      ((Control) this.datumEdit).setText("");
      this.datumEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler((object) this, "onDatumEditChanged"));
      // Built here rather than as a field initializer because it needs owner, which the
      // constructor has already set. It receives the negation of is2DWorkspace.
      this.leaderBox = new LeaderBox(!this.owner.is2DWorkspace());
      ((Control) this.leaderBox).setLocation(new com.ms.wfc.ui.Point(94, 8));
      ((Control) this.leaderBox).setSize(new com.ms.wfc.ui.Point(164, 118));
      ((Control) this.leaderBox).setTabIndex(2);
      ((Control) this.leaderBox).setTabStop(false);
      ((Control) this.leaderBox).setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_AnnotationFinishPage_864"));
      // The controls are added in tab order: label, edit, then leader box.
      Control[] newControls = new Control[3];
      newControls[0] = (Control) this.datumLabel;
      newControls[1] = (Control) this.datumEdit;
      newControls[2] = (Control) this.leaderBox;
      this.setNewControls(newControls);
    }

    [InnerAttribute]
    [JavaFlags(32)]
    public class DatumPageHelper : PageHelper
    {
      [EditorBrowsable(EditorBrowsableState.Never)]
      [JavaFlags(32770)]
      private DatumAnnotationPage page;

      public DatumPageHelper(DatumAnnotationPage page, UserControl control, Mediator mediator)
        : base(control, mediator)
      {
        this.page = page;
      }

      public override void updatePageHelper(object argument)
      {
        // An inactive mediator cancels the dialog instead of refreshing it. In either case the OK
        // state is checked again afterward.
        if (this.page.mediator.isActive())
          this.page.populateDialog();
        else
          this.processCancel(this.getDialog());
        this.page.helper.checkDialogOk();
      }

      public override bool processOk(StandardDialog dialog)
      {
        this.page.mediator.commitCurrentAnnotation();
        return true;
      }

      public override bool canEnableOk(StandardDialog dialog)
      {
        // Whether OK may be enabled follows the mediator's canCommit result.
        return this.page.mediator.canCommit();
      }
    }
  }
}
