/*
 * Provides the design layer of the engineering browser: it holds a design context, keeps a list of
 * context viewers and refreshes them when the design changes. The constructor registers a
 * SelectionAlertForwarder on the context's current selection, so each selection change reaches
 * this browser's selection alerter. ViewerRebroadcaster handles design updates: it forces an
 * adapter for the root design, then passes the update to each registered viewer, moving the call
 * onto the viewer's control thread through UpdateContextViewerInvoker when that control requires
 * it. terminate shuts down viewers, clears adapters and drops the context, so getContext and
 * getEngineeringContext return null afterwards.
 */
using System;
using System.ComponentModel;
using com.ms.lang;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
using com.renvonix.app;
using com.renvonix.design.client;
using com.renvonix.engineering.app;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;
using com.renvonix.net.collaboration;
using com.renvonix.ui;
using com.renvonix.utils;
using java.util;
namespace com.renvonix.design.ui{
    /// <summary>
    /// Subclasses supply the concrete browser; the base constructor receives an adapter selector
    /// built from the same design context.
    /// </summary>
    public abstract class DesignBrowser:com.renvonix.engineering.app.EngineeringBrowser
    {
        /// <summary>
        /// Viewers in the order addViewer received them; terminate and the rebroadcaster walk them
        /// in that order.
        /// </summary>
        private Sequence viewers;

        private com.renvonix.design.client.DesignContext context;

        /// <summary>
        /// Bound by name to the private updateContextViewer, so a viewer can be updated on its
        /// control's own thread.
        /// </summary>
        private readonly DesignBrowser.UpdateContextViewerInvoker updateContextViewerInvoker;
        /// <summary>
        /// Registered with the context in the constructor; it forwards selection changes to this
        /// browser's selection alerter.
        /// </summary>
        private com.renvonix.utils.SelectionObserver selectionObserver;

        /// <summary>
        /// The context field is set before the observer is registered, and the observer reaches the
        /// alerter only through this browser.
        /// </summary>
        public DesignBrowser(com.renvonix.design.client.DesignContext  context, com.ms.wfc.ui.Control primaryControl, com.ms.wfc.ui.Control[]  contents, com.renvonix.ui.StandardBrowser.CreationProperties  creationProps, com.renvonix.engineering.ui.EditorPluginFactory editorPluginFactory, bool  canEdit): base(context, DesignAdapterSponsorFactory.newSelector(context), primaryControl, contents, creationProps, editorPluginFactory, canEdit)
        {   viewers = new com.fenvovio.jgl.Array();
            updateContextViewerInvoker = new UpdateContextViewerInvoker(this, "updateContextViewer");
            selectionObserver = new SelectionAlertForwarder(this);
            this.context = context;
            context.addCurrentSelectionObserver(selectionObserver);
        }

        [JavaFlags(17)]
        public sealed override void  addViewer(com.renvonix.engineering.ui.ContextViewer  viewer)
        {
            viewers.add(viewer);
        }
        [JavaFlags(17)]
        public sealed override com.renvonix.engineering.client.EngineeringContext  getEngineeringContext()
        {
            return this.context;
        }

        [JavaFlags(17)]
        public sealed override object  getWorkspaceProperty(System.String  key)
        {
            return context.getWorkspaceProperty(key);
        }
        [JavaFlags(17)]
        public sealed override com.renvonix.ui.StandardBrowser  getStandardBrowser()
        {
            return this;
        }
        /// <summary>
        /// A new mediator is built on every call, so the scheme returned is the one current for the
        /// design key at call time, not a cached copy.
        /// </summary>
        public override com.renvonix.utils.ColorScheme  getColorScheme()
        {
            ColorSchemeMediator csm = new ColorSchemeMediator("DESIGN_COLOR_SCHEME_KEY");
            return csm.getCurrentColorScheme();
        }
        [JavaFlags(17)]
        public com.renvonix.design.client.DesignContext  getContext()
        {
            return this.context;
        }
        [JavaFlags(17)]
        public com.renvonix.design.client.DesignInstance  getCurrentDesign()
        {
            return context.getCurrentDesign();
        }
        [JavaFlags(17)]
        public IDesignSession  getCurrentSession()
        {
            return context.getCurrentSession();
        }

