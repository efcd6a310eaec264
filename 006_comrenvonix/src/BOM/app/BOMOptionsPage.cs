/*
 * Builds the BOM Options dialog: a tab control holding three option pages, each wrapped in its own
 * tab, shown modally by show. The constructor puts all three pages into one OptionsPageMediator.
 * The nested OptionsPageHelper uses that mediator when OK is pressed, committing only if canCommit
 * allows it. The dialog's help ID follows the selected tab, because tabChanged combines the base
 * ID with that tab's own ID.
 */
#pragma warning disable 108
#pragma warning disable 162
#pragma warning disable 219
#pragma warning disable 642
#pragma warning disable 1591
using System;
namespace com.renvonix.BOM.app
{
#pragma warning disable 1591
  public class BOMOptionsPage : com.renvonix.ui.StandardTabControlPage
{
  private com.renvonix.BOM.app.BOMEditor editor;
  private readonly com.renvonix.ui.OptionsPageMediator mediator;
  private readonly com.renvonix.ui.PageHelper helper;
  /// <summary>
  /// The same array feeds the mediator and the tab-building loop, so the index order here is also
  /// the tab order.
  /// </summary>
  private readonly com.renvonix.ui.IOptionsPage[] pages;
  
  public BOMOptionsPage(com.renvonix.BOM.app.BOMEditor editor) : base()
  {
    com.renvonix.BOM.app.BOMOptionsPage page = this;
            this.setLocalizationMode(1);
    this.editor = editor;
    com.renvonix.ui.IOptionsPage[] optionPages;
    optionPages = new com.renvonix.ui.IOptionsPage[3];
    optionPages[0] = new com.renvonix.BOM.ui.GeneralOptionsPage();
    optionPages[1] = new com.renvonix.BOM.ui.BOMUnitOptionsPage(new com.renvonix.BOM.client.BOMUnitOptionsMediator(editor.getContext()));
    optionPages[2] = new com.renvonix.engineering.app.RecoveryOptionsPage(new com.renvonix.engineering.client.RecoveryOptionsMediator(), editor.getContext());
    this.pages = optionPages;
    // The order of these steps matters: the mediator is built from the pages field, so pages must
    // be assigned first, and the helper needs the finished mediator.
    this.mediator = new com.renvonix.ui.OptionsPageMediator(pages);
    this.helper = new com.renvonix.BOM.app.BOMOptionsPage.OptionsPageHelper(this, this, this.mediator);
    // initForm registers tabChanged on the tab control before any tab is added.
    page.initForm();
    this.setHelpID("BOM_Options");
    int i;
    i = 0;
    for (; (i < pages.Length); i++)
    {
      com.ms.wfc.ui.Control control;
      // Each page is cast to a Control, so every entry in pages must also be a control; otherwise
      // this cast throws InvalidCastException.
      control = (com.ms.wfc.ui.Control)pages[i];
      com.renvonix.ui.StandardTabPage tabPage;
      // The tab title comes from the page control's text. The tab also stores the page's help ID
      // so that tabChanged can read it back.
      tabPage = new com.renvonix.ui.StandardTabPage(control.getText());
      tabPage.setHelpID(((com.renvonix.ui.IOptionsPage)(control)).getHelpID());
                tabPage.@add(control);
      this.addTab(tabPage);
    }
    // This is called directly with null arguments so the help ID already matches the tab selected
    // when construction ends, without waiting for a selection change.
    page.tabChanged(null, null);
  }

  public static void show(com.renvonix.BOM.app.BOMEditor owner)
  {
    com.renvonix.BOM.app.BOMOptionsPage page;
    page = new com.renvonix.BOM.app.BOMOptionsPage(owner);
    com.renvonix.ui.PageHelper.showPageInModalDialog(owner, page, page.helper, null);
  }

  private void initForm()
  {
    this.setText(com.renvonix.executive.locale.LString.getLocalizedString("Options"));
    this.setSize(new com.ms.wfc.ui.Point(280, 130));
            this.getTabControl().addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "tabChanged"));
  }

  private void tabChanged(System.Object source, com.ms.wfc.core.Event event_)
  {
    com.ms.wfc.ui.TabPage selectedTab;
    selectedTab = this.getTabControl().getSelectedTab();
    if ((selectedTab is com.renvonix.ui.StandardTabPage))
    {
      com.renvonix.ui.StandardTabPage standardTab;
      standardTab = ((com.renvonix.ui.StandardTabPage)(selectedTab));
      // For example, a tab whose help ID is Units gives BOM_Options_Units. A selected tab that is
      // not a StandardTabPage leaves the previous help ID unchanged.
      this.setHelpID("BOM_Options" + "_" + standardTab.getHelpID());
    }
  }

  [com.ms.vjsharp.cor.JavaFlags(32)]
[com.ms.vjsharp.cor.InnerAttribute()]
  public class OptionsPageHelper : com.renvonix.ui.PageHelper
  {
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
[com.ms.vjsharp.cor.JavaFlags(32770)]
    private com.renvonix.BOM.app.BOMOptionsPage owner;
    
    public override void updatePageHelper(System.Object argument)
    {
    }

    /// <summary>
    /// OK is enabled unconditionally; the real check happens in processOk through canCommit.
    /// </summary>
    public override bool canEnableOk(com.renvonix.ui.StandardDialog dialog)
    {
      bool canEnable;
      canEnable = true;
      return canEnable;
    }

    public override bool processOk(com.renvonix.ui.StandardDialog dialog)
    {
      com.ms.wfc.ui.Cursor previousCursor;
      // The cursor is saved first so the finally block restores it on every path, including the
      // early return of false and any exception thrown by commit.
      previousCursor = dialog.getCursor();
      try
      {
                    dialog.setCursor(com.ms.wfc.ui.Cursor.WAIT);
        // When the mediator cannot commit, nothing is saved, and OK returns false so the
        // dialog stays open.
        if (this.getMediator().canCommit())
        {
          this.getMediator().commit();
        }
        else
        {
          return false;
        }
      }
      finally
      {
                    dialog.setCursor(previousCursor);
      }
      // This is reached only after commit has run without throwing.
      bool result;
      result = true;
      return result;
    }
    
    /// <summary>
    /// The UserControl and Mediator arguments are only forwarded to the PageHelper base
    /// constructor. BOMOptionsPage passes itself and its own mediator.
    /// </summary>
    public OptionsPageHelper(com.renvonix.BOM.app.BOMOptionsPage owner, com.ms.wfc.ui.UserControl dummy0, com.renvonix.utils.Mediator dummy1) : base(dummy0, dummy1)
    {
      this.owner = owner;
      if ((owner == null))
      {
        com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
      }
    }
  }
}
#pragma warning restore 1591
} // end of root namespace
