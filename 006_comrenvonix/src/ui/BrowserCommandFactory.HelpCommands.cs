/*
 * Help menu commands that open the browser's help file at different entry points. Each holds the
 * StandardBrowser it was built with and uses it as the parent of the help display. Each asks the
 * browser's help provider for the file on every execute, so a help file that changes later is used
 * without rebuilding the command.
 */
using com.renvonix.ui;
using com.renvonix.executive.locale;
using com.ms.wfc.ui;
using com.renvonix.drawing.app;
using com.renvonix.drawing.ui;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.renvonix.drawing.client;
using com.renvonix.engineering.client;
using com.renvonix.executive;

namespace com.renvonix.ui
{
    public abstract partial class BrowserCommandFactory : MenuCommand
    {
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute]
        public class HelpContentsCommand : BrowserCommandFactory.HelpMenuCommand
        {
            private StandardBrowser standardBrowser;

            public HelpContentsCommand(StandardBrowser standardBrowser)
            {
                this.standardBrowser = standardBrowser;
            }
            
            override public void execute()
            {
                new com.ms.wfc.app.Help();
                // The TABLEOFCONTENTS navigator opens the help file at its contents page.
                com.ms.wfc.app.Help.showHelp(this.standardBrowser, this.standardBrowser.getHelpProvider().getHelpFile(), com.ms.wfc.app.HelpNavigator.TABLEOFCONTENTS, null);
            }
        }
        
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute]
        public class HelpIndexCommand : BrowserCommandFactory.HelpMenuCommand
        {
            private StandardBrowser standardBrowser;

            public HelpIndexCommand(StandardBrowser standardBrowser)
            {
                this.standardBrowser = standardBrowser;
            }
            
            override public void execute()
            {
                new com.ms.wfc.app.Help();
                // Uses showHelpIndex rather than a navigator value, so the file opens at its
                // index.
                com.ms.wfc.app.Help.showHelpIndex(this.standardBrowser, this.standardBrowser.getHelpProvider().getHelpFile());
            }
        }
        
        [com.ms.vjsharp.cor.InnerAttribute]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public class HelpSearchCommand : BrowserCommandFactory.HelpMenuCommand
        {
            private StandardBrowser standardBrowser;

            public HelpSearchCommand(StandardBrowser standardBrowser)
            {
                this.standardBrowser = standardBrowser;
            }
            
            override public void execute()
            {
                new com.ms.wfc.app.Help();
                // The FIND navigator opens the same help file at its search page.
                com.ms.wfc.app.Help.showHelp(this.standardBrowser, this.standardBrowser.getHelpProvider().getHelpFile(), com.ms.wfc.app.HelpNavigator.FIND, null);
            }
        }
    }
}
