using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.renvonix.ui;

using com.renvonix.executive.locale ;


namespace com.renvonix.engineering.app
{
    /// <summary>
    /// A menu command that is specifically for sketches in the engineering module
    /// </summary>
    public abstract class SketchCommand : MenuCommand
    {
        private EngineeringBrowser engineeringBrowser;
        /// <summary>
        /// True if the command can be used in editing state (default is true)
        /// </summary>
        public bool queryEdit;
        /// <summary>
        /// The command performed by this object
        /// </summary>
        public abstract void execute(object argument);

        /// <summary>
        /// Create a SketchCommand
        /// </summary>
        /// <param name="engineeringBrowser">The engineering browser that executes the command</param>
        public SketchCommand(EngineeringBrowser engineeringBrowser)
        {
            // Held for the command's lifetime; execute and getAlerter both dereference it, so it
            // must not be null.
            this.engineeringBrowser = engineeringBrowser;
            // Commands default to being usable while editing; subclasses turn this off with
            // setQueryEdit.
            queryEdit = true;
        }

        /// <summary>
        /// @see MenuCommand#execute
        /// </summary>
        public override void execute()
        {
            // Routed through the browser rather than run directly, so the browser can decide when
            // to call execute(object).
            engineeringBrowser.executeSketchCommand(this);
        }

        public override Alerter getAlerter()
        {
            // A BlockListener means a block is being edited, so alerts go to the edit alerter;
            // otherwise the viewer's alerter is used.
            GeometryListener listener = engineeringBrowser.getViewer().getCurrentListener();
            Alerter alerter;
            if (listener is BlockListener)
                alerter = engineeringBrowser.getEditAlerter();
            else
                alerter = engineeringBrowser.getViewer().getAlerter();
            return alerter;
        }

        public override bool isStateful()
        {
            return true;
        }

        /// <summary>
        /// Sets the queryEdit flag
        /// </summary>
        /// <param name="value">The value to assign to the queryEdit flag</param>
        public virtual void setQueryEdit(bool value)
        {
            queryEdit = value;
        }
    }
}
