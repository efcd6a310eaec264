/*
 * Shows a tabbed dialog that hosts two sub-pages, item type defaults and folder settings, and both
 * of them share one mediator. The constructor sets up the tab control, builds the pages, wraps
 * each page in a StandardTabPage that carries the page's help ID, and enlarges the dialog so the
 * largest page fits under the tab strip. Whenever the selection changes, and once when the handle
 * is created, the dialog's help ID becomes "Item_Policies_" plus the selected tab's help ID.
 */
using System;
using com.renvonix.ui;
using com.renvonix.executive.locale;
using com.ms.wfc.ui;
using com.ms.wfc.core;
using EventHandler = com.ms.wfc.core.EventHandler;

namespace com.renvonix.repository.app
{
    public partial class AdvancedSecurityPage : StandardPage
    {
        public AdvancedSecurityPage( AdvancedSecurityMediator mediator ) : base()
        {
            setLocalizationMode( 1 );
            this.mediator = mediator;
            this.InitForm();
            this.initPages();
            
            int tabHeight = FlatTabControl.getTabHeight();
            
            for( int i=0; i<pages.Length; i++ )
            {
                Control page = pages[i];
                StandardTabPage newPage = new StandardTabPage( page.getText() );
                // The cast always succeeds, because pages is declared as StandardPage[].
                newPage.setHelpID( ((StandardPage)page).getHelpID() );
                
                // The dialog only grows and never shrinks. For example, a page 240 high under a
                // 24-pixel tab strip needs 264, so a dialog shorter than that is set to 264.
                if( page.getHeight()+tabHeight > this.getHeight() )
                {
                    this.setHeight( page.getHeight()+tabHeight );
                }
                
                if( page.getWidth() > this.getWidth() )
                {
                    this.setWidth( page.getWidth() );
                }
                
                newPage.add( page );
                newPage.setDock( DockStyle.FILL);
                tabControl.add( newPage );
            }
            tabControl.invalidate();
        }
        
        public override void onCreateHandle( Event e )
        {
            base.onCreateHandle( e );
            // onTabChanged is called directly so the help ID matches the tab selected at creation,
            // without waiting for a selection change.
            onTabChanged( null, new Event() );
        }
        
        private void onTabChanged( Object source, Event e )
        {
            TabPage selectedTab = tabControl.getSelectedTab();
            
            // Any tab that is not a StandardTabPage leaves the current help ID unchanged; every
            // tab added in the constructor is one.
            if( selectedTab is StandardTabPage )
            {
                StandardTabPage tab = (StandardTabPage)selectedTab;
                setHelpID( "Item_Policies" + "_" + tab.getHelpID() );
            }
        }
        
        /// <summary>
        /// The two tabs of the dialog: the item type defaults (policy per item type) and the
        /// folder settings, both working on the same mediator.
        /// </summary>
        private void initPages()
        {
            pages = new StandardPage[] { new ItemTypeDefaultsPage( mediator ), new FolderSettingsPage( mediator ) };
        }

        private void InitForm()
        {
            this.setText( LString.getLocalizedString( "Item_Policies" ) );
            this.setClientSize( new Point( 375, 225 ) );
            
            tabControl.setControlID( "tabControl" );
            tabControl.setDock( DockStyle.FILL );
            tabControl.setTabIndex( 0 );
            tabControl.setText( "" );
            tabControl.addOnSelectedIndexChanged( new EventHandler( this.onTabChanged ) );
            this.setNewControls( new Control[] {this.tabControl} );
        }
        private StandardPage[] pages;
        private AdvancedSecurityMediator mediator;
        private FlatTabControl tabControl = new FlatTabControl();
    }
}
