/*
 * Mode commands for a drawing browser, each with execute to act and isActive to report state. The
 * pan, zoom and zoom-rectangle commands switch the viewer's current listener. The view command
 * either creates a DrawingViewListener or, while sketching, restores the default listener. The
 * show-annotations, show-constraints and show-markups commands flip a context flag using the value
 * their own isActive last cached, so isActive must run before execute for the toggle to go the
 * right way. The docking-bar command reads its state afresh each time.
 */
using com.renvonix.ui;
using com.renvonix.drawing.app;
using com.renvonix.executive.locale;
using com.renvonix.ui.directX;
using com.renvonix.engineering.client;
using com.renvonix.engineering.app;

namespace com.renvonix.drawing.ui
{
    public partial class ViewCommandFactory
    {
        [com.ms.vjsharp.cor.InnerAttribute]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public class PanCommand : ViewCommandFactory.ModalCommand
        {
            public PanCommand(DrawingBrowser browser) : base(browser)
            {
            }
            
            override public void execute()
            {
                GeometryListener listener;
                // Running the command again while a pan listener is current calls activateLast on
                // it rather than constructing a second pan listener.
                listener = ViewCommandFactory.getViewer(this.browser).getCurrentListener();
                if (listener is DrawingPanListener)
                    listener.activateLast();
                else
                    new DrawingPanListener(ViewCommandFactory.getViewer(this.browser));
            }

            override public bool isActive()
            {
                bool active;
                active = ViewCommandFactory.getViewer(this.browser).getCurrentListener() is DrawingPanListener;
                return active;
            }
        }
        
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute]
        public class ViewListenerCommand : ViewCommandFactory.ModalCommand
        {
            public ViewListenerCommand(DrawingBrowser browser) : base(browser)
            {
            }
            
            override public void execute()
            {
                // While sketching, no DrawingViewListener is created; the viewer's default
                // listener is activated instead.
                if (this.browser.isSketching())
                    this.browser.getViewer().activateDefaultListener();
                else
                    new DrawingViewListener(ViewCommandFactory.getViewer(this.browser));
            }
            
            override public bool isActive()
            {
                bool active;
                active = ViewCommandFactory.getViewer(this.browser).getCurrentListener() is DrawingViewListener;
                return active;
            }
        }
        