        [JavaFlags(17)]
        public com.renvonix.design.client.DesignInstance  getRootDesign()
        {
            return context.getRootDesign();
        }
        [JavaFlags(17)]
        public IDesignSession  getRootSession()
        {
            return context.getRootSession();
        }
        public virtual Sequence  getContextViewers()
        {
            return viewers;
        }
        public override void  terminate()
        {
            {
                // Only viewers that still report a listener context are terminated; the rest are
                // skipped but stay in the list.
                for (ForwardIterator iter = viewers.start(); !iter.atEnd(); )
                {
                    ContextViewer viewer = (ContextViewer)iter.nextElement();
                    if (viewer.getListenerContext() != null)
                        viewer.terminate();
                }
            }
            
            // Adapters are cleared before the base shutdown runs, and the context is dropped last.
            getAdapterSelector().clearAdapters();
            base.terminate();
            context = null;
        }

        /// <summary>
        /// Target of updateContextViewerInvoker; it is also called directly when the viewer's
        /// control is already on the calling thread.
        /// </summary>
        private void  updateContextViewer(ContextViewer  viewer, System.Object  argument)
        {
            viewer.updateContextViewer(argument);
        }

        /// <summary>
        /// A null design is ignored; otherwise an adapter is forced for the design and cast to
        /// TreeAdapter, so the selector must return a tree adapter here, and its descendants are
        /// then requested.
        /// </summary>
        private void  adaptDesign(com.renvonix.design.client.DesignInstance  design)
        {
            if (design != null)
            {
                TreeAdapter adapter = (TreeAdapter) getAdapterSelector().forceAdapter(design);
                adapter.getDescendants();
            }
        }
        
