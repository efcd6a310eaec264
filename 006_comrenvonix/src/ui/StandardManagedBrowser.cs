/*
 * Provides an abstract browser that holds a separate command browser, which callers can read or
 * replace. Its protected constructor supplies a new AdapterSelector, an empty Panel as the primary
 * control and no left controls.
 */
using com.renvonix.utils;

namespace com.renvonix.ui 
{
    abstract public class StandardManagedBrowser : StandardBrowser 
    {
        private StandardBrowser commandBrowser;

        private StandardManagedBrowser
        (
            StandardBrowser commandBrowser,
            AdapterSelector selector,
            com.ms.wfc.ui.Control primaryControl,
            com.ms.wfc.ui.Control[] leftControls
        )
            : base( selector, primaryControl, leftControls, null ) 
        {
            this.commandBrowser = null;
            // Assigning through the virtual setter means a subclass override of setCommandBrowser
            // runs during construction, before the subclass's own constructor body.
            setCommandBrowser( commandBrowser );
        }

        /// <summary>
        /// A managed browser whose contents are an empty panel that the subclass fills (getContents), with no left
        /// controls.
        /// </summary>
        protected StandardManagedBrowser( StandardBrowser commandBrowser )
            : this( commandBrowser, new AdapterSelector(), new com.ms.wfc.ui.Panel(), new com.ms.wfc.ui.Control[0] )
        {
        }

        virtual public StandardBrowser getCommandBrowser()
        {
            return commandBrowser;
        }

        virtual public void setCommandBrowser( StandardBrowser commandBrowser )
        {
            this.commandBrowser = commandBrowser;
        }
    }
}
