/*
 * Builds the design options dialog. show chooses either a single grid page or seven pages, the
 * constructor wraps each page in a StandardTabPage, and PageHelper opens the result modally.
 * OptionsMediator passes canCommit, cancel and commit to the pages in array order, and after a
 * commit it saves the user profile and refreshes geometry visibility for the current session. The
 * help ID tracks the selected tab by joining Design_Options with that tab's own help ID.
 */
using com.renvonix.design.client;
using com.renvonix.engineering.app;
using com.renvonix.engineering.client;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.utils;
using java.io;
using java.util;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using KeyEventHandler = com.ms.wfc.ui.KeyEventHandler;
using MouseEventHandler = com.ms.wfc.ui.MouseEventHandler;
using DialogResult = com.ms.wfc.ui.DialogResult;
using FormBorderStyle = com.ms.wfc.ui.FormBorderStyle;
using Menu = com.ms.wfc.ui.Menu;
using MenuItem = com.ms.wfc.ui.MenuItem;
using Point = com.ms.wfc.ui.Point;
using EditorBrowsable = System.ComponentModel.EditorBrowsableAttribute;
using EditorBrowsableState = System.ComponentModel.EditorBrowsableState;

namespace com.renvonix.design.app
{
		public class DesignOptionsPage : StandardTabControlPage
		{
				/// <summary>
				/// The constructor and OptionsMediator both read this array. Each entry must also
				/// be a Control, because the constructor casts it to build its tab, and array order
				/// sets tab order.
				/// </summary>
				private IOptionsPage[] pages;

				private DesignEditor editor;

				private Mediator mediator;

				private PageHelper helper;

				/// <summary>
				/// The mediator and helper are created before initForm and before any tab is added,
				/// so both are ready before the page is populated.
				/// </summary>
				private DesignOptionsPage(IOptionsPage[] pages, DesignEditor editor) : base()
				{
						DesignOptionsPage self = this;
						// The Mediator base is given a null MediatorContext.
						this.mediator = new DesignOptionsPage.OptionsMediator(this, null);
						this.helper = new DesignOptionsPage.OptionsPageHelper(this, this, mediator);
						base.setLocalizationMode(1);
						this.pages = pages;
						this.editor = editor;
						self.initForm();
						self.initResources();
						this.setHelpID("Design_Options");
						// Each page's text becomes its tab title. Its help ID is copied onto the
						// tab, where tabChanged later reads it.
						for (int i = 0; i < pages.Length; i++) {
								Control control = (Control)(object)pages[i];
								StandardTabPage tab = new StandardTabPage(control.getText());
								tab.setHelpID(((IOptionsPage)(object)control).getHelpID());
								tab.add(control);
								tab.setDock(5);
								this.addTab(tab);
						}
				}

				/// <summary>
				/// When showOnlyGridOptions is true, the dialog has one tab, the grid page. When it
				/// is false, there are seven tabs: general, grid, overlay, file, color scheme,
				/// import, recovery.
				/// </summary>
				public static void show(DesignEditor owner, bool showOnlyGridOptions)
				{
						DesignOptionsPage page = null;
						int count;
						if (showOnlyGridOptions) {
								count = 1;
								if (count >= 0) {
								} else {
										throw new java.lang.NegativeArraySizeException();
								}

								IOptionsPage[] gridPages = new IOptionsPage[count];
								// The grid page is built the same way in both branches, with
								// GridOptionsMediator(false) and the editor's context.
								gridPages[0] = new GridOptionsPage(new GridOptionsMediator(false), owner.getContext());
								page = new DesignOptionsPage(gridPages, owner);
						} else {
								count = 7;
								if (count >= 0) {
								} else {
										throw new java.lang.NegativeArraySizeException();
								}

								IOptionsPage[] allPages = new IOptionsPage[count];
								allPages[0] = new GeneralOptionsPage(new GeneralOptionsMediator(), owner.getContext());
								allPages[1] = new GridOptionsPage(new GridOptionsMediator(false), owner.getContext());
								allPages[2] = new OverlayOptionsPage(new OverlayOptionsMediator());
								allPages[3] = new FileOptionsPage(true, owner.getContext());
								allPages[4] = new ColorSchemePage(new ColorSchemeMediator("DESIGN_COLOR_SCHEME_KEY"));
								allPages[5] = new ImportOptionsPage(new ImportOptionsMediator());
								allPages[6] = new RecoveryOptionsPage(new RecoveryOptionsMediator(), owner.getContext());
								page = new DesignOptionsPage(allPages, owner);
						}

						// The dialog uses the helper built in the constructor, which wraps the
						// OptionsMediator that commits or cancels the pages.
						PageHelper.showPageInModalDialog(owner, page, page.helper, null);
				}