        /// <summary>
        /// Updates any context that depends on the design.
        /// </summary>
        [JavaFlags(33)]
        [com.ms.vjsharp.cor.InnerAttribute]
        public class ViewerRebroadcaster : DesignObserver
        {
            [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private DesignBrowser browser;

            /// <summary>
            /// The browser is passed in explicitly because the nested class holds no implicit
            /// reference to its outer instance.
            /// </summary>
            [JavaFlags(4)]
            public ViewerRebroadcaster(DesignBrowser a, com.renvonix.design.client.DesignContext  context):base(context)
            {
                browser = a;
                if (a == null)
                    ObjectImpl.getClass(a);
            }
            
            public override void  updateDesignObserver(com.renvonix.design.client.DesignContext  sender, System.Object  argument)
            {
                // Locking the sender serializes this handler for one context, so two updates on
                // the same context do not interleave their cursor and progress steps.
                lock (sender)
                {
                    // Only an event whose notes include a surface insert gets the wait cursor and
                    // progress reporting; any other argument just refreshes the viewers.
                    bool hadInsertNote = false; //see if the event is a design event that has caused new datums...
                    {
                        if (argument is IDesignEvent)
                            hadInsertNote = sender.hasInsertSurfaceAddNote(((IDesignEvent) argument).getObservations().getAllNotes());
                    }
                    ClientShell c = null;
                    bool progressStarted = false;
                    // The busy context is fetched only for insert events, matching the only case
                    // where progress can start.
                    IBusyBodyContextObject bctx = (hadInsertNote == false) ? null : sender.getEngineeringSession().getBusyBodyContext();
                    if (hadInsertNote && browser.getStandardBrowser() != null)
                    {
                        c = (ClientShell)browser.getStandardBrowser().getCommandShell();
                        if (c != null)
                            c.setCursor(Cursor.WAIT);
                        int M = browser.viewers.size();
                        // Progress is shown only with two or more viewers; a single viewer updates
                        // without a progress bar.
                        if (M > 1)
                        {
                            int[] NS = new int[M];
                            // just divide equally
                            int i0 = java.lang.Math.round(100 / M);
                            for (int I0 = 0; I0 < M; ++I0)
                            {
                                NS[I0] = i0;
                            }
                            BusyBodyManager.start(bctx, NS);
                            progressStarted = true;
                        }
                    }
                    // The root design's adapter is forced before any viewer updates, so viewers
                    // see its descendants already requested.
                    browser.adaptDesign(sender.getRootDesign());
                    {
                        for (ForwardIterator iter = browser.viewers.start(); !iter.atEnd(); )
                        {
                            ContextViewer viewer = (ContextViewer)iter.nextElement();
                            Control vc = viewer.getControl();
                            if (progressStarted)
                            {
                                // One progress slot is consumed per viewer, including viewers
                                // skipped below for having no control handle.
                                BusyBodyManager.consume(bctx);
                                // The progress text depends only on whether the viewer is an
                                // explorer; every other viewer kind gets the scene-builder text.
                                if (viewer is ContextExplorer)
                                {
                                    BusyBodyManager.setProgressText(bctx, LString.getLocalizedString("DLG_DesignExplorer_757"));
                                }
                                else
                                {
                                    BusyBodyManager.setProgressText(bctx, LString.getLocalizedString("DLG_DesignSceneBuilder_757"));
                                }
                            }
                            // A viewer whose control has no window handle yet gets no update for
                            // this event.
                            if (vc.getHandleCreated())
                            {
                                if (vc.getInvokeRequired())
                                {
                                    // The invoker carries the viewer and argument to
                                    // updateContextViewer on the control's thread.
                                    vc.invokeAsync(browser.updateContextViewerInvoker, new System.Object[] { viewer, argument });
                                }
                                else
                                {
                                    browser.updateContextViewer(viewer, argument);
                                }
                            }
                        }
                    }
                    // The cursor is restored only if it was set, which needs both an insert event
                    // and a command shell.
                    if (hadInsertNote && c != null)
                    {
                        c.setCursor(Cursor.DEFAULT);
                    }
                    if (progressStarted)
                    {
                        // Stopped here only when it was started above, so every start is paired
                        // with one stop.
                        BusyBodyManager.stop(bctx);
                    }
                }
            }
            
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public override System.Object  MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [JavaFlags(4227073)]
            public override System.String  ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
        
        /// <summary>
        /// Wraps the browser's private updateContextViewer as a two-argument delegate so the
        /// control's invokeAsync can call it.
        /// </summary>
        [JavaFlags(50)]
        [com.ms.vjsharp.cor.InnerAttribute]
        private sealed class UpdateContextViewerInvoker : com.ms.lang.Delegate
        {

            public UpdateContextViewerInvoker(object @object, string method) : base(@object, method, "()V")
            {
            }

            /// <summary>
            /// Casts the underlying delegate to UpdateContextViewerCall and calls it with the
            /// viewer and argument.
            /// </summary>
            public void invoke(ContextViewer viewer, object argument)
            {
                ((UpdateContextViewerCall)(__sysDelegate)).Invoke(viewer, argument);
            }
            
            [JavaFlags(4227073)]
            public override System.String  ToString()
            {
                return ObjectImpl.jloToString(this);
            }

            [JavaFlags(32769)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public override System.Delegate createDelegateHelper(object @object, string method)
            {
                // The delegate type is the two-argument UpdateContextViewerCall that invoke casts to.
                Type t = typeof(UpdateContextViewerCall);
                object o = @object;
                // A null method name raises NullPointerException before any delegate is created.
                string s = method == null ? throw new java.lang.NullPointerException() : method;
                // Binds the delegate to the method of that name on the given object.
                return System.Delegate.CreateDelegate(t, o, s);
            }

            [JavaFlags(32769)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public override object dynamicInvokeHelper(object[] args)
            {
                // Only the first two entries of args are passed on; extra entries are ignored, and
                // fewer than two throw an index error.
                return ((UpdateContextViewerCall)(__sysDelegate)).DynamicInvoke(new object[]
                {
					args[0],
					args[1]
                });
            }

            [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32818)]
            [com.ms.vjsharp.cor.InnerAttribute]
            internal delegate void UpdateContextViewerCall(ContextViewer viewer, object argument);
        }
        
        /// <summary>
        /// Instantiated once by the browser constructor and registered as the context's
        /// current-selection observer.
        /// </summary>
        [JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute]
        public class SelectionAlertForwarder:com.renvonix.utils.SelectionObserver
        {
            [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private DesignBrowser browser;
            
            /// <summary>
            /// Selection and argument are not read; every change only tells the alerter to note
            /// changes, and nothing happens when the browser has no alerter.
            /// </summary>
            public override void  updateSelectionObserver(com.renvonix.utils.Selection  selection, Object  argument)
            {
                Alerter alerter = browser.getSelectionAlerter();
                if (alerter != null)
                    alerter.noteChanges();
            }
            
            public SelectionAlertForwarder(DesignBrowser  Param_1)
            {
                browser = Param_1;
                if (Param_1 == null)
                    ObjectImpl.getClass(Param_1);
            }
            
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public override System.Object  MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [JavaFlags(4227073)]
            public override System.String  ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
    }
}