        [com.ms.vjsharp.cor.InnerAttribute]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public class ShowAnnotationsCommand : ViewCommandFactory.ModalCommand
        {
            private DrawingBrowser drawingBrowser;
            /// <summary>
            /// Cached by isActive and false until isActive first runs, so an execute before that
            /// would switch annotations on whatever their real state.
            /// </summary>
            private bool isPropertyShown;

            public ShowAnnotationsCommand(DrawingBrowser browser, DrawingBrowser drawingBrowser) : base(browser)
            {
                this.drawingBrowser = drawingBrowser;
            }
            
            override public void execute()
            {
                this.drawingBrowser.getContext().setSystemProperty("Show Annotations", !this.isPropertyShown);
                // Unlike ShowMarkupsCommand, toggling annotations also clears the context's
                // selection.
                this.drawingBrowser.getContext().clearSelection();
            }
            
            override public bool isActive()
            {
                bool shown;
                this.isPropertyShown = shown = this.drawingBrowser.getContext().getShowStatus("Show Annotations");
                return shown;
            }
        }
        
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute]
        public class ShowConstraintsCommand : ViewCommandFactory.ModalCommand
        {
            private DrawingBrowser drawingBrowser;
            private bool isPropertyShown;

            public ShowConstraintsCommand(DrawingBrowser browser, DrawingBrowser drawingBrowser) : base(browser)
            {
                this.drawingBrowser = drawingBrowser;
            }
            
            override public void execute()
            {
                GeometryListener listener;
                // Short-circuit: when constraints are shown (cached true), they are turned off
                // without a dialog. When they are hidden, the confirmation dialog is shown, and
                // the change goes ahead for any result other than 7.
                if (this.isPropertyShown || FlatMessageBox.show((com.ms.wfc.ui.Form) this.drawingBrowser, LString.getLocalizedString("RENVONIX_CONSTRAINT_SYMBOLS_GENERATION"), LString.getLocalizedString("RENVONIX_DISPLAY_CONSTRAINT_SYMBOLS"), 68) != 7)
                {
                    listener = ViewCommandFactory.getViewer(this.drawingBrowser).getCurrentListener();
                    // A current BlockListener has its own context, so its constraint flag is set
                    // and its symbol display refreshed, in addition to the browser context below.
                    if (listener is BlockListener)
                    {
                        ((BlockListener)listener).getContext().setShowConstraints(!this.isPropertyShown);
                        ((BlockListener) listener).updateConstraintSymbolDisplay();
                    }
                    this.drawingBrowser.getContext().setShowConstraints(!this.isPropertyShown);
                }
            }
            
            override public bool isActive()
            {
                bool shown;
                this.isPropertyShown = shown = this.drawingBrowser.getContext().getShowConstraints();
                return shown;
            }
        }
        
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute]
        public class ShowLeftDockingBarCommand : ViewCommandFactory.ModalCommand
        {
            private DrawingBrowser drawingBrowser;

            public ShowLeftDockingBarCommand(DrawingBrowser browser, DrawingBrowser drawingBrowser) : base(browser)
            {
                this.drawingBrowser = drawingBrowser;
            }
            
            override public void execute()
            {
                // No cached flag: the docking bar's state is read at execution, so the toggle is
                // correct even if isActive has never been called.
                this.drawingBrowser.showLeftDockingBar(!this.drawingBrowser.isLeftDockingBarShowing());
            }
            
            override public bool isActive()
            {
                bool showing;
                showing = this.drawingBrowser.isLeftDockingBarShowing();
                return showing;
            }
        }
        
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute]
        public class ShowMarkupsCommand : ViewCommandFactory.ModalCommand
        {
            private DrawingBrowser drawingBrowser;
            private bool isPropertyShown;

            public ShowMarkupsCommand(DrawingBrowser browser, DrawingBrowser drawingBrowser) : base(browser)
            {
                this.drawingBrowser = drawingBrowser;
            }
            
            override public void execute()
            {
                // Toggles from the value cached by isActive, like the annotations command, but
                // leaves the selection untouched.
                this.drawingBrowser.getContext().setSystemProperty("Show Markups", !this.isPropertyShown);
            }
            
            override public bool isActive()
            {
                bool shown;
                this.isPropertyShown = shown = this.drawingBrowser.getContext().getShowStatus("Show Markups");
                return shown;
            }
        }
        
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute]
        public class ZoomCommand : ViewCommandFactory.ModalCommand
        {
            public ZoomCommand(DrawingBrowser browser) : base(browser)
            {
            }
            
            override public void execute()
            {
                GeometryListener listener;
                listener = ViewCommandFactory.getViewer(this.browser).getCurrentListener();
                // Same rule as pan: an existing zoom listener gets activateLast; otherwise a new
                // DrawingZoomListener is constructed for the viewer.
                if (listener is DrawingZoomListener)
                    listener.activateLast();
                else
                    new DrawingZoomListener(ViewCommandFactory.getViewer(this.browser));
            }
            
            override public bool isActive()
            {
                bool active;
                active = ViewCommandFactory.getViewer(this.browser).getCurrentListener() is DrawingZoomListener;
                return active;
            }
        }
        
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute]
        public class ZoomRectangleCommand : ViewCommandFactory.ModalCommand
        {
            public ZoomRectangleCommand(DrawingBrowser browser) : base(browser)
            {
            }
            
            override public void execute()
            {
                GeometryListener listener;
                listener = ViewCommandFactory.getViewer(this.browser).getCurrentListener();
                // Rectangle zoom follows the same reuse-or-create rule with
                // DrawingZoomRectangleListener.
                if (listener is DrawingZoomRectangleListener)
                    listener.activateLast();
                else
                    new DrawingZoomRectangleListener(ViewCommandFactory.getViewer(this.browser));
            }
            
            override public bool isActive()
            {
                bool active;
                active = ViewCommandFactory.getViewer(this.browser).getCurrentListener() is DrawingZoomRectangleListener;
                return active;
            }
        }
    }
}