				/// <summary>
				/// Once the handle exists, the helper runs checkDialogOk, and tabChanged is called
				/// once by hand. This makes the help ID match the initially selected tab without
				/// waiting for a selection change event.
				/// </summary>
				[JavaFlags(4)]
				public override void onCreateHandle(Event @event)
				{
						DesignOptionsPage self = this;
						base.onCreateHandle(@event);
						this.helper.checkDialogOk();
						self.tabChanged(null, new Event());
				}

				private void initForm()
				{
						this.setSize(new Point(420, 422));
						this.setText(LString.getLocalizedString("Design_Options"));
						this.getTabControl().addOnSelectedIndexChanged(new EventHandler(this, "tabChanged"));
				}

				private void initResources()
				{
				}

				/// <summary>
				/// Example: a selected tab with help ID Grid sets Design_Options_Grid. A selected
				/// tab that is not a StandardTabPage leaves the previous help ID unchanged.
				/// </summary>
				private void tabChanged(object source, Event @event)
				{
						TabPage selected = this.getTabControl().getSelectedTab();
						if (selected is StandardTabPage) {
								StandardTabPage tab = (StandardTabPage)selected;
								this.setHelpID(new System.Text.StringBuilder().Append("Design_Options").Append("_").Append(tab.getHelpID()).ToString());
						}
				}

				[JavaFlags(32), InnerAttribute]
				public class OptionsMediator : Mediator
				{
						[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
						private DesignOptionsPage page;

						/// <summary>
						/// Stops at the first page that cannot commit, so later pages are not
						/// asked. With an empty array the result is true.
						/// </summary>
						public override bool canCommit()
						{
								for (int i = 0; i < page.pages.Length; i++) {
										if (!page.pages[i].canCommit()) {
												return false;
										}
								}

								return true;
						}

						[JavaFlags(4)]
						public override void cancelPendingChanges()
						{
								// Every page is told to cancel, whether or not it reports a
								// change.
								for (int i = 0; i < page.pages.Length; i++) {
										page.pages[i].cancelChanges();
								}
						}

						[JavaFlags(4)]
						public override void commitPendingChanges()
						{
								// Only pages that report hasChanged are committed. The profile
								// save and the geometry visibility update below run on every
								// commit, even when no page changed.
								for (int i = 0; i < page.pages.Length; i++) {
										if (page.pages[i].hasChanged()) {
												page.pages[i].commitChanges();
										}
								}

								com.renvonix.client.ClientContext.getSingleton().saveUserProfile();
								page.editor.getContext().getCurrentSession().updateGeometryVisibility();
						}

						public OptionsMediator(DesignOptionsPage outer, MediatorContext context) : base(context)
						{
								this.page = outer;
								if (outer == null) {
										ObjectImpl.getClass(outer);
								}
						}

						[JavaFlags(4227077), JavaThrownExceptions(new object[] {"1;java/lang/CloneNotSupportedException;"})]
						public override object MemberwiseClone()
						{
								ObjectImpl.clone(this);
								return base.MemberwiseClone();
						}

						[JavaFlags(4227073)]
						public override string ToString()
						{
								return ObjectImpl.jloToString(this);
						}
				}

				[JavaFlags(32), InnerAttribute]
				public class OptionsPageHelper : PageHelper
				{
						[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
						private DesignOptionsPage page;

						public override void updatePageHelper(object argument)
						{
						}

						public OptionsPageHelper(DesignOptionsPage outer, UserControl control, Mediator mediator) : base(control, mediator)
						{
								this.page = outer;
								if (outer == null) {
										ObjectImpl.getClass(outer);
								}
						}
				}
		}
}
