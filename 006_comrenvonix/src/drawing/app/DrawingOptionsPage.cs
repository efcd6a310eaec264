/*
 * Builds a tabbed options dialog for the drawing browser. show picks either a single grid options
 * page or four pages (general, grid, file, recovery), then opens the result modally. The
 * constructor wraps each page in a StandardTabPage that carries that page's help ID and hands the
 * pages to an OptionsPageMediator. Whenever the selected tab changes, and once when the handle is
 * created, the dialog's help ID is rebuilt from the selected tab.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.renvonix.drawing.client;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.utils;
using Point = com.ms.wfc.ui.Point;
using EventHandler = com.ms.wfc.core.EventHandler;

namespace com.renvonix.drawing.app
{
	public	class DrawingOptionsPage : StandardTabControlPage
	{
		private static readonly Bitmap previewImage = (Bitmap) LImage.getLocalizedImage("ABOUTBOX");
		private IOptionsPage[] pages;
		private OptionsPageMediator mediator;
		private PageHelper helper;
		
		private DrawingOptionsPage(IOptionsPage[] pages) : base()
		{
			mediator = new OptionsPageMediator(this.pages);
			
			// Created before setLocalizationMode and initForm. The helper's updatePageHelper does
			// nothing, so it only links the dialog to the mediator.
			helper = new OptionsPageHelper(this, this, mediator);
			this.setLocalizationMode(2);
			this.pages = pages;
			mediator.setPages(pages);
			initForm();
			this.initResources();
			this.setHelpID("Drawing_Options");
			
			// Each entry must also be a Control, or the cast throws InvalidCastException. The tab
			// title comes from the page's text, and the tab's help ID from the page's getHelpID.
			for (int i = 0; i < pages.Length; i++)
			{
				Control subPage = (Control) pages[i];
				StandardTabPage tabPage = new StandardTabPage(subPage.getText());
				tabPage.setHelpID(((IOptionsPage) subPage).getHelpID());
				tabPage.add(subPage);
				this.addTab(tabPage);
			} // end of for (int i = 0; i < pages.Length; i++)
		} //DrawingOptionsPage
		
		// Shows either only the grid options or the full set of drawing options
		public static void  show(DrawingBrowser owner, Boolean showOnlyGridOptions)
		{
			DrawingOptionsPage page = null;

			if(showOnlyGridOptions)
			{
				// In this variant the dialog has a single grid tab.
				IOptionsPage[] pages = new IOptionsPage[1]
														  {
															  new com.renvonix.engineering.app.GridOptionsPage(new com.renvonix.engineering.client.GridOptionsMediator(true),  owner.getContext())
														  }; 
				page = new DrawingOptionsPage(pages);
			}
			else
			{
				// The tabs appear in array order: general, grid, file, recovery.
				IOptionsPage[] pages = new IOptionsPage[4]
														  {
															  new GeneralDrawingOptionsPage(new com.renvonix.design.app.GeneralOptionsMediator()),
															  new com.renvonix.engineering.app.GridOptionsPage(new com.renvonix.engineering.client.GridOptionsMediator(true),  owner.getContext()),
															  new com.renvonix.design.app.FileOptionsPage(false, owner.getContext()),
															  new com.renvonix.engineering.app.RecoveryOptionsPage(new com.renvonix.engineering.client.RecoveryOptionsMediator(), owner.getContext())
														  };
				page = new DrawingOptionsPage(pages);
			}
			// Opens the page modally with its own helper, which handles the OK button state.
			PageHelper.showPageInModalDialog(owner, page, page.helper, null);
		} //show

		[JavaFlags(4)]
		public override void  onCreateHandle(Event event_Renamed)
		{
			base.onCreateHandle(event_Renamed);
			helper.checkDialogOk();
			// Runs the tab handler once by hand, because no selection-change event fires for the
			// tab that is first selected.
			this.tabChanged(null, new Event());
		} //onCreateHandle
		
		private void  initForm()
		{
			this.setSize(new Point(282, 172));
			this.setText(LString.getLocalizedString("Options"));

            getTabControl().addOnSelectedIndexChanged(new EventHandler(this, "tabChanged"));
		} //initForm
		
		private void  initResources()
		{
		} //initResources
		
		private void  tabChanged(Object source, Event event_Renamed)
		{
			TabPage tabPage = getTabControl().getSelectedTab();
			if (tabPage is StandardTabPage)
			{
				StandardTabPage tab = (StandardTabPage) tabPage;
				// Prefixes the tab's help ID. For example, a tab with help ID "Grid" gives
				// "Drawing_Options_Grid". Tabs that are not StandardTabPage leave the previous
				// help ID in place.
				this.setHelpID("Drawing_Options" + "_" + tab.getHelpID());
			} // end of if (tabPage is StandardTabPage)
		} //tabChanged

        [InnerAttribute]
            [JavaFlags(32)]
            public class OptionsPageHelper : PageHelper
            {
                [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
                [JavaFlags(32770)]
                private DrawingOptionsPage owner;
                public override void  updatePageHelper(Object argument)
                {
                } //updatePageHelper
                
                public OptionsPageHelper(DrawingOptionsPage b, UserControl dummy0, Mediator dummy1) : base(dummy0, dummy1)
                {
                    this.owner = b;
                } //OptionsPageHelper
            } //InnerClass
        } //DrawingOptionsPage
}
